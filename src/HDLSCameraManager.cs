/*
 * Drives the main game camera of a baseball scene and holds a separate foul flag. ActiveCamera
 * chooses a camera type, loads that type's preset pose, lens and light from the camera table, may
 * start an animation clip, and decides whether the camera follows the ball. Update then runs the
 * per-frame routine for the current type, reading the hit ball, the thrown ball or the attached
 * player from GlobalData. The hit camera has its own path: SetTarget stores the look target and
 * foul flag, OnTraceCamera switches to it and SetMove picks a destination, and UpdateTraceCamera
 * with UpdateFOV eases position, aim and field of view using PlayCameraSetting values. Start must
 * run before anything else, because every other method uses the camera object and table it loads.
 * HDLSceneFlagData keeps one foul flag that stays set until it is reset.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Linq;

[RequireComponent(typeof(DepthOfFieldScatter))]

public class HDLSCameraManager
{
    /*
     *	멤버변수
     * */
    public HDLHitScene m_SceneManager;

    /// <summary>
    /// Number of batter start camera slots; each batter index wraps back to 0 when it reaches this
    /// value.
    /// </summary>
    private const byte m_cbBSCameraCount = 4;
    /// <summary>
    /// Number of pitcher start camera slots; the pitcher index wraps back to 0 when it reaches this
    /// value.
    /// </summary>
    private const byte m_cbPSCameraCount = 3;

    public HDLSceneUI m_SceneUI;
    public GameObject	m_MainCamera;
    public GameObject	m_PitchCamera;
	
	public PlayCameraSetting CameraSetting;
	
	/// <summary>
	/// Set back to 0 each time ActiveCamera finishes setting up a non-hit camera.
	/// </summary>
	public float m_CameraPlayTime;
    /// <summary>
    /// While true, UpdateBrodcastCamera keeps its last m_targetPos and stops reading the ball or
    /// player positions; switching to the broadcast camera clears it.
    /// </summary>
    public bool	m_bPositionFix;
    /// <summary>
    /// The camera type most recently chosen. It can differ from m_CurrCameraData's type, because
    /// OnTraceCamera sets it without a table lookup.
    /// </summary>
    public eCameraType	m_currCamera;

    /// <summary>
    /// Point the broadcast camera aims at. It is kept between frames, so it holds its value while
    /// m_bPositionFix is set.
    /// </summary>
    public Vector3 m_targetPos = Vector3.zero;
    Vector3	m_LookAt = Vector3.zero;

    /// <summary>
    /// When true, the per-type update routines aim at the moving ball. The hit-camera routines also
    /// use it to choose between following and fixed framing.
    /// </summary>
    bool				m_bTraceBall;
    /// <summary>
    /// Table entry for the last type looked up in ActiveCamera. It supplies the base pose, FOV and
    /// clip planes that the update routines use.
    /// </summary>
    BCameraData			m_CurrCameraData;
    BCameraDataTBL		m_CameraTBL;
    /// <summary>
    /// Last aim point accepted by UpdateHomeRun2Camera. Vector3.zero means none has been stored,
    /// and ActiveCamera resets it to zero when a home run or base camera starts.
    /// </summary>
    Vector3 			m_HomeRunCam2LookAtPos = Vector3.zero;

    // 캐릭카메라일때
    byte				m_BatterStartCameraLIndex;
    byte				m_BatterStartCameraRIndex;
    byte				m_PitcherStartCameraIndex;

	
	// 방송 Hit 캠
    float				m_HitCamFov;
    /// <summary>
    /// Distance from the origin to the broadcast aim point when m_HitCamFov was last computed. It
    /// scales the later zoom-out from 10 back to m_HitCamFov.
    /// </summary>
    float				m_fHitCamFovFinalDist;
    float				m_fHitCamFovFinalTime;
    float 				m_fCurrentDegree;

    Vector3				m_HRDerbyCamBasePosition;
	
		 
	/// <summary>
	/// Must be called first. It finds the "3DCamera" object, registers it for LOD and loads the
	/// camera table that ActiveCamera and UpdatePitchCameraData read.
	/// </summary>
	public void Start(HDLHitScene sceneManager)
	{
		 m_SceneManager = sceneManager;
		
		 m_MainCamera = GameObject.Find("3DCamera");
          
        GlobalData.SetLODObject(m_MainCamera);
        m_CameraTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_CAMERA_TBL) as BCameraDataTBL;

        /*
         * 투수카메라의 초기화는 야구 씬을 들어간 이후 이루어져야 한다.
         * */
        if(m_SceneManager != null)
        {
            // The pitcher camera is created only when a scene manager is given, and it starts with
            // its Camera disabled. With a null argument m_PitchCamera stays unset and the pitcher
            // camera getters have nothing to return.
            m_PitchCamera = new GameObject("PitcherCamera");
           m_PitchCamera.AddComponent<Camera>();
           m_PitchCamera.camera.enabled = false;

            UpdatePitchCameraData();
        }

        // A setting assigned before Start is kept; otherwise it is read from the "GameManager"
        // object. The hit-camera methods read it on every call.
        if(CameraSetting== null)
        {
            CameraSetting = GameObject.Find("GameManager").GetComponent<PlayCameraSetting>();
        }
		 
	}
   public void SetSceneUI(HDLSceneUI SceneUI)
   {
       m_SceneUI = SceneUI;
   }

   /// <summary>
   /// Returns the type stored in the loaded table entry, so after OnTraceCamera this still reports
   /// the previously loaded camera. GetCurrCameraTypeEx reports m_currCamera instead.
   /// </summary>
   public eCameraType GetCurrCameraType()
   {
       return m_CurrCameraData.m_eCameraType;
   }
   public eCameraType GetCurrCameraTypeEx()
   {
       return m_currCamera;
   }
   public GameObject GetCamera()
   {
       return m_MainCamera;
   }

    /// <summary>
    /// Returns the main camera's Camera component whatever type is passed.
    /// </summary>
    public Camera GetCamera(eCameraType type)
    {
        return m_MainCamera.camera;
    }

    public GameObject GetPitchCameraObj()
    {
        return m_PitchCamera;
    }
    public Camera GetPitchCamera()
    {
        return m_PitchCamera.camera;
    }
    public Camera GetCurrCamera()
    {
        return GetCamera(m_currCamera);
    }


    /// <summary>
    /// Name cards are toggled only when the active game manager reports the play-manager class
    /// type. In any other scene the call does nothing.
    /// </summary>
    private void ActiveNameCard(bool bActive)
    {
        AIPlayerManager AIPlayers = null;

        MonoBehaviourExtend Mgr = GlobalData.GetGameManager();

        // 경기장일때만 활성화/비활성화 되게 한다.
        if(Mgr.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_PLAY_MANAGER)
        {
            AIPlayers = (Mgr as HDLSceneManager).GetAIPlayerManager();
            AIPlayers.ActiveNameCard(bActive);
        }
    }

    /*
     *	카매라 액티브 In, Out
     * */
    private void SetActiveCamera(GameObject go, bool bActive)
    {
        go.SetActive(bActive);
        go.camera.enabled = bActive;
    }

    /// <summary>
    /// Resets the main camera to the current table entry: position, rotation, FOV, clip planes and
    /// CameraLight values. It clears any CameraLookAt target and stops the current animation.
    /// ActiveCamera calls it before choosing a clip, so the Stop here does not cancel the newly
    /// played clip.
    /// </summary>
    private void UpdateCameraData()
    {
        m_MainCamera.transform.position = m_CurrCameraData.m_v3Position;
        m_MainCamera.transform.eulerAngles = m_CurrCameraData.m_v3Rotation;

        Camera camera = m_MainCamera.camera;
        camera.fieldOfView = m_CurrCameraData.m_fFOV;
        camera.nearClipPlane = m_CurrCameraData.m_fNear;
        camera.farClipPlane = m_CurrCameraData.m_fFar;

        CameraLight cl = m_MainCamera.GetComponent<CameraLight>() as CameraLight;
        cl.fLightIntensity = m_CurrCameraData.m_LightIntensity;
        cl.cLightColor = m_CurrCameraData.m_LightColor;
		
		CameraLookAt CL = m_MainCamera.GetComponent<CameraLookAt>() as CameraLookAt;
        CL.SetDeltaPos(Vector3.zero);
        CL.SetTarget(null);


        m_MainCamera.animation.Stop();
    }

    /// <summary>
    /// Copies the pitcher camera entry from the table onto the separate pitcher camera object:
    /// pose, FOV and clip planes only, with no light or animation.
    /// </summary>
    private void UpdatePitchCameraData()
    {
        BCameraData tempInfo = null;

        if (!m_CameraTBL.FindFromTBL(eCameraType.eCT_PITCHERCAMERA, out tempInfo))
        {
            UnityEngine.Debug.LogError(" Camera Do not Exist!! Tyep : " + m_currCamera);
        }

        m_PitchCamera.transform.position	= tempInfo.m_v3Position;
        m_PitchCamera.transform.eulerAngles	= tempInfo.m_v3Rotation;

        Camera camera = m_PitchCamera.camera;
        camera.fieldOfView = tempInfo.m_fFOV;
        camera.nearClipPlane = tempInfo.m_fNear;
        camera.farClipPlane = tempInfo.m_fFar;
    }

    /// <summary>
    /// Hands a follow target and offset to the main camera's CameraLookAt component.
    /// UpdateCameraData clears both again on the next ActiveCamera.
    /// </summary>
    public void SetLookAt(GameObject go, Vector3 v3DeltaPos)
    {
        CameraLookAt CLookAt = m_MainCamera.GetComponent<CameraLookAt>() as CameraLookAt;
        CLookAt.SetDeltaPos(v3DeltaPos);
        CLookAt.SetTarget(go);
    }

    /// <summary>
    /// Cycles the left batter start index through 0..m_cbBSCameraCount-1; for example 3 becomes 4,
    /// which is at the limit, so it wraps to 0.
    /// </summary>
    private void IncBatterStartCameraL()
    {
        ++m_BatterStartCameraLIndex;
        if (m_BatterStartCameraLIndex >= m_cbBSCameraCount)
        {
            m_BatterStartCameraLIndex = 0;
        }
             
    }
    private void IncBatterStartCameraR()
    {
		++m_BatterStartCameraRIndex;
        if (m_BatterStartCameraRIndex >= m_cbBSCameraCount)
        {
            m_BatterStartCameraRIndex = 0;
        }
  
    }
    /// <summary>
    /// Cycles the pitcher start index through 0..m_cbPSCameraCount-1; for example 2 becomes 3 and
    /// wraps to 0.
    /// </summary>
    private void IncPitcherStartCamera()
    {
        ++m_PitcherStartCameraIndex;
        if (m_PitcherStartCameraIndex >= m_cbPSCameraCount)
        {
            m_PitcherStartCameraIndex = 0;
        }
    }

    /// <summary>
    /// Switches the main camera to a preset type. The steps run in this order: set the follow flag,
    /// record the type, load its table entry, then, for every type except the hit camera, reset the
    /// pose, play the type's clip, set name cards and run one Update so the first frame already has
    /// tracking applied.
    /// </summary>
    public void ActiveCamera(eCameraType type)
    {
        /*
         * 리그모드에서 Hit캠은 호출되지말아야 한다.
         * */
        if(GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_LeagueCamera == 1)
        {
            // With the league camera option set to 1, a request for the hit camera is ignored and
            // the current camera stays unchanged.
            if(type == eCameraType.eCT_HIT_CAMERA)
            {
                return;
            }
        }

        /*
        *	타자 달려갈때 홈런 1루 3루 로 넘어갈때	
        * */
        if (type == eCameraType.eCT_HOMERUNCAMERA ||
            type == eCameraType.eCT_HOMERUNCAMERAL ||
            type == eCameraType.eCT_HOMERUNCAMERA2 ||
            type == eCameraType.eCT_1BASECAMERA ||
            type == eCameraType.eCT_3BASECAMERA)
        {
            // Home run and base cameras always follow the ball, and start with no stored home-run
            // aim point.
            m_bTraceBall = true;
            m_HomeRunCam2LookAtPos = Vector3.zero;	// 시점을 처음 잡았던 방향으로 변경함
        }
        else if(type == eCameraType.eCT_HIT_CAMERA)
        {
            // Trace 관련변수는 SetTarget 에서 변경해줌 
        }
        else
        {
            // This checks the previous camera, before m_currCamera is overwritten below. Leaving a
            // home run camera keeps ball tracking on; any other change turns it off.
            if(m_currCamera == eCameraType.eCT_HOMERUNCAMERA ||
                m_currCamera == eCameraType.eCT_HOMERUNCAMERAL ||
                m_currCamera == eCameraType.eCT_HOMERUNCAMERA1 ||
                m_currCamera == eCameraType.eCT_HOMERUNCAMERA2 ||
                m_currCamera == eCameraType.eCT_HOMERUNCAMERA1L)
            {
                m_bTraceBall = true;
            }
            else
            {
                m_bTraceBall = false;
            }
        }
        
        m_currCamera = type;
        
        // A failed lookup is only logged; m_CurrCameraData keeps whatever the lookup's out
        // parameter wrote.
        if (!m_CameraTBL.FindFromTBL(m_currCamera, out m_CurrCameraData))
        {
            UnityEngine.Debug.LogError(" Camera Do not Exist!! Tyep : " + m_currCamera);
        }

        // Hit캠을 제외한 나머지 캠
        if (type == eCameraType.eCT_HIT_CAMERA)
        {
            return;
        }

        UpdateCameraData();

        // 이름카드 활성/비활성
        bool bActiveNameCard	= false;

        // Name cards start as off; only the broadcast camera turns them on below.
        GlobalData.SetLODObject(m_MainCamera.gameObject);
        switch (m_currCamera)
        {
            case eCameraType.eCT_BATTERSTARTCAMERA:
                break;
            case eCameraType.eCT_BATTERSTARTCAMERAL:
                break;
            case eCameraType.eCT_BATTERSTARTCAMERA1:
                {
                    m_MainCamera.animation.Play("BatterStartCamera1");
                }
                break;
            case eCameraType.eCT_BATTERSTARTCAMERA1L:
                {
                    m_MainCamera.animation.Play("BatterStartCamera1L");
                }	
                break;
            case eCameraType.eCT_BATTERSTARTCAMERA2:
                {
                    m_MainCamera.animation.Play("BatterStartCamera2");
                }
                break;
            case eCameraType.eCT_BATTERSTARTCAMERA2L:
                {
                    m_MainCamera.animation.Play("BatterStartCamera2L");
                }	
                break;
            case eCameraType.eCT_BATTERSTARTCAMERA3:
                {
                    m_MainCamera.animation.Play("BatterStartCamera3");
                }
                break;
            case eCameraType.eCT_BATTERSTARTCAMERA3L:
                {
                    m_MainCamera.animation.Play("BatterStartCamera3L");
                }	
                break;
            case eCameraType.eCT_BATTERSTARTCAMERA4:
                {
                    m_MainCamera.animation.Play("BatterStartCamera4");
                }
                break;
            case eCameraType.eCT_BATTERSTARTCAMERA4L:
                {
                    m_MainCamera.animation.Play("BatterStartCamera4L");
                }	
                break;


            case eCameraType.eCT_PITCHERSTARTCAMERA:
                break;
            case eCameraType.eCT_PITCHERSTARTCAMERA1:
                {
                    m_MainCamera.animation.Play("PitcherStartCamera1");
                }	
                break;
            case eCameraType.eCT_PITCHERSTARTCAMERA2:
                {
                    m_MainCamera.animation.Play("PitcherStartCamera2");
                }
                break;
            // The broadcast camera clears its aim and unfreezes target updates, so
            // UpdateBrodcastCamera picks a fresh target on its first call.
            case eCameraType.eCT_BROADCASTCAMERA:
                {
                    m_LookAt = Vector3.zero;
                    m_targetPos = Vector3.zero;
                    m_bPositionFix = false;
                    bActiveNameCard = true;
                }
                break;
            case eCameraType.eCT_LINEUPCAMERA:
                {
                    m_MainCamera.animation.Play("CLineUp_ani");
                }	
                break;
            case eCameraType.eCT_FOURBALLCAMERA:
                {
                    m_MainCamera.animation.Play("CFourBall_ani");
                    bActiveNameCard = false;
                }	
                break;
            case eCameraType.eCT_FOURBALLCAMERAL:
                {
                    m_MainCamera.animation.Play("CFourBallL_ani");
                    bActiveNameCard = false;
                }	
                break;
             
		    case eCameraType.eCT_OPENNINGCAMERA:
                {
                    m_MainCamera.animation.Play("COpenning_ani");
                }
                break;
            case eCameraType.eCT_FOULCAMERA:
            case eCameraType.eCT_FOULCAMERAL:
            case eCameraType.eCT_FOULCAMERAR:
                {
                    bActiveNameCard = false;
                }
                break;

            case eCameraType.eCT_PITCHER_RETURNCAMERAL:
                {
                    m_MainCamera.animation.Play("Pitcher_ReturnCameraL");
                }
                break;
            case eCameraType.eCT_PITCHER_RETURNCAMERAR:
                {
                    m_MainCamera.animation.Play("Pitcher_ReturnCameraR");
                }
                break;
		    case eCameraType.eCT_PITCHERSTRIKEOUTCHANGECAMERA1R:
                {
                    m_MainCamera.animation.Play("PitcherStrikeOutChangeCamera1R");
                }
                break;
            case eCameraType.eCT_PITCHERSTRIKEOUTCHANGECAMERA2R:
                {
                    m_MainCamera.animation.Play("PitcherStrikeOutChangeCamera2R");
                }
                break;
            case eCameraType.eCT_PITCHERSTRIKEOUTCHANGECAMERA1L:
                {
                    m_MainCamera.animation.Play("PitcherStrikeOutChangeCamera1L");
                }
                break;
            case eCameraType.eCT_PITCHERSTRIKEOUTCHANGECAMERA2L:
                {
                    m_MainCamera.animation.Play("PitcherStrikeOutChangeCamera2L");
                }
                break;
            case eCameraType.eCT_PITCHERSTRIKEOUTCAMERA1L:
                {
                    m_MainCamera.animation.Play("PitcherStrikeOutCamera1L");
                }
                break;
            case eCameraType.eCT_PITCHERSTRIKEOUTCAMERA2L:
                {
                    m_MainCamera.animation.Play("PitcherStrikeOutCamera2L");
                }
                break;
            case eCameraType.eCT_PITCHERSTRIKEOUTCAMERA1R:
                {
                    m_MainCamera.animation.Play("PitcherStrikeOutCamera1R");
                }
                break;
            case eCameraType.eCT_PITCHERSTRIKEOUTCAMERA2R:
                {
                    m_MainCamera.animation.Play("PitcherStrikeOutCamera2R");
                }
                break;

            case eCameraType.eCT_SWINGOUTCAMERA1:
                {
                    m_MainCamera.animation.Play("SwingOutCamera1");
                }
                break;
            case eCameraType.eCT_SWINGOUTCAMERA1L:
                {
                    m_MainCamera.animation.Play("SwingOutCamera1L");
                }	
                break;
            case eCameraType.eCT_SWINGOUTCAMERA2:
                {
                    m_MainCamera.animation.Play("SwingOutCamera2");
                }
                break;
            case eCameraType.eCT_SWINGOUTCAMERA2L:
                {
                    m_MainCamera.animation.Play("SwingOutCamera2L");
                }	
                break;
            case eCameraType.eCT_CHECKOUTCAMERA1:
                {
                    m_MainCamera.animation.Play("CheckOutCamera1");
                }
                break;
            case eCameraType.eCT_CHECKOUTCAMERA1L:
                {
                    m_MainCamera.animation.Play("CheckOutCamera1L");
                }
                break;	
            case eCameraType.eCT_DEAD_BALL1:
                {
                    m_MainCamera.animation.Play("DeadBallCamera1");
                }
                break;
            case eCameraType.eCT_DEAD_BALL1L:
                {
                    m_MainCamera.animation.Play("DeadBallCamera1L");
                }
                break;
                
            case eCameraType.eCT_HOMERUN_HOME_IN1:
                {
                    m_MainCamera.animation.Play("HomeRun_HomeinCamera1");
                }
                break;
		}

        ActiveNameCard(bActiveNameCard);
		
		// Timers are reset only for non-hit cameras, since the hit camera returned earlier.
		m_CameraPlayTime	= 0.0f;
        m_fCurrentDegree	= 0.0f;

        Update();
    }

    /// <summary>
    /// Per-frame dispatch on m_currCamera. Batter camera 1 and the home run cameras other than type
    /// 2 get no per-frame work, so their table pose or clip alone drives them. All unlisted types
    /// go to UpdateCamera, which acts only while tracing.
    /// </summary>
    public void Update()
    {
        GlobalData.SetLODObject(m_MainCamera);

        switch(m_currCamera)
        {
            case eCameraType.eCT_BATTERCAMERA1:
		    case eCameraType.eCT_BATTERCAMERA1L:
                break;
		    case eCameraType.eCT_BROADCASTCAMERA:
                UpdateBrodcastCamera();
                break;
            case eCameraType.eCT_FOULCAMERA:
            case eCameraType.eCT_FOULCAMERAL:
            case eCameraType.eCT_FOULCAMERAR:
                UpdateFoulCamera();
                break;
            case eCameraType.eCT_1BASECAMERA:
            case eCameraType.eCT_3BASECAMERA:
                UpdateBaseCamera();
                break;
            case eCameraType.eCT_HOMERUNCAMERA2:
                UpdateHomeRun2Camera();
                break;
            case eCameraType.eCT_HOMERUNCAMERAL:
            case eCameraType.eCT_HOMERUNCAMERA:
                break;
            case eCameraType.eCT_HIT_CAMERA:
                UpdateTraceCamera();
                break;
            default:
                UpdateCamera();
                break;
            

        }
    }

    /// <summary>
    /// Widens the FOV as the ball moves away from the origin. For the pitcher camera, a ball 15
    /// units out gives 15/30 = 0.5, so the FOV becomes base + 2.5, and from 30 units on it stays at
    /// base + 5. Other types only zoom and re-aim: a ball 30 units out gives 30/60 = 0.5 and base +
    /// 5, and Mathf.Lerp clamps larger ratios, so the FOV tops out at base + 10. These types aim
    /// one unit below the ball.
    /// </summary>
    private void UpdateCamera()
    {
        if (m_bTraceBall)
        {
            GameObject goBall = GlobalData.GetSMHitBall();
            if (goBall != null)
            {
                float fDist = 0.0f;
                if (m_currCamera == eCameraType.eCT_PITCHERCAMERA)
                {
                    fDist = Vector3.Distance(Vector3.zero, goBall.transform.position);

                    float fLerp = fDist / 30.0f;
                    if (fLerp > 1.0f)
                    {
                        fLerp = 1.0f;
                    }

                    m_MainCamera.camera.fieldOfView = Mathf.Lerp(m_CurrCameraData.m_fFOV, m_CurrCameraData.m_fFOV + 5.0f, fLerp);
                    m_MainCamera.camera.nearClipPlane = 1.0f;
                }
                else
                {
                    fDist = Vector3.Distance(Vector3.zero, goBall.transform.position);
                    Vector3 v3Ball = goBall.transform.position;


                    m_MainCamera.camera.fieldOfView = Mathf.Lerp(m_CurrCameraData.m_fFOV, m_CurrCameraData.m_fFOV + 10.0f, fDist / 60.0f);
                    m_MainCamera.camera.nearClipPlane = 2.0f;

                    m_MainCamera.transform.LookAt(new Vector3(v3Ball.x, v3Ball.y - 1.0f, v3Ball.z));
                }
            }
        }
    }

    /// <summary>
    /// Base cameras only re-aim, one unit above the ball, and keep the table FOV.
    /// </summary>
    private void UpdateBaseCamera()
    {
        if (m_bTraceBall)
        {
            GameObject goBall = GlobalData.GetSMHitBall();
            if (goBall != null)
            {
                Vector3 v3Ball = goBall.transform.position;
                m_MainCamera.transform.LookAt(new Vector3(v3Ball.x, v3Ball.y + 1.0f, v3Ball.z));
            }
        }
    }
    /// <summary>
    /// Within 5 units of the origin, the camera aims at the ball's x and z at height 2 with FOV 30
    /// and stores that point. Farther out, the camera-to-ball distance minus 10, divided by 70 and
    /// clamped to 0..1, sets how far below the ball to aim, up to 15 units. For example, a distance
    /// of 45 gives 35/70 = 0.5, so the aim is 7.5 units below the ball.
    /// </summary>
    private void UpdateHomeRun2Camera()
    {
        if (m_bTraceBall)
        {
            GameObject goBall = GlobalData.GetSMHitBall();
            if (goBall != null)
            {
                Vector3 v3Ball = goBall.transform.position;
                float fDistInitPos = Vector3.Distance(Vector3.zero, v3Ball);

                if(fDistInitPos < 5.0f)
                {
                    m_HomeRunCam2LookAtPos = new Vector3(v3Ball.x, 2.0f, v3Ball.z);
                    m_MainCamera.transform.LookAt(m_HomeRunCam2LookAtPos);
                    m_MainCamera.camera.fieldOfView = 30.0f;
                    return;
                }

                float fDist = Vector3.Distance(m_MainCamera.transform.position, v3Ball);
                fDist = fDist - 10.0f;

                if (fDist < 0.0f) fDist = 0.0f;


                fDist = fDist / 70.0f;

                if (fDist > 1.0f) fDist = 1.0f;


                float fAngle = Mathf.Lerp(0.0f, 15.0f, fDist);

                if (fDist == 0.0f)
                {
                    m_MainCamera.transform.LookAt(new Vector3(v3Ball.x, v3Ball.y - fAngle, v3Ball.z));
                    m_MainCamera.camera.fieldOfView = 30.0f;
                }
                else
                {
                    Vector3 v3BallPos = new Vector3(v3Ball.x, v3Ball.y - fAngle, v3Ball.z);
                    m_MainCamera.transform.LookAt(v3BallPos);

                    // A resulting x Euler angle above 345 is a pitch within 15 degrees above
                    // horizontal. In that case, the last stored aim point replaces the new one if
                    // one exists. Any other angle becomes the new stored aim point.
                    if (m_MainCamera.transform.localRotation.eulerAngles.x > 345.0f)
                    {
                        if (m_HomeRunCam2LookAtPos != Vector3.zero)
                        {
                            m_MainCamera.transform.LookAt(m_HomeRunCam2LookAtPos);
                        }
                    }
                    else
                    {
                        m_HomeRunCam2LookAtPos = v3BallPos;
                    }

                    m_MainCamera.camera.fieldOfView = m_CurrCameraData.m_fFOV;
                }
            }
        }
    }

    /// <summary>
    /// Runs every frame for the broadcast camera. It picks an aim point from the hit ball, the ball
    /// indicator, the thrown ball or the attached player's "Bip001" bone, then sets the FOV from
    /// the catching fielder's distance and timing.
    /// </summary>
    private void UpdateBrodcastCamera()
    {
        bool bOverFence = false;
        // 한프레임에 한번씩 갱신
        if (!m_bPositionFix)
        {
            GameObject goBall = GlobalData.GetSMHitBall();
            if (goBall != null)
            {
                m_SceneUI.SetBallPosIndicator(goBall);

                if (m_bTraceBall)
                {
                    m_MainCamera.camera.fieldOfView = 27.0f;

                    // 따라다니는 시점일땐 체크 하지 않는다.
                    m_targetPos = goBall.transform.position;
                }
                else
                {
                    BallPhysics3 PhysicsBall = goBall.GetComponent<BallPhysics3>();

                    BALL_PHYSICS_STATUS BallStatus;
                    // bOverFence is set to true exactly when IsOverFence reports eBPS_NONE. In
                    // that case the aim is at three quarters of the ball's height; for any other
                    // status the aim comes from the UI indicator object.
                    PhysicsBall.IsOverFence(out BallStatus);

                    // 펜스뒤로 넘어가지 않았을때
                    if (BallStatus == BALL_PHYSICS_STATUS.eBPS_NONE)
                    {
                        bOverFence = true;
                        m_targetPos = goBall.transform.position;
                        m_targetPos.y *= 0.75f;
                    }
                    else
                    {
                        // 인디케이터로 넘어가 있는 볼의 위치를 사용한다.
                        goBall = m_SceneUI.GetBallPosIndicator();
                        if (goBall != null)
                        {
                            m_targetPos = goBall.transform.position;
                        }
                    }
                }
            }
            else
            {
                m_SceneUI.SetActiveBallPosIndicator(false);
                goBall = GlobalData.GetThrowBall2();
                if (goBall != null)
                {
                    m_targetPos = goBall.transform.position;
                }
                else if (GlobalData.GetAttachedPlayer() != null)
                {
                    BipedLinker bl = GlobalData.GetAttachedPlayer().GetBipedLinker();
                    m_targetPos = bl.FindBiped("Bip001").transform.position;
                }
            }
        }

        // 펜스를 넘지않으면 카메라시점이 바닥이 아닌 공을 따라야 하는 구조로 교체
        if (!m_bTraceBall && !bOverFence)
        {
            m_targetPos.y = 0.0f;
        }

        m_LookAt = m_targetPos;

        m_MainCamera.transform.LookAt(m_LookAt);

        if (!m_bTraceBall)
        {
            GameObject goBall = GlobalData.GetSMHitBall();
            // The catch-based zoom needs a hit ball, the scene manager chain and a catching
            // fielder, and it is skipped in an outfielder error situation. Otherwise the else
            // branch zooms out from the last computed values.
            if ((goBall != null) && (m_SceneManager != null) &&
                (m_SceneManager.m_HDLSceneManager != null) && (m_SceneManager.m_HDLSceneManager.GetAIPlayerManager() != null) &&
                (!m_SceneManager.m_HDLSceneManager.GetAIPlayerManager().m_bOutfielderErrorSituation))
            {
                AIPlayer player = m_SceneManager.m_HDLSceneManager.GetAIPlayerManager().GetCatchingPlayer();
                BallPhysics3 ballPhysics = goBall.GetComponent<BallPhysics3>();
                
                if (player != null && ballPhysics != null)
                {
                    // The FOV range depends on the fielder's catch point distance d from the
                    // origin. At d = 48 both ends are 10. At d = 78 the minimum is 3 + 3.5 = 6.5
                    // and the maximum is 17.5 - 1.875 = 15.625. From d = 88 the maximum stays at
                    // 17.5, and from d = 108 the minimum stays at 3.
                    float fDist = Vector3.Distance(Vector3.zero, player.m_CatchBallPos);
                    float fMinFov = 3.0f + Mathf.Lerp(7.0f, 0.0f, (fDist - 48.0f) / 60.0f);
                    float fMaxFov = 17.5f - Mathf.Lerp(7.5f, 0.0f, (fDist - 48.0f) / 40.0f);
                    
                    float fReachTime = 0.0f;
                    if (bOverFence)
                    {
                        fMinFov = 5.0f;
                        fReachTime = ballPhysics.GetImpactTime(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
                    }
                    else
                    {
                        fReachTime = player.m_fCathBallReachTime;
                    }
                    // The fraction of the reach time still left, times 1.5, picks the FOV. With a
                    // reach time of 4 and 1 second of action, this gives 0.75 × 1.5 = 1.125, which
                    // Mathf.Lerp clamps to the maximum. At 3 seconds of action it gives 0.375, so
                    // the FOV narrows as the catch nears.
                    float fLerp = (fReachTime - ballPhysics.GetActionTime()) / fReachTime;
                    
                    fLerp *= 1.5f;

                    m_HitCamFov = Mathf.Lerp(fMinFov, fMaxFov, fLerp);
                    m_MainCamera.camera.fieldOfView = m_HitCamFov;

                    m_fHitCamFovFinalTime = Time.time;
                    m_fHitCamFovFinalDist = Vector3.Distance(Vector3.zero, m_LookAt);
                }
            }
            else
            {
                float fDist = Vector3.Distance(Vector3.zero, m_LookAt);
                if (fDist < 48.0f)
                {
                    m_MainCamera.camera.fieldOfView = 10.0f;
                }
                else
                {
                    // Beyond 48 units, the FOV moves back from 10 toward the last m_HitCamFov. For
                    // example, with a recorded distance of 88 and a current distance of 68, the
                    // ratio is 20/40 = 0.5, so the FOV is halfway between the two.
                    float fSpeed = (fDist - 48.0f) / (m_fHitCamFovFinalDist - 48.0f);
                    if (fSpeed > 1.0f)
                    {
                        fSpeed = 1.0f;
                    }
                    m_MainCamera.camera.fieldOfView = Mathf.Lerp(10.0f, m_HitCamFov, fSpeed);
                }
            }
        }
    }

    /// <summary>
    /// Foul cameras aim at the ball. While its z is at or below 0, the aim is dropped to ground
    /// height; once z is positive, the camera aims at the ball's real height.
    /// </summary>
    private void UpdateFoulCamera()
    {
        if (m_bTraceBall)
        {
            GameObject goBall = GlobalData.GetSMHitBall();
            if (goBall != null)
            {
                Vector3 v3Ball = goBall.transform.position;
                m_SceneUI.SetBallPosIndicator(goBall);


                if(v3Ball.z <= 0.0f)
                {
                    v3Ball.y = 0.0f;

                    GetCurrCamera().gameObject.transform.LookAt(v3Ball);
                }
                else
                {
                    GetCurrCamera().gameObject.transform.LookAt(goBall.transform.position);
                }
            }
        }
    }

    public bool IsTraceBall()
    {
        return m_bTraceBall;
    }
    public bool IsHomeRunCamera()
    {
        if(	m_CurrCameraData.m_eCameraType == eCameraType.eCT_HOMERUNCAMERA2 ||
            m_CurrCameraData.m_eCameraType == eCameraType.eCT_HOMERUNCAMERA1 ||
            m_CurrCameraData.m_eCameraType == eCameraType.eCT_HOMERUNCAMERA1L ||
            m_CurrCameraData.m_eCameraType == eCameraType.eCT_HOMERUNCAMERAL ||
            m_CurrCameraData.m_eCameraType == eCameraType.eCT_HOMERUNCAMERA
            )
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Also restarts traceTime, which sets the step size of the hit camera's non-following aim in
    /// UpdateTraceCamera.
    /// </summary>
    public void SetTraceBall(bool bTraceball)
    {
        m_bTraceBall = bTraceball;
        traceTime = 0.0f;
    }
	
	
	/*
     * 방송Hit 캠
     * */
    protected GameObject	goTarget { get; set; }

    /// <summary>
    /// Current aim point of the hit camera. UpdateTraceCamera and UpdateFOV read it, and
    /// UpdateTraceCamera writes it back every frame.
    /// </summary>
    Vector3 targetPos = Vector3.zero;
	/// <summary>
	/// Destination of the hit camera's slide. Vector3.zero, its starting value, means no slide, so
	/// SetMove must have run before the camera moves.
	/// </summary>
	Vector3 movePos = Vector3.zero;
	
	/// <summary>
	/// Foul flag given to SetTarget. SetMove uses it to choose the destination, and UpdateFOV uses
	/// it to choose between the foul and normal FOV ranges.
	/// </summary>
	bool	 bFoul = false;
	
	
	
    /// <summary>
    /// A null target still stores the null and the foul flag but leaves tracing and targetPos
    /// unchanged, so UpdateTraceCamera then does nothing. For a non-following target, the aim
    /// height is half of moveCameraY. If the camera sits lower than that, the aim height is
    /// defaultTargetY instead.
    /// </summary>
    public void SetTarget(GameObject go, bool trace = false, bool Foul = false)
    {
        goTarget = go;
		bFoul = Foul;
		
        if (goTarget == null)
        {
            return;
        }

        SetTraceBall(trace);
        targetPos = goTarget.transform.position;
		
		/*
		 * 1루 도달하는 순간까지 시점을 고정해주세요.
		 * */
		if(!m_bTraceBall)
		{
			targetPos.y = CameraSetting.moveCameraY * 0.5f;
			
			if(m_MainCamera.transform.position.y < targetPos.y)
			{
				targetPos.y = CameraSetting.defaultTargetY;
			}
		}
    }
	
    /// <summary>
    /// With the league camera option set, this falls back to the broadcast camera. Otherwise it
    /// sets m_currCamera directly, with no table lookup or pose reset. SetMove then reads the bFoul
    /// left by SetTarget, so SetTarget should come first. The SetTraceBall(false) call here
    /// overrides the trace flag SetTarget set and restarts traceTime.
    /// </summary>
    public void OnTraceCamera()
    {
	   
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_LeagueCamera == 1)
        {
            //방송캠으로 바꿔준다.
            ActiveCamera(eCameraType.eCT_BROADCASTCAMERA);
            return;
        }

        m_currCamera = eCameraType.eCT_HIT_CAMERA;	
        SetMove();
        SetTraceBall(false); 

        ActiveNameCard(true);
    }
	
	/// <summary>
	/// Keeps the camera's x and moves it to moveCameraY and moveCameraZ. For a foul whose ball
	/// position at GetLiveTime() has z beyond FoulDistance, z is negated. With no hit ball, ballPos
	/// stays at zero and is compared as such.
	/// </summary>
	public void SetMove()
	{
		if(bFoul)
		{
			// 파울일 경우
			Vector3 ballPos = Vector3.zero;
			
            GameObject goBall = GlobalData.GetSMHitBall();
            if (goBall != null)
            {
            	BallPhysics3 ballPhysics = goBall.GetComponent<BallPhysics3>();
				ballPos = ballPhysics.GetPosition(ballPhysics.GetLiveTime());
			}

			if(ballPos.z > CameraSetting.FoulDistance)
			{
				movePos	= new Vector3(m_MainCamera.transform.position.x, CameraSetting.moveCameraY, -CameraSetting.moveCameraZ);
			}
			else
			{
				movePos	= new Vector3(m_MainCamera.transform.position.x, CameraSetting.moveCameraY, CameraSetting.moveCameraZ);
			}
		}
		else
		{
			// 일반타구 또는 수비포구일 경우
			movePos	= new Vector3(m_MainCamera.transform.position.x, CameraSetting.moveCameraY, CameraSetting.moveCameraZ);
		}
	}
	
    /// <summary>
    /// Seconds since the last SetTraceBall. It grows each UpdateTraceCamera call and scales how
    /// fast the non-following aim moves.
    /// </summary>
    float traceTime = 0.0f;
    /// <summary>
    /// 타격캠
    /// </summary>
    private void UpdateTraceCamera()
    {
        // The hit camera has no per-frame work until SetTarget has supplied a non-null target.
        if (goTarget == null)
        {
            return;
        }

        Vector3 goPos = targetPos;
        GameObject goBall = GlobalData.GetSMHitBall();
        traceTime += Time.deltaTime;

        if (goBall != null)
        {
			if(m_bTraceBall)
			{
	            Vector3 loalTargetPos	= goTarget.transform.position;
	            // While following, the aim height is 70% of the target's height but never below
	            // defaultTargetY. Each call can change it by at most 0.5 from the previous aim
	            // height.
	            loalTargetPos.y			= Mathf.Max((loalTargetPos.y * 0.7f), CameraSetting.defaultTargetY);
				
				// 비행중인 타구가 타겟에 도달하기전엔 급격하게 Y가 변화하지 않도록
				loalTargetPos.y			= Mathf.MoveTowards(goPos.y, loalTargetPos.y, 0.5f);
						
				goPos					= loalTargetPos;
				
	            loalTargetPos			-= m_MainCamera.transform.position;
	            loalTargetPos.y = 0.0f;

	            float fDistance			= loalTargetPos.magnitude;
	            float fAngleLimit		= CameraSetting.limitAngleX;
	            // Caps the aim height so the camera pitches up at most limitAngleX degrees. For
	            // example, at 40 units horizontal distance and a 30° limit, the cap is about 40 ×
	            // 0.577 ≈ 23.1 above the camera's own height.
	            float fHeightLimit		= (fDistance * Mathf.Tan(fAngleLimit * Mathf.Deg2Rad))
	                + m_MainCamera.transform.position.y;
			
					
				if(fHeightLimit < goPos.y)
				{
					goPos.y = fHeightLimit;
				}
			}
            else if (m_currCamera == eCameraType.eCT_HIT_CAMERA)
            {
                Vector3 loalTargetPos = Vector3.zero;

                goBall = GlobalData.GetSMHitBall();
                BallPhysics3 ballPhysics = goBall.GetComponent<BallPhysics3>();
                loalTargetPos = ballPhysics.GetPosition(ballPhysics.GetLiveTime());

				// Without following, the aim moves toward the ball's position at GetLiveTime(),
				// with z capped at 110 and the same 70%/defaultTargetY height rule. Its step per
				// call is traceTime × 1.4 divided by the zero-impact time, so it speeds up the
				// longer the shot lasts.
				if(loalTargetPos.z > 110.0f)
				{
					loalTargetPos.z = 110.0f;
				}
				
				loalTargetPos.y = Mathf.Max((loalTargetPos.y * 0.7f), CameraSetting.defaultTargetY);
                goPos = Vector3.MoveTowards(goPos, loalTargetPos, (traceTime * 1.4f) / (ballPhysics.GetImpactTime(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT)));
            }
        }
        else
        {
            goBall = GlobalData.GetThrowBall2();
            if (goBall != null)
            {
                // With a thrown ball in the air, the aim jumps straight to its x and z at
                // defaultTargetY, with no easing.
                targetPos				= goBall.transform.position;
                Vector3 BallTargetPos	= targetPos;
                BallTargetPos.y			= CameraSetting.defaultTargetY;
				goPos					= BallTargetPos;

            }
            else
            {
				// 공중에 있는 타구가 없을때 수비, 포수 플레이어를 따라 다니게
                float fDefaultCatcherTargetSpeed	= CameraSetting.CatcherTargetSpeed;	// 이 값을 조정하면 카메라도 포수를 잡는 속도를 조정할 수 있습니다.
                if (GlobalData.GetAttachedPlayer() != null)
                {
                    BipedLinker bl = GlobalData.GetAttachedPlayer().GetBipedLinker();
                    targetPos = bl.FindBiped("Bip001").transform.position;

                    // A receiving player whose catch takes more than 2 seconds at 30 or more units
                    // from the origin gets a step of 2. That step is applied per call, not per
                    // second.
                    if(GlobalData.GetAttachedPlayer().IsReceivePlayer())
                    {
                        if( (GlobalData.GetAttachedPlayer().m_fCathBallReachTime > 2.0f) && 
							(GlobalData.GetAttachedPlayer().m_CatchBallPos.magnitude >= 30.0f))
                        {
                            fDefaultCatcherTargetSpeed = 2.0f;
                        }
                    }

                    Vector3 PlayerTargetPos	= targetPos;
                    PlayerTargetPos.y		= CameraSetting.defaultTargetY;

                    goPos = Vector3.MoveTowards(goPos, PlayerTargetPos, fDefaultCatcherTargetSpeed);
                }
            }
        }

		// The camera slides toward movePos at moveCameraSpeed units per second, but only when not
		// following the ball and when SetMove has set a destination.
		if(!m_bTraceBall && movePos != Vector3.zero)
		{
			float flocalMoveSpeed	= CameraSetting.moveCameraSpeed;
			m_MainCamera.transform.position = Vector3.MoveTowards(m_MainCamera.transform.position, movePos, Time.deltaTime * flocalMoveSpeed);
        }
		
		targetPos = goPos;
		m_MainCamera.transform.LookAt(goPos);
		
		UpdateFOV();
    }
	
    /// <summary>
    /// Eases the hit camera's FOV toward a value set by the aim's horizontal distance: 8 units or
    /// less gives the range's maximum, and 100 or more gives its minimum. For example, 54 units
    /// gives (54 - 8)/92 = 0.5, the midpoint. The per-call step is deltaTime × (fovSpeed +
    /// AttackAddfovSpeed on the hit camera) plus the camera-to-target distance ×
    /// AddfovSpeedFromCameradistance. It does nothing while following the ball.
    /// </summary>
    private void UpdateFOV()
    {
        if (m_bTraceBall)
        {
            return;
        }

        const float fInFieldDistance = 8.0f;
        Vector3 Target = targetPos;

        Target.y = 0.0f;

        float fDist = (Target.magnitude - fInFieldDistance) / (100.0f - fInFieldDistance);

        if (fDist < 0.0f) fDist = 0.0f;
        if (fDist > 1.0f) fDist = 1.0f;

        float fWorldDist = Vector3.Distance(m_MainCamera.transform.position, Target);

        float fAddfovSpeed = (m_currCamera == eCameraType.eCT_HIT_CAMERA) ? CameraSetting.AttackAddfovSpeed : 0.0f;


        float fFOVMin, fFOVMax;

        if(!bFoul)
        {
            fFOVMin = (m_currCamera == eCameraType.eCT_HIT_CAMERA) ? CameraSetting.fovAttack.x : CameraSetting.fovDefense.x;
            fFOVMax = (m_currCamera == eCameraType.eCT_HIT_CAMERA) ? CameraSetting.fovAttack.y : CameraSetting.fovDefense.y;
        }
        else
        {
            fFOVMin = (m_currCamera == eCameraType.eCT_HIT_CAMERA) ? CameraSetting.FoulfovAttack.x : CameraSetting.FoulfovDefense.x;
            fFOVMax = (m_currCamera == eCameraType.eCT_HIT_CAMERA) ? CameraSetting.FoulfovAttack.y : CameraSetting.FoulfovDefense.y;
        }

        m_MainCamera.GetComponent<Camera>().fieldOfView = Mathf.MoveTowards(m_MainCamera.GetComponent<Camera>().fieldOfView,
                                                fFOVMax - ((fFOVMax - fFOVMin) * fDist),
                                                Time.deltaTime * (CameraSetting.fovSpeed + fAddfovSpeed) + (fWorldDist * CameraSetting.AddfovSpeedFromCameradistance));
    }
}

/// <summary>
/// Holds one foul flag: SetFlagFoul turns it on and it stays on until ResetBallbyBallFlag clears
/// it.
/// </summary>
public class HDLSceneFlagData
{
    private bool m_bBallByBallFlag_Foul;

    public HDLSceneFlagData()
    {
    }
    public void ResetBallbyBallFlag()
    {
        m_bBallByBallFlag_Foul = false;
    }
    public bool IsFlagFoul()
    {
        return m_bBallByBallFlag_Foul;
    }
    public void SetFlagFoul()
    {
        m_bBallByBallFlag_Foul = true;
    }
}
