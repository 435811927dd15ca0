/*
 * Static helpers for the in-game UI. They size the strike-zone sprite by projecting configured
 * world points through the main camera into the UI camera, scale the hit indicator from a contact
 * value, and test or clamp a pointer against a shrunken rect. They also create or destroy loading
 * and pause overlays from Resources prefabs placed under the "Anchor" object. Overlays are found
 * again with GameObject.Find by name, so the name given at creation and every name looked up must
 * match exactly. OpenGamePausePopup saves the running time scale in a static field and stops time,
 * and CloseGamePausePopup restores it, so the two are meant to be called as a pair.
 */
using UnityEngine;

public class GameUI
{
    /// <summary>
    /// Last nonzero Time.timeScale saved by OpenGamePausePopup; it stays 0 until the first pause,
    /// and in that case CloseGamePausePopup leaves Time.timeScale untouched.
    /// </summary>
    public static float s_timeScale;
    public static bool s_IsActive_GamePausePopup = false;
    public static bool s_IsActive_GamePause_PlayUI = false;
    /// <summary>
    /// Set only by ActiveLoadingUI, not by the billing, reconnect or delay-network loaders.
    /// </summary>
    public static bool s_IsActive_LoadingUI = false;
    
    /// <summary>
    /// Each side of the rect is inset by size * adjust / 10; for a width of 200, batting (1.75)
    /// insets 35 per side leaving 130, and pitching (1.2) insets 24 per side leaving 152.
    /// </summary>
    public static float s_PitchingAdjust = 1.2f;
    public static float s_BattingAdjust = 1.75f;
    
    static public void ShowControl(GameObject go, bool bActive)
    {
        go.SetActive(bActive);
    }

    static public void AdjustStrikeZoneUI(GameObject zoneObject, GameObject mainCamera)
    {
        UISprite sprite = zoneObject.GetComponent<UISprite>();

        GameConfigReader config = GlobalData.GetLevelManager().m_GameConfig;
        // Needs scene objects named "Camera" and, below, "Anchor"; Find returns null otherwise and
        // the following member access throws.
        Camera uicam = GameObject.Find("Camera").GetComponent<Camera>();
       

        float szone_xwidth = config.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH);
        float szone_ywidth = config.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH) ;
        float szone_yheight = config.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);

        // Zone corners on the z = 0 plane; with xwidth 0.5, ywidth 0.6 and yheight 0.5, min is
        // (-0.25, 0.5) and max is (0.25, 1.1).
        Vector3 szone_worldMax = new Vector3(szone_xwidth / 2.0f, szone_ywidth + szone_yheight, 0);
        Vector3 szone_worldMin = new Vector3(szone_xwidth / -2.0f, szone_yheight, 0);

        // World point to main-camera screen point, then back to world through the UI camera, so
        // the corners land where the zone appears on screen.
        Vector3 _tempMax = uicam.ScreenToWorldPoint(mainCamera.camera.WorldToScreenPoint(szone_worldMax));
        Vector3 _tempMin = uicam.ScreenToWorldPoint(mainCamera.camera.WorldToScreenPoint(szone_worldMin));


        // Half the vertical extent; added to yheight it gives the zone's vertical centre, e.g. 0.3
        // + 0.5 = 0.8.
        float width = szone_ywidth * 0.5f;
        Vector3 mobyPoint = new Vector3(0, width + szone_yheight, 0);

        Vector3 mobyGoal = uicam.ViewportToWorldPoint(mainCamera.camera.WorldToViewportPoint(mobyPoint));


        GameObject anchor = GameObject.Find("Anchor");

        // Converts both corners into Anchor's local space so their differences are measured in
        // Anchor units rather than UI-camera world units.
        _tempMax = anchor.transform.worldToLocalMatrix.MultiplyPoint3x4(_tempMax);
        _tempMin = anchor.transform.worldToLocalMatrix.MultiplyPoint3x4(_tempMin);

        // Keeps the sprite's own depth, so only x and y follow the zone centre.
        mobyGoal.z = sprite.transform.position.z;
        sprite.transform.position = mobyGoal;
        // Abs makes the size independent of corner order; the int cast truncates the fraction.
        sprite.width = (int)Mathf.Abs(_tempMax.x - _tempMin.x);
        sprite.height = (int)Mathf.Abs(_tempMax.y - _tempMin.y);
    }

    static public void RepositionBattingArea(float contact, GameObject hitIndicator)
    {
        // Maps a contact of 40 to 0 and 100 to 1; Mathf.Lerp clamps t, so values below 40 give the
        // minimum scale and values above 100 give the maximum. A contact of 70 gives the midpoint.
        float t = (contact - 40f) / 60f;
        float indicator_br_max = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_MAX);
        float indicator_br_min = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_MIN);

        float scaus = Mathf.Lerp(indicator_br_min, indicator_br_max, t);

        float rscale = scaus;
        // Uniform x/y scale, with z set to 0.
        Vector3 tempVec = new Vector3(rscale, rscale, 0);

        hitIndicator.transform.localScale = tempVec;
    }
    
    /// <summary>
    /// True only when the point lies strictly inside the inset rect; points on the inset edge
    /// return false. With an adjust of 5 or more the inset reaches half the size, and nothing can
    /// pass.
    /// </summary>
    static public bool  CheckStickOnMouse(Rect rect, Vector2 mousePos, bool bPitching = false)
    {
        Vector2 rectMin = new Vector2(rect.x, rect.y);
        Vector2 rectMax = new Vector2(rect.x + rect.width, rect.y + rect.height);

        float fAdjust = s_BattingAdjust;
        if (bPitching)
        {
            fAdjust = s_PitchingAdjust;
        }

        rectMin.x += rect.width / (10.0f / fAdjust);
        rectMin.y += rect.height / (10.0f / fAdjust);
        rectMax.x -= rect.width / (10.0f / fAdjust);
        rectMax.y -= rect.height / (10.0f / fAdjust);


        Vector2 mousePos2 = new Vector2(mousePos.x, mousePos.y);
        
        if (rectMin.x < mousePos2.x
            && rectMin.y < mousePos2.y
            && rectMax.x > mousePos2.x
            && rectMax.y > mousePos2.y)
        {

            return true;
        }
        return false;
    }

    /// <summary>
    /// Same inset rect as the overload above, but clamps the point into it, each axis separately,
    /// and returns the result through OutMousePos instead of a bool.
    /// </summary>
    static public void CheckStickOnMouse(Rect rect, Vector2 mousePos, out Vector2 OutMousePos, bool bPitching = false)
    {
        Vector2 rectMin = new Vector2(rect.x, rect.y);
        Vector2 rectMax = new Vector2(rect.x + rect.width, rect.y + rect.height);

        float fAdjust = s_BattingAdjust;
        if (bPitching)
        {
            fAdjust = s_PitchingAdjust;
        }

        rectMin.x += rect.width / (10.0f / fAdjust);
        rectMin.y += rect.height / (10.0f / fAdjust);
        rectMax.x -= rect.width / (10.0f / fAdjust);
        rectMax.y -= rect.height / (10.0f / fAdjust);

        if (rectMin.x > mousePos.x)
        {
            mousePos.x = rectMin.x;
        }
        else if (rectMax.x < mousePos.x)
        {
            mousePos.x = rectMax.x;
        }


        if (rectMin.y > mousePos.y)
        {
            mousePos.y = rectMin.y;
        }
        else if (rectMax.y < mousePos.y)
        {
            mousePos.y = rectMax.y;
        }

        OutMousePos = mousePos;

    }


    /// <summary>
    /// Shows or destroys the billing overlay; hiding destroys the object rather than deactivating
    /// it. GameObject.Find skips inactive objects, so a found object is already active.
    /// </summary>
    static public void ActiveLoadingUI_Billing(bool active)
    {
        GameObject obj = GameObject.Find("CommonLoading_Billing");

        if (active)
        {
            if (obj != null)
            {
                obj.SetActive(true);
            }
            else
            {
                // The rename is required: the default "CommonLoading(Clone)" name is what
                // ActiveLoadingUI and IsActive_CommonLoadingUI search for, so without it this
                // overlay would be taken for the general one.
                obj = Object.Instantiate(Resources.Load("UI/CommonLoading")) as GameObject;
                obj.transform.name = "CommonLoading_Billing";
                GameObject anchor = GameObject.Find("Anchor");
                obj.transform.parent = anchor.transform;
                obj.transform.localScale = Vector3.one;
            }

            obj.transform.FindChild("Loading_String").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220797);
        }
        else
        {
            if (obj != null)
            {
                Object.Destroy(obj);
            }
        }
    }

    /// <summary>
    /// Same flow as the billing overlay; the name "CommonLoading_ReConnet" must match the string in
    /// IsActive_ReConnetLoadingUI character for character.
    /// </summary>
    static public void ActiveLoadingUI_ReConnect(bool active)
    {
        GameObject obj = GameObject.Find("CommonLoading_ReConnet");

        if (active)
        {
            if (obj != null)
            {
                obj.SetActive(true);
            }
            else
            {
                obj = Object.Instantiate(Resources.Load("UI/CommonLoading")) as GameObject;
                obj.transform.name = "CommonLoading_ReConnet";
                GameObject anchor = GameObject.Find("Anchor");
                obj.transform.parent = anchor.transform;
                obj.transform.localScale = Vector3.one;
            }

            obj.transform.FindChild("Loading_String").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220910);
        }
        else
        {
            if (obj != null)
            {
                Object.Destroy(obj);
            }
        }
    }
    



    //Loading UI 관련
    static public void ActiveLoadingUI(bool active, string strText="")
    {
        // The general loader keeps the default clone name from Instantiate and is found by it; it
        // is not renamed below.
        GameObject obj = GameObject.Find("CommonLoading(Clone)");
        if (active)
        {
            if (obj != null)
            {
                obj.SetActive(true);
            }
            else
            {
                obj = Object.Instantiate(Resources.Load("UI/CommonLoading")) as GameObject;
                GameObject anchor = GameObject.Find("Anchor");
                obj.transform.parent = anchor.transform;
                obj.transform.localScale = Vector3.one;
             
            }

            obj.transform.FindChild("Loading_String").GetComponent<UILabel>().text = strText;

            s_IsActive_LoadingUI = true;
        }
        else
        {
            if (obj != null)
            {
                Object.Destroy(obj);
            }

            s_IsActive_LoadingUI = false;

        }
    }

    static public bool IsActive_GamePausePopup()
    {
        return s_IsActive_GamePausePopup;
    }
   

    static public bool IsActive_CommonLoadingUI()
    {
        // Reports presence only; an inactive overlay is not found by Find and counts as absent.
        GameObject obj = GameObject.Find("CommonLoading(Clone)");

        if (obj == null)
            return false;

        return true;
    }

    static public bool IsActive_BillingLoadingUI()
    {
        GameObject obj = GameObject.Find("CommonLoading_Billing");
        if (obj!=null)
            return true;

        return false;
    }

    static public bool IsActive_ReConnetLoadingUI()
    {
        GameObject obj = GameObject.Find("CommonLoading_ReConnet");
        if (obj != null)
            return true;

        return false;
    }






    //Network 지연일 때 나오는 Loding
    static public void ActiveLoadingUI_DelayNetwork(bool active, string nStr = "")
    {
        // Text comes from the caller; the default empty string leaves the label blank.
        GameObject obj = GameObject.Find("CommonLoading_DelayNetwork");

        if (active)
        {
            if (obj != null)
            {
                obj.SetActive(true);
            }
            else
            {
                obj = Object.Instantiate(Resources.Load("UI/CommonLoading")) as GameObject;
                obj.transform.name = "CommonLoading_DelayNetwork";
                GameObject anchor = GameObject.Find("Anchor");
                obj.transform.parent = anchor.transform;
                obj.transform.localScale = Vector3.one;
            }

            obj.transform.FindChild("Loading_String").GetComponent<UILabel>().text = nStr;

        }
        else
        {
            if (obj != null)
            {
                Object.Destroy(obj);
            }
        }
    }


    static public bool IsActive_DelayNetworkLoadingUI()
    {
        GameObject obj = GameObject.Find("CommonLoading_DelayNetwork");
        if (obj != null)
            return true;

        return false;
    }
    
    
    
    
    //Pause 화면 불려오기
    static public void OpenGamePausePopup()
    {
        // Prevents a second popup instance while one is already marked open.
        if (s_IsActive_GamePausePopup)
            return;

        GameObject obj = GameObject.Find("GamePausePrefab(Clone)");
        if (obj != null)
        {
            obj.SetActive(true);
        }
        else
        {
            obj = Object.Instantiate(Resources.Load("UI/GamePausePrefab")) as GameObject;            
            GameObject anchor = GameObject.Find("Anchor");
            obj.transform.parent = anchor.transform;
            obj.transform.localScale = Vector3.one;
        }


        // Saves only a positive scale, so calling while time is already stopped keeps the earlier
        // value. For example, at 1.0 it stores 1.0 and sets 0, and closing restores 1.0.
        if (Time.timeScale > 0f)
        {
            s_timeScale = Time.timeScale;
        }
       
        Time.timeScale = 0f;

        if (Singlton<TutoManager>.I.GetActive() && Singlton<TutoManager>.I.m_TimeFlag)
        {
            Time.timeScale = 0f;
        }

        s_IsActive_GamePausePopup = true;
    }

    static  public void CloseGamePausePopup()
    {
        // Removal relies on the pause prefab carrying the "PausePrefab" tag; untagged copies would
        // stay on screen while time resumes.
        GameObject[]  gameObjsList = GameObject.FindGameObjectsWithTag("PausePrefab");
        for (int _index = 0; _index < gameObjsList.Length; ++_index)
        {
            if (gameObjsList[_index]  != null)
            {
                Object.Destroy(gameObjsList[_index]);
            }
        }

        // s_timeScale is not reset after the restore, so a later close without a save reuses the
        // same value.
        if (s_timeScale > 0f)
        {
            Time.timeScale = s_timeScale;
        }

        s_IsActive_GamePausePopup = false;

    }


    /// <summary>
    /// Created without a parent; ReAdjustLeagueSettingLoadUI later finds it by its default clone
    /// name, parents it under Anchor and sets its BG to 800 by 480.
    /// </summary>
    static public GameObject CreateLeagueSettingLoadUI()
    {
        GameObject _LoadUI = Object.Instantiate(Resources.Load("UI/LeagueSettingLoad")) as GameObject;
        return _LoadUI;
    }

    static public void ReAdjustLeagueSettingLoadUI()
    {
        GameObject obj = GameObject.Find("LeagueSettingLoad(Clone)");
        if (obj != null)
        {
            GameObject anchor = GameObject.Find("Anchor");
            obj.transform.parent = anchor.transform;
            obj.transform.localScale = Vector3.one;
            obj.transform.FindChild("BG").GetComponent<UISprite>().width = 800;
            obj.transform.FindChild("BG").GetComponent<UISprite>().height = 480;
        }
    }


}
