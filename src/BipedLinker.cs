/*
 * Indexes a character model's descendants by name and keeps the named parts it needs: skinned
 * meshes, footstep bone, shadow objects, name card and attribute labels. Initialize (run from
 * Start) builds the index through CHCallBack, and FindBiped, attach and detach read and update it.
 * Each frame, Update checks whether any LevelOfDetail child is visible and stores the result in
 * m_bPrevView. If so, it picks a detail level from the model's on-screen height and moves the name
 * card. LateUpdate reads the same flag and moves the shadows under the footstep bone. It relies on
 * Update having run earlier in the frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class BipedLinker : MonoBehaviour
{
    enum LOD_LEVEL
    {
        LOD0,
        LOD1,
        LOD2,
    };

    /// <summary>
    /// Thresholds are fractions of screen height. A model whose 1.8-unit height covers less than
    /// 0.04 of the screen gets LOD2, less than 0.1 gets LOD1, and anything larger gets LOD0.
    /// </summary>
    private const float cf_DistanceLOD1 = 0.1f;
    private const float cf_DistanceLOD2 = 0.04f;
    /// <summary>
    /// Maps a name to the first descendant registered under it. AttachGameObject adds entries and
    /// DettachObject removes them.
    /// </summary>
    private Dictionary<string, GameObject> m_BipedFinder = null;

    private ScaleDataManager m_ScaleData = null;

    private GameObject m_Biped001 = null;
    private GameObject m_BipedFootStep = null;

    private GameObject m_SHProjector = null;
    private GameObject m_NSShadow = null;

    private GameObject[] m_SkinMeshList = null;
    private UILabel m_NameCard = null;
    private GameObject m_CareerMission = null;
    private BillBoard m_NameCardBoard = null;

    private UILabel m_AttrCard = null;
    private UILabel m_AttrCardVAlue = null;
    private BillBoard m_AttrCardBoard = null;

    private Material m_ShadowMaterial = null;

    private int m_ChildCount = 0;
    private SHADOW_OPTION m_ShadowOption;

    private bool m_bCulling = true;
    /// <summary>
    /// Visibility result written by Update and read by LateUpdate. While it is false, both skip all
    /// per-frame work.
    /// </summary>
    private bool m_bPrevView = true;

    private List<LevelOfDetail> m_LodManagerList = null;

    private LOD_LEVEL m_LODLevel = 0;
    //! LOD를 강제로 높인다.
    private bool m_bFullLOD = false;

    /// <summary>
    /// Handles one visited descendant. A name already in the index is skipped without counting, so
    /// the first object seen with a name wins. LevelOfDetail components are gathered for LOD
    /// switching and visibility checks. If registration throws, the error is logged with the owning
    /// player's role and card name, and the child is still counted.
    /// </summary>
    private void CHCallBack(GameObject child)
    {
        try
        {
            if (m_BipedFinder.ContainsKey(child.name))
            {
                return;
            }

            m_BipedFinder.Add(child.name, child);

            LevelOfDetail lodManager = child.GetComponent<LevelOfDetail>();
            if (lodManager != null)
            {
                m_LodManagerList.Add(lodManager);
            }
        }
        catch (System.Exception e)
        {
            LinkData pLinkData = gameObject.GetComponent<LinkData>();
            AIPlayer pAIPlayer = pLinkData.GetAIPlayer();
            Debug.LogError(" CHCallBack : " + child.name
                + ", Player = " + pAIPlayer.GetAIRole()
                + ", Name = " + pAIPlayer.GetCardBaseInfo().GetName() + ", Exception : " + e.Message);
        }

        m_ChildCount++;
    }
    // Use this for initialization
    void Start()
    {
        Initialize();
    }

    private void ClearData()
    {
        if (m_BipedFinder != null)
            m_BipedFinder.Clear();

        if (m_LodManagerList != null)
            m_LodManagerList.Clear();
    }

    public void Clear()
    {
        this.ClearData();
    }

    /// <summary>
    /// Rebuilds the name index and LOD list from scratch. Cached part references are looked up only
    /// while they are still null, so calling this again keeps the earlier references.
    /// </summary>
    public void Initialize()
    {
        if (m_BipedFinder != null)
        {
        }

        ClearData();
        m_BipedFinder = null;
        m_SkinMeshList = null;
        m_LodManagerList = null;


        m_LodManagerList = new List<LevelOfDetail>();
        m_BipedFinder = new Dictionary<string, GameObject>();

        GameObjectUtil.IterateChildren(gameObject, new GameObjectUtil.ChildHandler(CHCallBack), true);
        
        if (m_ScaleData == null)
        {
            m_ScaleData = new ScaleDataManager();
            m_ScaleData.SetBipedLinker(this);
        }

        // One slot per TEXTURE_MESH value. A slot stays null when the model has no mesh of that
        // name, and ChangeTexture, ShaderChange and ResetShader skip null slots.
        m_SkinMeshList = new GameObject[(int)TEXTURE_MESH.eTM_MAX];
        for (TEXTURE_MESH i = TEXTURE_MESH.eTM_START; i < TEXTURE_MESH.eTM_MAX; ++i)
        {
            m_SkinMeshList[(int)i] = FindBiped(MotionUtil.GetMeshName(i));
        }

        if (m_Biped001 == null)
        {
            m_Biped001 = FindBiped("Bip001");
        }
        if (m_SHProjector == null)
        {
            m_SHProjector = FindBiped("SHProjector");
        }
        if (m_BipedFootStep == null)
        {
            m_BipedFootStep = FindBiped("Bip001 Footsteps");
        }

        if (m_NSShadow == null)
        {
            m_NSShadow = FindBiped("NSShadow");
        }

        if (m_NameCard == null)
        {
            GameObject namecard = FindBiped("NameCard");
            // Without a ready-made NameCard label, the UI/NameCard prefab is created under the
            // NameCardPanel billboard, 15 local units above it. Without either, the name card
            // stays null and the name-card methods do nothing.
            if (namecard == null)
            {
                namecard = FindBiped("NameCardPanel");
                if (namecard != null)
                {
                    m_NameCardBoard = namecard.GetComponent<BillBoard>();

                    GameObject pgobj = Object.Instantiate(Resources.Load("UI/NameCard")) as GameObject;
                    m_NameCard = pgobj.GetComponent<UILabel>();
                    m_CareerMission = pgobj.transform.Find("CareerMission_NameCard").gameObject;

                    pgobj.transform.parent = m_NameCardBoard.transform;

                    pgobj.transform.localPosition = new Vector3(0.0f, 15.0f, 0.0f);
                    pgobj.transform.localRotation = Quaternion.identity;
                    pgobj.transform.localScale = Vector3.one;
                }
            }
            else
            {
                m_NameCard = namecard.GetComponent<UILabel>();
                m_CareerMission = m_NameCard.transform.Find("CareerMission_NameCard").gameObject;

                namecard = FindBiped("NameCardPanel");
                if (namecard != null)
                {
                    m_NameCardBoard = namecard.GetComponent<BillBoard>();
                }
            }

            // The career mission marker starts hidden; SetCareerMission shows it.
            if (m_CareerMission != null)
                m_CareerMission.SetActive(false);
        }

        if (m_AttrCard == null)
        {
            GameObject attr = FindBiped("AnimName");
            if (attr != null)
            {
                m_AttrCard = attr.GetComponent<UILabel>();
                m_AttrCardBoard = attr.GetComponent<BillBoard>();
            }
            
            attr = FindBiped("AnimValue");
            if (attr != null)
            {
                m_AttrCardVAlue = attr.GetComponent<UILabel>();
            }
        }
        MonoBehaviourExtend pGameManager = GlobalData.GetGameManager();
        // With a game manager of class type 6 and shadows turned off globally, the projector is
        // hidden before the stored shadow option is applied.
        if (pGameManager != null && pGameManager.GetClassType() == 6)
        {
            if (GlobalData.g_bUseShadow == false)
            {
                m_SHProjector.SetActive(false);
            }
        }

        // Reapplies the last option, so a rebuilt model shows the same shadow kind as before.
        ApplyShadowOption(m_ShadowOption);

        ResetShader();
    }

    #region Collision
    private void CullingCallBack(GameObject child)
    {
        SkinnedMeshRenderer currentRender = child.GetComponent<SkinnedMeshRenderer>();
        if (currentRender != null)
        {
            // Each SkinnedMeshRenderer's updateWhenOffscreen is set to the current flag, so
            // EnableCulling sets it true and DisableCulling sets it false.
            currentRender.updateWhenOffscreen = m_bCulling;
        }
    }

    public bool GetCulling()
    {
        return m_bCulling;
    }

    public void EnableCulling()
    {
        // Returning when the flag already matches avoids walking the whole hierarchy again.
        if (m_bCulling == true)
        {
            return;
        }

        m_bCulling = true;

        GameObjectUtil.IterateChildren(this.gameObject, new GameObjectUtil.ChildHandler(CullingCallBack), true);
    }

    public void DisableCulling()
    {
        if (m_bCulling == false)
        {
            return;
        }

        m_bCulling = false;

        GameObjectUtil.IterateChildren(this.gameObject, new GameObjectUtil.ChildHandler(CullingCallBack), true);
    }
    #endregion

    #region CalcBound

    private void CalcBoundCallBack(GameObject child)
    {
        MeshCollider currentCollider = child.GetComponent<MeshCollider>();
        if (currentCollider != null)
        {
            // The bounds are recalculated on the shared mesh asset, so every collider and renderer
            // using that mesh sees the new bounds.
            currentCollider.sharedMesh.RecalculateBounds();
        }
    }

    public void RecalcBoundBox()
    {
        GameObjectUtil.IterateChildren(this.gameObject, new GameObjectUtil.ChildHandler(CalcBoundCallBack), true);
    }
    #endregion

    #region Shadow
    public void ApplyShadowOption(SHADOW_OPTION shadowOption)
    {
        // The option is stored even when no case below matches, and Initialize reapplies it later.
        m_ShadowOption = shadowOption;

        switch (shadowOption)
        {
            case SHADOW_OPTION.eSHO_NONE:
                // With NONE, both shadow objects are hidden. NORMAL shows only NSShadow, and both
                // projection options show only SHProjector.
                if (m_SHProjector == null)
                {
                    Debug.LogError("BipedLinker ApplyShadowOption, m_SHProjector == null!!!");
                }

                if (m_NSShadow != null)
                {
                    m_NSShadow.SetActive(false);
                }

                if (m_SHProjector != null)
                {
                    m_SHProjector.SetActive(false);
                }
                break;

            case SHADOW_OPTION.eSHO_NORMAL:
                m_SHProjector.SetActive(false);
                m_NSShadow.SetActive(true);
                break;

            case SHADOW_OPTION.eSHO_PROJECTION:
            case SHADOW_OPTION.eSHO_RT_PROJECTION:
                m_NSShadow.SetActive(false);
                m_SHProjector.SetActive(true);
                break;
        }
    }
    #endregion

    public GameObject FindBiped(string bipedName)
    {
        // The list and index are created on demand, so lookups work even when FindBiped is called
        // before Initialize.
        if (this.m_LodManagerList == null)
        {
            m_LodManagerList = new List<LevelOfDetail>();
        }

        if (this.m_BipedFinder == null)
        {
            m_BipedFinder = new Dictionary<string, GameObject>();
            
            GameObjectUtil.IterateChildren(gameObject, new GameObjectUtil.ChildHandler(CHCallBack), true);
        }

        GameObject obj = null;
        if (m_BipedFinder.TryGetValue(bipedName, out obj) == false)
        {
            // No descendant has the name: a real model has no such part, and a blank placeholder
            // model makes it here, as its Transform.Find does.
            Transform part = transform.Find(bipedName);
            obj = part != null ? part.gameObject : null;
        }
        return obj;
    }

    #region Attach&Detach
    public void DettachAll()
    {
        // Each indexed object releases its children to the scene root. The released objects stay
        // in the index.
        foreach (KeyValuePair<string, GameObject> pair in m_BipedFinder)
        {
            pair.Value.transform.DetachChildren();
        }
    }

    public void AttachGameObject(string attachObjectName, GameObject obj)
    {
        // An object whose name is already known is refused, which keeps dictionary keys unique.
        // The attach point must resolve to an object.
        if (FindBiped(obj.name) != null)
        {
            Debug.LogWarning("Already Attached.... Name : " + obj.name);
            return;
        }

        GameObject attachPoint = FindBiped(attachObjectName);

        // The object is parented to the attach point with a reset local transform, then registered
        // so later lookups and DettachObject find it by name.
        obj.transform.parent = attachPoint.transform;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localRotation = Quaternion.identity;
        obj.transform.localScale = Vector3.one;

        m_BipedFinder.Add(obj.name, obj);
    }

    public GameObject DettachObject(string objectName)
    {
        GameObject dettachObject = FindBiped(objectName);
        if (dettachObject == null)
        {
            Debug.LogWarning("BLinker DettachObject Can't Find Object : " + objectName);
            return null;
        }

        // The object moves to the scene root and leaves the index. The caller owns the returned
        // object.
        dettachObject.transform.parent = null;
        m_BipedFinder.Remove(objectName);

        return dettachObject;
    }
    #endregion

    #region Ropp Physics
    public void LoadScaleData(uint UID)
    {
        // The manager is created on demand, which makes loading possible before Initialize.
        if (m_ScaleData == null)
        {
            m_ScaleData = new ScaleDataManager();
            m_ScaleData.SetBipedLinker(this);
        }

        m_ScaleData.LoadScaleData(UID);
    }

    public void ActiveScaleData()
    {
        // Requires m_ScaleData, which Initialize or LoadScaleData creates.
        m_ScaleData.ActiveUpdate();
    }

    public void DeActiveScaleData()
    {
        m_ScaleData.DeActiveUpdate();
    }
    #endregion

    #region Material
    public void ChangeTexture(TEXTURE_DATA tData)
    {
        string textureFileName = null;
        Texture texture = null;

        for (TEXTURE_MESH i = TEXTURE_MESH.eTM_START; i < TEXTURE_MESH.eTM_MAX; ++i)
        {
            // The resource path is folder plus the slot's name; tData.m_TextureName needs at least
            // one entry per slot. When loading fails, the error is logged and null is still
            // assigned, which clears _MainTex.
            textureFileName = tData.m_Folder + tData.m_TextureName[(int)i];
            texture = Resources.Load(textureFileName) as Texture;
            if (texture == null)
            {
                Debug.LogError(" Texture Not Exist!! : " + tData.m_TextureName[(int)i]);
            }

            if (m_SkinMeshList[(int)i] != null)
                m_SkinMeshList[(int)i].GetComponent<SkinnedMeshRenderer>().material.SetTexture("_MainTex", texture);
        }
    }
    public void ShaderChange(string ShaderName)
    {
        for (TEXTURE_MESH i = TEXTURE_MESH.eTM_START; i < TEXTURE_MESH.eTM_MAX; ++i)
        {
            if (m_SkinMeshList[(int)i] != null)
            {
                Material mat = m_SkinMeshList[(int)i].GetComponent<SkinnedMeshRenderer>().material;
                Shader shader = Shader.Find(ShaderName);
                // The named shader is looked up and assigned. When it is not found the material
                // keeps its current shader.
                if (shader != null)
                    mat.shader = shader;
            }
        }
    }

    private void ResetShader()
    {
        for (TEXTURE_MESH i = TEXTURE_MESH.eTM_START; i < TEXTURE_MESH.eTM_MAX; ++i)
        {
            if (m_SkinMeshList[(int)i] != null)
            {
                Material mat = m_SkinMeshList[(int)i].GetComponent<SkinnedMeshRenderer>().material;
                // Each material's shader is looked up again by its own name and reassigned.
                mat.shader = Shader.Find(mat.shader.name);
            }
        }
    }
    #endregion // Material

    #region ShadowMaterial
    private void ShadowMaterialCallback(GameObject child)
    {
        child.layer = 11;

        if (child.renderer == null)
            return;

        Material[] newMats = new Material[child.renderer.materials.Length];
        for (int i = 0; i < newMats.Length; ++i)
        {
            newMats[i] = new Material(m_ShadowMaterial);
        }

        child.renderer.sharedMaterials = newMats;
    }

    public void ApplyShadowMaterial()
    {
    }
    #endregion

    #region LOD

    private float PosToScreenY(Camera LODCamera, Vector3 Pos)
    {
        // The model's height is measured as a fixed 1.8 units at its x and z. The bottom is
        // clamped to 0 and the top to the screen height, so only the visible part counts. For
        // example, points at y=100 and y=160 give 60 pixels.
        Vector3 v3Bottom = LODCamera.WorldToScreenPoint(new Vector3(Pos.x, 0.0f, Pos.z));

        Vector3 v3Top = LODCamera.WorldToScreenPoint(new Vector3(Pos.x, 1.8f, Pos.z));
        if (v3Bottom.y < 0.0f)
        {
            v3Bottom.y = 0.0f;
        }
        if (v3Top.y > Screen.height)
        {
            v3Top.y = Screen.height;
        }

        return v3Top.y - v3Bottom.y;
    }

    private void ProcessLOD()
    {
        for (int i = 0; i < m_LodManagerList.Count; ++i)
        {
            // Each LevelOfDetail receives the level as 0, 1 or 2.
            m_LodManagerList[i].ProcessLOD((int)m_LODLevel);
        }
    }

    public void SetFullLevelLOD(bool bForce)
    {
        m_bFullLOD = bForce;
    }

    private bool CheckIsVisible()
    {
        // True when any LevelOfDetail child reports visible. A model with none is never treated as
        // visible.
        for (int i = 0; i < m_LodManagerList.Count; ++i)
        {
            if (m_LodManagerList[i].IsVisible() == true)
                return true;
        }

        return false;
    }

    private void UpdateLOD()
    {        
        if (GlobalData.g_LODObject == null)
        {
            Debug.LogError("g_LODObject = NULL");
            return;
        }
        float fScreenY = PosToScreenY(GlobalData.g_LODObject.camera, gameObject.transform.position);
        // Worked example on a 720-pixel screen: 20 px gives 0.028 and LOD2, 50 px gives 0.069 and
        // LOD1, and 100 px gives 0.139 and LOD0.
        float fRatioY = fScreenY / Screen.height;

        LOD_LEVEL NewLODLevel;
        if (fRatioY < cf_DistanceLOD2)
        {
            NewLODLevel = LOD_LEVEL.LOD2;
        }
        else if (fRatioY >= cf_DistanceLOD2 && fRatioY < cf_DistanceLOD1)
        {
            NewLODLevel = LOD_LEVEL.LOD1;
        }
        else
        {
            NewLODLevel = LOD_LEVEL.LOD0;
        }

        // When full detail is forced, LOD0 is pushed every frame. Otherwise the level is pushed
        // only when it changes.
        if (m_bFullLOD == true)
        {
            m_LODLevel = LOD_LEVEL.LOD0;
            ProcessLOD();
        }
        else if (m_LODLevel != NewLODLevel)
        {
            m_LODLevel = NewLODLevel;
            ProcessLOD();
        }
    }
    #endregion

    #region NameCard
    public void ActiveNameCard(bool bActive)
    {
        if (m_NameCardBoard != null && m_NameCard != null)
        {
            LinkData pLinkData = gameObject.GetComponent<LinkData>();
            AIPlayer pAIPlayer = pLinkData.GetAIPlayer();

            // The billboard's active state is changed only when it differs from the requested one.
            if (m_NameCardBoard.gameObject.activeSelf != bActive)
                m_NameCardBoard.gameObject.SetActive(bActive);
        }
    }
    #endregion

    #region AttrCard
    public void ActiveAttrCard(bool bActive)
    {
        if (m_AttrCard != null)
        {
            if (m_AttrCard.gameObject.activeSelf != bActive)
                m_AttrCard.gameObject.SetActive(bActive);
        }
    }

    public void SetAttrText(string strAttr, int value)
    {
        if (m_AttrCard != null)
        {
            m_AttrCard.text = strAttr;
        }

        if (m_AttrCardVAlue != null)
        {
            // The number is shown as decimal text, so 25 appears as "25".
            m_AttrCardVAlue.text = value.ToString();
        }
    }
    #endregion Attrcard

    #region NameCard
    public void SetNameText(string strName, Color nameColor)
    {
        if (m_NameCard != null)
        {
            m_NameCard.text = strName;
            m_NameCard.color = nameColor;
        }
    }

    public void SetCareerMission(bool bShow)
    {
        // Requires that Initialize found the CareerMission_NameCard child.
        m_CareerMission.SetActive(bShow);
    }

    public UILabel GetNameCard()
    {
        return m_NameCard;
    }

    public UILabel GetAttrCard()
    {
        return m_AttrCard;
    }
    #endregion NameCard

    private void ProcessLODActive(bool bActive)
    {
        // Only LOD objects whose GetEnable returns true are switched. Activating one also resets
        // its LOD state.
        foreach (LevelOfDetail pLODObject in m_LodManagerList)
        {
            if (pLODObject.GetEnable())
            {
                pLODObject.gameObject.SetActive(bActive);
                if (bActive)
                    pLODObject.ResetLOD();
            }
        }
    }

    void Update()
    {
        m_bPrevView = CheckIsVisible();

        if (m_bPrevView == false)
        {
            return;
        }

        UpdateLOD();

        if (m_NameCard != null && m_NameCardBoard != null)
        {
            m_NameCardBoard.SetCamera(GlobalData.g_LODObject.camera);

            // The name card follows the footstep bone in x and z but keeps its own height. Its
            // scale is set to 0.02 in x and y.
            m_NameCardBoard.transform.position = new Vector3(m_BipedFootStep.transform.position.x, m_NameCardBoard.transform.position.y, m_BipedFootStep.transform.position.z);
            m_NameCardBoard.transform.localScale = new Vector3(0.02f, 0.02f, 1.0f);
        }
    }

    /// <summary>
    /// Does the same placement as Update without the visibility check, so the card can be moved
    /// right away. This path tests only m_NameCard, so the billboard and footstep bone must also
    /// exist.
    /// </summary>
    public void RepositionNameCard()
    {
        if (m_NameCard != null)
        {
            m_NameCardBoard.SetCamera(GlobalData.g_LODObject.camera);

            m_NameCardBoard.transform.position = new Vector3(m_BipedFootStep.transform.position.x, m_NameCardBoard.transform.position.y, m_BipedFootStep.transform.position.z);
            m_NameCardBoard.transform.localScale = new Vector3(0.02f, 0.02f, 1.0f);
        }
    }

    void LateUpdate()
    {
        if (m_bPrevView == false)
        {
            return;
        }

        {
            //update shadow postion
            if (m_SHProjector != null && GlobalData.g_bUseShadow)
            {
                // The projector follows the footstep bone in x and z but keeps its own height.
                Vector3 biped001Position = m_BipedFootStep.transform.position;
                Vector3 shPosition = m_SHProjector.transform.position;
                m_SHProjector.transform.position = new Vector3(biped001Position.x, shPosition.y, biped001Position.z);
            }

            if (m_ScaleData != null)
                m_ScaleData.LateUpdate();

            if (m_NSShadow != null)
            {

                if (m_NSShadow.activeSelf == true)
                {
                    Vector3 pos = m_BipedFootStep.transform.position;
                    // The flat shadow is placed under the footstep bone at y 0.01, just above the
                    // ground.
                    m_NSShadow.transform.position = new Vector3(pos.x, 0.01f, pos.z);
                }
            }

        }
    }
    
}
