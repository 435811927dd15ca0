/*
 * Runs scripted, step-by-step tutorials. The current tutorial type picks one of six arrays of step
 * objects on a TutoObject found in the scene, and a scenario index walks through that array.
 * NextScenario hides every step, advances the index and shows the next step according to its
 * Label, TouchBallon or Touch kind. Once the index passes the array's end, it marks the tutorial
 * finished and either fills the reward popup through the active scene manager or moves on to
 * another scene. The click handlers OnClick_Explain, OnClick_Balloon and OnClick_Touch perform the
 * UI action each step points at, many of them keyed to fixed indices, and advance only when that
 * step's conditions hold. InitSceneGameObject or SetSceneGameObject and SetTutoType have to run
 * first, because every step method reads m_Root and m_TutoType; InitEntry builds the local
 * tutorial team whose cards the entry and training steps modify.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Progress is held entirely in instance fields that persist between clicks. NextScenario and the
/// click handlers read and change them in place, so the order of calls matters more than any single
/// call.
/// </summary>
public class TutoManager : Singlton<TutoManager>
{
    // Value
    // 튜토리얼 타입
    eTutoType	        m_TutoType = eTutoType.NONE;
	/// <summary>
	/// Gate checked by AttakTypeBatContact and AttackBall: while it is false they return 0 and
	/// false whatever the scenario index is. TutorialEnd clears it.
	/// </summary>
	private	bool		m_Active;

	// 시나리오
    TutoObject	        m_Root;
    /// <summary>
    /// Starts at -1 so that the first NextScenario lands on step 0. The click handlers index
    /// m_Root.m_Type and the step arrays with it directly, so they expect NextScenario to have run
    /// at least once.
    /// </summary>
    int			        m_SenarioIdx = -1;
	/// <summary>
	/// True once the current Label step's text is fully shown; it is set only by
	/// OnClick_StringFinish. AllDisable clears it on every step change, so each new Label step
	/// starts with its text unfinished.
	/// </summary>
	private	bool		m_StringEnd;
    /// <summary>
    /// One-shot flag raised by the RECRUIT step that pushes the shop scene. The next time
    /// NextScenario runs past the end of the step array with it set, NextScenario clears it and
    /// returns without marking the tutorial ended or granting a reward.
    /// </summary>
    private bool        m_Skip;

	// 팀 결성
    private bool        m_Team;
    /// <summary>
    /// Filled by InitEntry from the tutorial team's table entry.
    /// </summary>
    public string       m_TeamName = string.Empty;
    
    // 오토트레킹
    private bool        m_AutoTracking;

	// 튜토리얼 보상
    public bool[]       m_Reward = new bool[BTutorialTBL.GetBTutorialRewardCount()];
    /// <summary>
    /// Number of reward bits found set by the last InitReward. NextScenario uses it as the row
    /// index into the tutorial reward table, so each reward already claimed moves the next grant
    /// one row further.
    /// </summary>
    public int          m_RewardCount;

    // 튜토리얼 촬영
    private float       m_Time;
    /// <summary>
    /// Raised by SetTime and lowered by GetTime, so it tells whether a stored time value is still
    /// waiting to be read.
    /// </summary>
    public  bool        m_TimeFlag;

    // 튜토리얼 공격(타격)
    private BPLAYER_PITCH_RELEASE   m_pitch;
    /// <summary>
    /// Counts pitches that matched the expected release during DEFENCE step 12; AttackBall advances
    /// the scenario once it reaches 3. AttackBall never resets it, and it only goes back down
    /// through SetPitchCount.
    /// </summary>
    private int                     m_PitchCount;

    // 편성 튜토리얼
    public MyTeamPlayerCardManager	m_MyTeamPlayerCardManager;

    /// <summary>
    /// Written by InitEntry from tutorial team set 0, narrowed to a byte, and passed as the team ID
    /// of every card InitEntry creates.
    /// </summary>
    public byte					    m_TeamID;
    /// <summary>
    /// Reset to 0 by InitEntry.
    /// </summary>
    public int					    m_TeamDeck;
	
    /// <summary>
    /// Accumulated reward bit mask, kept by InitReward within 0 to 63, which is six bits.
    /// </summary>
    public short m_RewardValue;
    /// <summary>
    /// When true, finishing the scenario skips the reward request and popup and goes straight to
    /// OnClick_Reward.
    /// </summary>
    public bool m_Again;
    /// <summary>
    /// Chooses where OnClick_Reward sends the player: false leads to the option scene, true to the
    /// single-play menu scene.
    /// </summary>
    public bool m_TutoIn;
    /// <summary>
    /// Set by NextScenario when the steps run out and cleared again by TutorialEnd.
    /// </summary>
    public bool m_TutoEnd;
	
    /// <summary>
    /// Clears every reward flag and the count without touching m_RewardValue, so a later
    /// InitReward(0) rebuilds the flags from the stored mask.
    /// </summary>
    public void Initialize()
    {
        for (int i = 0; i < BTutorialTBL.GetBTutorialRewardCount(); i++)
        {
            m_Reward[i] = false;
        }
        m_RewardCount = 0;
    }

    /// <summary>
    /// Adds nReward to the stored mask, clamps the sum to 0..63, then rebuilds m_Reward and
    /// m_RewardCount from its six low bits. Example: stored 0 and nReward 5 give mask 5 (binary
    /// 101), so m_Reward[0] and m_Reward[2] become true, the other four false, and m_RewardCount is
    /// 2. A negative sum is clamped to 0 and clears every flag; a sum of 100 is clamped to 63 and
    /// sets all six.
    /// </summary>
    public void InitReward(short nReward)
    {
        //DB에서 보매의 정보를 입력 받는 부분
        m_RewardValue += nReward;
        m_RewardCount = 0;
        if (m_RewardValue < 0)
        {
            m_RewardValue = 0;
        }

        if (m_RewardValue > 0x3f)
        {
            m_RewardValue = 0x3f;
        }

        //dbs에서 입력 받은 16 진수 1-2-4-8-16-32 16진수로 활성화 시킴
        short flagValue = 0x1;
        // Bit i of the mask maps to m_Reward[i]. Shifting right by i and masking with 1 isolates
        // that bit, and only the first six entries are written.
        for (int i = 0; i < 6; i++)
        {
            //받은 보상과 - 데이터 하나씩 1-2-4-8-16-32 기반으로 받은 보상이 있는지 확인
            if (((m_RewardValue >> i) & flagValue) == 1)
            {
                m_Reward[i] = true;
                m_RewardCount++;
            }
            else
            {
                m_Reward[i] = false;
            }
        }
    }

    /// <summary>
    /// Plain flag accessors; OnClick_Reward reads m_TutoIn back through GetTutoIn.
    /// </summary>
    public void SetTutoIn(bool nVal)
    {
        m_TutoIn = nVal;
    }
    public bool GetTutoIn()
    {
        return m_TutoIn;
    }

    public void SetTutoEnd(bool nVal)
    {
        m_TutoEnd = nVal;
    }
    public bool GetTutoEnd()
    {
        return m_TutoEnd;
    }

    //투구수(Count)
    public int GetPitchCount()
    {
        return m_PitchCount;
    }
    public void SetPitchCount(int nVal)
    {
        m_PitchCount = nVal;
    }

    //어떤 투구를 하라는 것인지
    public BPLAYER_PITCH_RELEASE GetPitch()
    {
        return m_pitch;
    }
    public void SetPitch(BPLAYER_PITCH_RELEASE nVal)
    {
        m_pitch = nVal;
    }

    //Time
    public float GetTime()
    {
        // Reading the stored time also lowers m_TimeFlag, so the flag stays up only until the
        // first read after a SetTime.
        m_TimeFlag = false;
        return m_Time;
    }
    public void SetTime(float nVal)
    {
        m_TimeFlag = true;
        m_Time = nVal;
    }

    //시나리오 index
    public int GetSenarioIdx()
    {
        return m_SenarioIdx;
    }
    /// <summary>
    /// Lets callers jump the scenario directly. The next NextScenario still increments first, so
    /// setting n resumes at step n + 1.
    /// </summary>
    public void SetSenarioIdx(int nVal)
    {
        m_SenarioIdx = nVal;
    }

    public void SetAutoTracking(bool nVal)
    {
        m_AutoTracking = nVal;
    }

    public bool GetAutoTracking()
    {
        return m_AutoTracking;
    }

    public void SetTeam(bool nVal)
    {
        m_Team = nVal;
    }
    public bool GetTeam()
    {
        return m_Team;
    }

    public void SetActive(bool nVal)
    {
        m_Active = nVal;
    }
    public bool GetActive()
    {
        return m_Active;
    }
    /// <summary>
    /// The type set here selects which of the six step arrays every other method works on. A value
    /// outside the six makes AllDisable hide nothing and leaves NextScenario without a bound check.
    /// </summary>
    public void SetTutoType(eTutoType nType)
    {
        m_TutoType = nType;
    }
    public eTutoType GetTutoType()
    {
        return m_TutoType;
    }

    // 초기화
    public bool InitSceneGameObject(GameObject nObj)
    {
        // Returns false and logs the current tutorial type when the object has no TutoObject
        // component. m_Root is then null, so no step method can run until a valid object is
        // supplied.
        bool Ret = true;
        m_Root = null;
        m_Root = nObj.GetComponent<TutoObject>();

        if (m_Root == null)
        {
            Ret = false;
            GlobalData.GetLevelManager().ReportLogFile("TUTORIAL : InitSceneGameObject : m_Root Is Not Find = " + m_TutoType);
        }

        return Ret;
    }

    public void SetSceneGameObject(GameObject nObj)
    {
        // Does the same lookup as InitSceneGameObject but returns nothing: a failed lookup is only
        // logged and leaves m_Root null.
        m_Root = null;
        m_Root = nObj.GetComponent<TutoObject>();

        if (m_Root == null)
        {
            GlobalData.GetLevelManager().ReportLogFile("TUTORIAL : SetSceneGameObject : m_Root Is Not Find = " + m_TutoType);
        }
    }

    // 모두 끈다.
    public void AllDisable()
    {
        // Hides every step object in the current type's array, skipping null slots, so that only
        // the step NextScenario activates afterwards is visible.
        if (m_TutoType == eTutoType.ENTRY)
        {
            for (int i = 0; i < m_Root.m_TutoEntry.Length; i++)
            {
                if (m_Root.m_TutoEntry[i] != null)
                {
                    m_Root.m_TutoEntry[i].SetActive(false);
                }
            }
        }
        else if (m_TutoType == eTutoType.TRADE)
        {
            for (int i = 0; i < m_Root.m_TutoTrade.Length; i++)
            {
                if (m_Root.m_TutoTrade[i] != null)
                {
                    m_Root.m_TutoTrade[i].SetActive(false);
                }
            }
        }
        else if (m_TutoType == eTutoType.TRAIN)
        {
            for (int i = 0; i < m_Root.m_TutoTrain.Length; i++)
            {
                if (m_Root.m_TutoTrain[i] != null)
                {
                    m_Root.m_TutoTrain[i].SetActive(false);
                }
            }
        }
        else if (m_TutoType == eTutoType.RECRUIT)
        {
            for (int i = 0; i < m_Root.m_TutoRecruit.Length; i++)
            {
                if (m_Root.m_TutoRecruit[i] != null)
                {
                    m_Root.m_TutoRecruit[i].SetActive(false);
                }
            }
        }
        else if (m_TutoType == eTutoType.ATTACK)
        {
            for (int i = 0; i < m_Root.m_TutoAttack.Length; i++)
            {
                if (m_Root.m_TutoAttack[i] != null)
                {
                    m_Root.m_TutoAttack[i].SetActive(false);
                }
            }
        }
        else if (m_TutoType == eTutoType.DEFENCE)
        {
            for (int i = 0; i < m_Root.m_TutoDefence.Length; i++)
            {
                if (m_Root.m_TutoDefence[i] != null)
                {
                    m_Root.m_TutoDefence[i].SetActive(false);
                }
            }
        }

        // Resetting here makes each new step begin with its text unfinished. OnClick_Explain
        // relies on this to decide whether a click finishes the text or advances.
        m_StringEnd = false;
    }

    // 다음 시나리오
    public void NextScenario()
    {
        // Despite its name, IsMax stays true while the new index still points into the step array
        // and turns false once the index reaches the array length. For a 30-step array, moving
        // from 29 to 30 sets it false and starts the end-of-tutorial handling.
        bool IsMax = true;
        // Incremented before the bound check, so after the last step the index equals the array
        // length and stays there.
        m_SenarioIdx++;

        if (m_TutoType == eTutoType.ENTRY)
        {
            if (m_SenarioIdx >= m_Root.m_TutoEntry.Length)
            {
                IsMax = false;
            }
        }
        else if (m_TutoType == eTutoType.TRADE)
        {
            if (m_SenarioIdx >= m_Root.m_TutoTrade.Length)
            {
                IsMax = false;
            }
        }
        else if (m_TutoType == eTutoType.TRAIN)
        {
            if (m_SenarioIdx >= m_Root.m_TutoTrain.Length)
            {
                IsMax = false;
            }
        }
        else if (m_TutoType == eTutoType.RECRUIT)
        {
            if (m_SenarioIdx >= m_Root.m_TutoRecruit.Length)
            {
                IsMax = false;
            }
        }
        else if (m_TutoType == eTutoType.ATTACK)
        {
            // For the two in-game tutorial types, the array and its length are logged before the
            // bound check.
            GlobalData.GetLevelManager().ReportLogFile("TUTORIAL : NextScenario : eTutoType.ATTACK(43) : Is = " + m_Root.m_TutoAttack + " / Length = " + m_Root.m_TutoAttack.Length);

            if (m_SenarioIdx >= m_Root.m_TutoAttack.Length)
            {
                IsMax = false;
            }
        }
        else if (m_TutoType == eTutoType.DEFENCE)
        {
            GlobalData.GetLevelManager().ReportLogFile("TUTORIAL : NextScenario : eTutoType.DEFENCE(49) : Is = " + m_Root.m_TutoDefence + " / Length = " + m_Root.m_TutoDefence.Length);

            if (m_SenarioIdx >= m_Root.m_TutoDefence.Length)
            {
                IsMax = false;
            }
        }

        // Runs on both branches before the next step is chosen, so the previous step is hidden
        // even when the tutorial is ending.
        AllDisable();

        if (IsMax == false)
        {
            // Consumes the flag set when the RECRUIT tutorial pushed the shop scene. This run-out
            // leaves m_TutoEnd unchanged and grants nothing.
            if (m_Skip == true)
            {
                m_Skip = false;
                return;
            }

            // m_TutoEnd is set before any reward or scene change, so it is already true while the
            // popup is shown.
            SetTutoEnd(true);

            // First completion: the reward row is picked by how many rewards are already claimed,
            // a tutorial request goes through the current scene manager, and the reward popup is
            // filled in. The manager is taken with an as-cast, so it has to match the tutorial:
            // TeamManagementSceneManager for ENTRY, TRADE and TRAIN, ShopSceneManager for RECRUIT,
            // and HDLSceneManager for ATTACK and DEFENCE.
            if (m_Again == false)
            {
                // Example: with rewards 0 and 2 already claimed, m_RewardCount is 2 and row 2 of
                // the reward table is used. The item shown comes from that row's item ID.
                BTutorialReward pTutorialReward = BTutorialTBL.GetBTutorialReward(m_RewardCount);
                ItemInfo pItemInfo = BItemTBL.GetItem(pTutorialReward.m_ItemID);

                // 튜토리얼 진행 1 ~ 7
                if (m_TutoType == eTutoType.ENTRY || m_TutoType == eTutoType.TRADE || m_TutoType == eTutoType.TRAIN)
                {
                    var pGameMgr = GlobalData.GetGameManager() as TeamManagementSceneManager;
                    pGameMgr._REQ_TUTORIAL();

                    pGameMgr.m_SceneUI.m_TutoReward.SetActive(true);
                    // Child objects are found by name under the reward popup (Title, Item, Desc_0,
                    // Desc_1 and Desc_2), so these names have to match the popup's hierarchy.
                    pGameMgr.m_SceneUI.m_TutoReward.transform.Find("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220238u);
                    pGameMgr.m_SceneUI.m_TutoReward.transform.Find("Item").GetComponent<UITexture>().mainTexture = BItemTBL.GetItemIconTexture(pItemInfo);
                    pGameMgr.m_SceneUI.m_TutoReward.transform.Find("Desc_0").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7001138);
                    // Two specific item UIDs show the count followed by a fixed suffix string; any
                    // other item shows its name, an X and the count. The count uses the N0 format,
                    // so 1500 becomes 1,500 in an English culture.
                    if (pItemInfo.UID == 7000001u)
                    {
                        pGameMgr.m_SceneUI.m_TutoReward.transform.Find("Desc_1").GetComponent<UILabel>().text = pTutorialReward.m_Count.ToString("N0") + " " + BCommonStringTBL.GetStringG(220744u);
                    }
                    else if (pItemInfo.UID == 7000002u)
                    {
                        pGameMgr.m_SceneUI.m_TutoReward.transform.Find("Desc_1").GetComponent<UILabel>().text = pTutorialReward.m_Count.ToString("N0") + " " + BCommonStringTBL.GetStringG(220745u);
                    }
                    else
                    {
                        pGameMgr.m_SceneUI.m_TutoReward.transform.Find("Desc_1").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(pItemInfo.ItemNameIndex) + " X " + pTutorialReward.m_Count.ToString("N0") + BCommonStringTBL.GetStringG(220746u);
                    }
                    pGameMgr.m_SceneUI.m_TutoReward.transform.Find("Desc_2").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7001140);
                }
                else if (m_TutoType == eTutoType.RECRUIT)
                {
                    // Same popup layout as the branch above, reached through the shop scene's UI.
                    var pGameMgr = GlobalData.GetGameManager() as ShopSceneManager;
                    pGameMgr._REQ_TUTORIAL();

                    pGameMgr.m_SceneUI.m_TutoReward.SetActive(true);
                    pGameMgr.m_SceneUI.m_TutoReward.transform.Find("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220238u);
                    pGameMgr.m_SceneUI.m_TutoReward.transform.Find("Item").GetComponent<UITexture>().mainTexture = BItemTBL.GetItemIconTexture(pItemInfo);
                    pGameMgr.m_SceneUI.m_TutoReward.transform.Find("Desc_0").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7001138);
                    if (pItemInfo.UID == 7000001u)
                    {
                        pGameMgr.m_SceneUI.m_TutoReward.transform.Find("Desc_1").GetComponent<UILabel>().text = pTutorialReward.m_Count.ToString("N0") + " " + BCommonStringTBL.GetStringG(220744u);
                    }
                    else if (pItemInfo.UID == 7000002u)
                    {
                        pGameMgr.m_SceneUI.m_TutoReward.transform.Find("Desc_1").GetComponent<UILabel>().text = pTutorialReward.m_Count.ToString("N0") + " " + BCommonStringTBL.GetStringG(220745u);
                    }
                    else
                    {
                        pGameMgr.m_SceneUI.m_TutoReward.transform.Find("Desc_1").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(pItemInfo.ItemNameIndex) + " X " + pTutorialReward.m_Count.ToString("N0") + BCommonStringTBL.GetStringG(220746u);
                    }

                    pGameMgr.m_SceneUI.m_TutoReward.transform.Find("Desc_2").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7001140);
                }
                // 공격, 수비
                else if (m_TutoType == eTutoType.ATTACK || m_TutoType == eTutoType.DEFENCE)
                {
                    // The in-game scene keeps its reward popup on m_MainUI rather than m_SceneUI.
                    var pGameMgr = GlobalData.GetGameManager() as HDLSceneManager;
                    pGameMgr._REQ_TUTORIAL();

                    pGameMgr.m_MainUI.m_TutoReward.SetActive(true);
                    pGameMgr.m_MainUI.m_TutoReward.transform.Find("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220238u);
                    pGameMgr.m_MainUI.m_TutoReward.transform.Find("Item").GetComponent<UITexture>().mainTexture = BItemTBL.GetItemIconTexture(pItemInfo);
                    pGameMgr.m_MainUI.m_TutoReward.transform.Find("Desc_0").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7001138);
                    if (pItemInfo.UID == 7000001u)
                    {
                        pGameMgr.m_MainUI.m_TutoReward.transform.Find("Desc_1").GetComponent<UILabel>().text = pTutorialReward.m_Count.ToString("N0") + " " + BCommonStringTBL.GetStringG(220744u);
                    }
                    else if (pItemInfo.UID == 7000002u)
                    {
                        pGameMgr.m_MainUI.m_TutoReward.transform.Find("Desc_1").GetComponent<UILabel>().text = pTutorialReward.m_Count.ToString("N0") + " " + BCommonStringTBL.GetStringG(220745u);
                    }
                    else
                    {
                        pGameMgr.m_MainUI.m_TutoReward.transform.Find("Desc_1").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(pItemInfo.ItemNameIndex) + " X " + pTutorialReward.m_Count.ToString("N0") + BCommonStringTBL.GetStringG(220746u);
                    }
                    pGameMgr.m_MainUI.m_TutoReward.transform.Find("Desc_2").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7001140);
                }
            }
            else
            {
                // 튜토리얼 진행 1 ~ 7
                if (m_TutoType == eTutoType.ENTRY || m_TutoType == eTutoType.TRADE || m_TutoType == eTutoType.TRAIN)
                {
                    // Repeat run: there is no reward request or popup, and OnClick_Reward sends
                    // the player straight on.
                    OnClick_Reward();
                }
                else if (m_TutoType == eTutoType.RECRUIT)
                {
                    OnClick_Reward();
                }
                else if (m_TutoType == eTutoType.ATTACK || m_TutoType == eTutoType.DEFENCE)
                {
                    // Before the scene push, the in-game tutorials clear the player cache, unload
                    // unused assets through Resources.UnloadUnusedAssets and force a full garbage
                    // collection.
                    GlobalData.GetPlayerCacheManager().ClearAll();
                    Resources.UnloadUnusedAssets();
                    System.GC.Collect();

                    OnClick_Reward();
                }
            }
        }
        else
        {
            // The step kind is read from m_Root.m_Type at the same index for every tutorial type.
            // A kind matching none of the three cases leaves every step hidden after AllDisable.
            switch (m_Root.m_Type[m_SenarioIdx])
            {
                case (int)eTutorialType.Label:
                    {
                        if (m_TutoType == eTutoType.ENTRY)
                        {
                            m_Root.m_TutoEntry[m_SenarioIdx].SetActive(true);
                            // Label steps open with the Explain/Sprite child hidden;
                            // OnClick_StringFinish turns it back on once the typed text is
                            // complete.
                            m_Root.m_TutoEntry[m_SenarioIdx].transform.Find("Explain").transform.Find("Sprite").gameObject.SetActive(false);
                        }
                        else if (m_TutoType == eTutoType.TRADE)
                        {
                            m_Root.m_TutoTrade[m_SenarioIdx].SetActive(true);
                            m_Root.m_TutoTrade[m_SenarioIdx].transform.Find("Explain").transform.Find("Sprite").gameObject.SetActive(false);
                        }
                        else if (m_TutoType == eTutoType.TRAIN)
                        {
                            m_Root.m_TutoTrain[m_SenarioIdx].SetActive(true);
                            m_Root.m_TutoTrain[m_SenarioIdx].transform.Find("Explain").transform.Find("Sprite").gameObject.SetActive(false);
                        }
                        else if (m_TutoType == eTutoType.RECRUIT)
                        {
                            m_Root.m_TutoRecruit[m_SenarioIdx].SetActive(true);
                            m_Root.m_TutoRecruit[m_SenarioIdx].transform.Find("Explain").transform.Find("Sprite").gameObject.SetActive(false);
                        }
                        else if (m_TutoType == eTutoType.ATTACK)
                        {
                            m_Root.m_TutoAttack[m_SenarioIdx].SetActive(true);
                            m_Root.m_TutoAttack[m_SenarioIdx].transform.Find("Explain").transform.Find("Sprite").gameObject.SetActive(false);
                        }
                        else if (m_TutoType == eTutoType.DEFENCE)
                        {
                            m_Root.m_TutoDefence[m_SenarioIdx].SetActive(true);
                            m_Root.m_TutoDefence[m_SenarioIdx].transform.Find("Explain").transform.Find("Sprite").gameObject.SetActive(false);
                        }
                        break;
                    }
                // Balloon and touch steps are only shown here; OnClick_Balloon and OnClick_Touch
                // decide what a click on them does.
                case (int)eTutorialType.TouchBallon:
                    {
                        if (m_TutoType == eTutoType.ENTRY)
                        {
                            m_Root.m_TutoEntry[m_SenarioIdx].SetActive(true);
                        }
                        else if (m_TutoType == eTutoType.TRADE)
                        {
                            m_Root.m_TutoTrade[m_SenarioIdx].SetActive(true);
                        }
                        else if (m_TutoType == eTutoType.TRAIN)
                        {
                            m_Root.m_TutoTrain[m_SenarioIdx].SetActive(true);
                        }
                        else if (m_TutoType == eTutoType.RECRUIT)
                        {
                            m_Root.m_TutoRecruit[m_SenarioIdx].SetActive(true);
                        }
                        else if (m_TutoType == eTutoType.ATTACK)
                        {
                            m_Root.m_TutoAttack[m_SenarioIdx].SetActive(true);
                        }
                        else if (m_TutoType == eTutoType.DEFENCE)
                        {
                            m_Root.m_TutoDefence[m_SenarioIdx].SetActive(true);
                        }

                        break;
                    }
                case (int)eTutorialType.Touch:
                    {
                        if (m_TutoType == eTutoType.ENTRY)
                        {
                            m_Root.m_TutoEntry[m_SenarioIdx].SetActive(true);
                        }
                        else if (m_TutoType == eTutoType.TRADE)
                        {
                            m_Root.m_TutoTrade[m_SenarioIdx].SetActive(true);

                            // TRADE step 9 moves the _SelectInfo panel inside the scene object
                            // named 9_Tutorial_Touch to one of two x positions. The position
                            // depends on whether event UI entry 56 has showEvent set.
                            if (m_SenarioIdx == 9)
                            {
                                var pBEventUITBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_EVENTUI_TBL) as BEventUITBL;
                                EventUIInfo pEventUIInfo = pBEventUITBL.GetEventUIInfo(56);
                                var tuto = (GameObject)GameObject.Find("9_Tutorial_Touch").transform.FindChild("_MixPanel").transform.FindChild("_SelectInfo").gameObject;

                                if (pEventUIInfo.showEvent)
                                {
                                    tuto.transform.localPosition = new Vector3(221.09f, 0, 0);
                                }
                                else
                                {
                                    tuto.transform.localPosition = new Vector3(119.67f, 0, 0);
                                }
                            }
                        }
                        else if (m_TutoType == eTutoType.TRAIN)
                        {
                            m_Root.m_TutoTrain[m_SenarioIdx].SetActive(true);
                        }
                        else if (m_TutoType == eTutoType.RECRUIT)
                        {
                            m_Root.m_TutoRecruit[m_SenarioIdx].SetActive(true);
                        }
                        else if (m_TutoType == eTutoType.ATTACK)
                        {
                            m_Root.m_TutoAttack[m_SenarioIdx].SetActive(true);
                        }
                        else if (m_TutoType == eTutoType.DEFENCE)
                        {
                            m_Root.m_TutoDefence[m_SenarioIdx].SetActive(true);
                        }

                        break;
                    }
            }
        }
    }

    // 설명 부분(글)
    public void OnClick_Explain()
    {
        // Reacts only to clicks on Label steps, in two stages: the first click forces the
        // typewriter text to finish, and a click after m_StringEnd is set advances the scenario. A
        // click on any other step kind does nothing.
        if (m_Root.m_Type[m_SenarioIdx] == (int)eTutorialType.Label)
        {
            if (m_StringEnd == true)
            {
                // 카드(스킬) 튜토리얼 문구 이후 액션
                if (m_TutoType == eTutoType.TRAIN)
                {
                    TeamManagementSceneManager pGameMgr = GlobalData.GetGameManager() as TeamManagementSceneManager;
                    int i = m_SenarioIdx;
                    switch (i)
                    {
                        // TRAIN step 18 calls ToggleTrun on the enchant effect's player card
                        // before advancing.
                        case 18: pGameMgr.m_SceneUI.m_CardenchantEffect.m_PlayerCard.ToggleTrun(); break;
                    }
                }
                else if (m_TutoType == eTutoType.ENTRY)
                {
                    int i = m_SenarioIdx;
                    switch (i)
                    {
                        // ENTRY step 29 advances twice here and once more below, so one click
                        // moves from step 29 to step 32. Steps 30 and 31 are shown and hidden
                        // again without waiting for their input.
                        case 29:
                            {
                                NextScenario();
                                NextScenario();
                                break;
                            }

                    }
                }

                CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
                NextScenario();
            }
            else
            {
                CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
                // Finishing the text does not set m_StringEnd; only OnClick_StringFinish raises
                // that flag.
                SetStringEnd();
            }
        }
    }

    // 설명 부분(글) - 끝
    public void SetStringEnd()
    {
        // Calls Finish on the TypewriterEffect under the current step's Explain/Label child, so
        // the step object needs that child path.
        if (m_TutoType == eTutoType.ENTRY)
        {
            m_Root.m_TutoEntry[m_SenarioIdx].transform.Find("Explain").transform.Find("Label").GetComponent<TypewriterEffect>().Finish();
        }
        else if (m_TutoType == eTutoType.TRADE)
        {
            m_Root.m_TutoTrade[m_SenarioIdx].transform.Find("Explain").transform.Find("Label").GetComponent<TypewriterEffect>().Finish();
        }
        else if (m_TutoType == eTutoType.TRAIN)
        {
            m_Root.m_TutoTrain[m_SenarioIdx].transform.Find("Explain").transform.Find("Label").GetComponent<TypewriterEffect>().Finish();
        }
        else if (m_TutoType == eTutoType.RECRUIT)
        {
            m_Root.m_TutoRecruit[m_SenarioIdx].transform.Find("Explain").transform.Find("Label").GetComponent<TypewriterEffect>().Finish();
        }
        else if (m_TutoType == eTutoType.ATTACK)
        {
            m_Root.m_TutoAttack[m_SenarioIdx].transform.Find("Explain").transform.Find("Label").GetComponent<TypewriterEffect>().Finish();
        }
        else if (m_TutoType == eTutoType.DEFENCE)
        {
            m_Root.m_TutoDefence[m_SenarioIdx].transform.Find("Explain").transform.Find("Label").GetComponent<TypewriterEffect>().Finish();
        }
    }

    // 설명 부분(글) - 텍스트 종료
    public void OnClick_StringFinish()
    {
        m_StringEnd = true;	// 설명 부분 끝남

        // Shows the Explain/Sprite child that NextScenario hid for Label steps. Because
        // m_StringEnd was already set above, the next OnClick_Explain advances.
        if (m_TutoType == eTutoType.ENTRY)
        {
            m_Root.m_TutoEntry[m_SenarioIdx].transform.Find("Explain").transform.Find("Sprite").gameObject.SetActive(true);
        }
        else if (m_TutoType == eTutoType.TRADE)
        {
            m_Root.m_TutoTrade[m_SenarioIdx].transform.Find("Explain").transform.Find("Sprite").gameObject.SetActive(true);
        }
        else if (m_TutoType == eTutoType.TRAIN)
        {
            m_Root.m_TutoTrain[m_SenarioIdx].transform.Find("Explain").transform.Find("Sprite").gameObject.SetActive(true);
        }
        else if (m_TutoType == eTutoType.RECRUIT)
        {
            m_Root.m_TutoRecruit[m_SenarioIdx].transform.Find("Explain").transform.Find("Sprite").gameObject.SetActive(true);
        }
        else if (m_TutoType == eTutoType.ATTACK)
        {
            m_Root.m_TutoAttack[m_SenarioIdx].transform.Find("Explain").transform.Find("Sprite").gameObject.SetActive(true);
        }
        else if (m_TutoType == eTutoType.DEFENCE)
        {
            m_Root.m_TutoDefence[m_SenarioIdx].transform.Find("Explain").transform.Find("Sprite").gameObject.SetActive(true);
        }
    }

    // 말풍선을 눌렀을 때
    public void OnClick_Balloon()
    {
        // nState true means the click is swallowed: the step stays and has to be left by some
        // other call.
        bool nState = false;
        // [Type][Touch] 설명 부분
        if (m_Root.m_Type[m_SenarioIdx] == (int)eTutorialType.TouchBallon)
        {
            // Only the ENTRY branch below uses this manager.
            var pGameMgr = GlobalData.GetGameManager() as TeamManagementSceneManager;

            if (m_TutoType == eTutoType.ENTRY)
            {
                int i = m_SenarioIdx;
                switch (i)
                {
                    // ENTRY step 18 turns the DH toggle off and the DH-out toggle on, calls
                    // OnDHOutBtn, then advances. The touch version of step 18 in OnClick_Touch
                    // changes only the first toggle.
                    case 18:
                        {
                            pGameMgr.m_SceneUI.m_topPanel.m_DH_Btn.value = false;
                            pGameMgr.m_SceneUI.m_topPanel.m_DHOut_Btn.value = true;
                            pGameMgr.m_SceneUI.m_topPanel.OnDHOutBtn();
                            break;
                        }
                }
            }
            else if (m_TutoType == eTutoType.TRAIN)
            {
                int i = m_SenarioIdx;
                switch (i)
                {
                    // These TRAIN balloon steps, and the listed RECRUIT, ATTACK and DEFENCE steps
                    // below, ignore the balloon click. DEFENCE step 12, for example, is left
                    // through AttackBall.
                    case 17:
                    case 32:
                    case 40:
                        nState = true; break;
                }
            }
            else if (m_TutoType == eTutoType.RECRUIT)
            {
                int i = m_SenarioIdx;
                switch (i)
                {
                    case 8: nState = true; break;
                }
            }
            else if (m_TutoType == eTutoType.ATTACK)
            {
                int i = m_SenarioIdx;
                switch (i)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 13:
                    case 22:
                    case 29:
                    case 33:
                    case 37:
                    case 41:
                        nState = true; break;
                }
            }
            else if (m_TutoType == eTutoType.DEFENCE)
            {
                int i = m_SenarioIdx;
                switch (i)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 10:
                    case 12:
                    case 14:
                    case 19:
                    case 21:
                    case 24:
                    case 26:
                    case 31:
                    case 36:
                    case 40:
                    case 42:
                    case 44:
                    case 45:
                    case 47:
                        nState = true; break;
                }
            }

            if (nState == false)
            {
                CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
                NextScenario();
            }
        }
        else if (m_Root.m_Type[m_SenarioIdx] == (int)eTutorialType.Label)//[Type][Label] 설명 부분 - 이미지
        {
            // A balloon click on a Label step is handled like a click on its text.
            OnClick_Explain();
        }
    }

    public void OnClick_Touch()
    {
        bool nState = false;

        // Only Touch steps react. Each branch replays in code the UI action the step points the
        // player at, then the shared tail advances unless nState was raised.
        if (m_Root.m_Type[m_SenarioIdx] == (int)eTutorialType.Touch)	// [Type][Done] 설명 부분
        {
            if (m_TutoType == eTutoType.ENTRY)
            {
                var pGameMgr = GlobalData.GetGameManager() as TeamManagementSceneManager;

                int i = m_SenarioIdx;
                switch (i)
                {
                    case 5:
                        {
                            // Steps 5 and 6 click the second lineup slot and then the first card
                            // of the first inventory group, as a tap would.
                            pGameMgr.m_SceneUI.m_EntryUI.m_EntryLineUpPanel.CardInvenItemList[1].OnClick();
                            break;
                        }
                    case 6:
                        {
                            pGameMgr.m_SceneUI.m_EntryUI.m_InvenPanel.CardGroupList[0].CardList[0].OnClick();
                            break;
                        }
                    case 9:
                        {
                            pGameMgr.m_SceneUI.m_EntryUI.RefreshData(false);
                            // Step 9 refreshes the entry UI, calls ChangePitcher(1, 0) on the
                            // tutorial card manager and shows the change result.
                            m_MyTeamPlayerCardManager.ChangePitcher(1, 0);

                            pGameMgr.m_SceneUI.EntryChangeResult();
                            break;
                        }
                    case 11:
                        {
                            pGameMgr.m_SceneUI.m_EntryUI.m_EntryLineUpPanel.CardInvenItemList[0].OnClick();
                            break;
                        }
                    case 12:
                        {
                            pGameMgr.m_SceneUI.m_EntryUI.m_EntryLineUpPanel.CardInvenItemList[1].OnClick();
                            break;
                        }
                    case 13:
                        {
                            pGameMgr.m_SceneUI.m_EntryUI.RefreshData(false);
                            int nSortPos = 0;
                            // Step 13 looks up the equipped pitchers with UIDs 15 and 26 and
                            // places each with ChangePitcherLineUp. nSortPos receives each
                            // lookup's sort position and is not read afterwards.
                            PlayerCard pPitcher1 = m_MyTeamPlayerCardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, 15, out nSortPos);
                            PlayerCard pPitcher2 = m_MyTeamPlayerCardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, 26, out nSortPos);
                            m_MyTeamPlayerCardManager.ChangePitcherLineUp(pPitcher1, 1, 0, 1, 1);
                            m_MyTeamPlayerCardManager.ChangePitcherLineUp(pPitcher2, 0, 8, 1, 1);
                            pGameMgr.m_SceneUI.EntryChangeResult();
                            break;
                        }
                    case 15:
                        {
                            pGameMgr.m_SceneUI.m_topPanel.OnBatterBtn();
                            break;
                        }
                    case 18:
                        {
                            pGameMgr.m_SceneUI.m_topPanel.m_DH_Btn.value = false;
                            // Unlike the balloon version of step 18, only the DH toggle is changed
                            // before OnDHOutBtn.
                            pGameMgr.m_SceneUI.m_topPanel.OnDHOutBtn();
                            break;
                        }
                    case 21:
                        {
                            // Step 21 rebuilds the whole tutorial card set with InitEntry, which
                            // discards the lineup changes made by steps 9 and 13. It then switches
                            // to the position page and selects its bottom tab and the batter view.
                            InitEntry();

                            // The jump page is stored on the level manager first; ChangeScene and
                            // the tab selection both read it back from there.
                            GlobalData.GetLevelManager().m_TeamManagementJumpPage = TEAMMGR_SCENE.TEAMMGR_POSITION;
                            pGameMgr.m_SceneUI.ChangeScene(GlobalData.GetLevelManager().m_TeamManagementJumpPage, true);
                            pGameMgr.m_SceneUI.m_BottomPanel.BtnGroup.SetSetlect((int)GlobalData.GetLevelManager().m_TeamManagementJumpPage);
                            pGameMgr.m_SceneUI.m_topPanel.OnBatterBtn();
                            break;
                        }
                    case 24:
                        {
                            pGameMgr.m_SceneUI.m_EntryUI.RefreshData(false);
                            m_MyTeamPlayerCardManager.ChangeBatterLineUp(7, 0);
                            pGameMgr.m_SceneUI.EntryChangeResult();
                            break;
                        }
                    case 26:
                        {
                            pGameMgr.m_SceneUI.m_LineUpUI.CardClick(pGameMgr.m_SceneUI.m_LineUpUI.m_BatterPos[6].GetComponent<LineUpPlayerBtn>());
                            break;
                        }
                    case 27:
                        {
                            pGameMgr.m_SceneUI.m_LineUpUI.CardClick(pGameMgr.m_SceneUI.m_LineUpUI.m_BatterPos[7].GetComponent<LineUpPlayerBtn>());
                            break;
                        }
                    case 28:
                        {
                            // Step 28 makes two defence-position changes on the tutorial cards and
                            // then shows the result.
                            m_MyTeamPlayerCardManager.ChangeBatterDefencePosition(6, 8, 5, 8);
                            m_MyTeamPlayerCardManager.ChangeBatterDefencePosition(9, 7, 7, 7);
                            pGameMgr.m_SceneUI.BatterDefencePositionResult();
                            break;
                        }
                    case 34:
                        {
                            // Steps 34, 41, 42 and 43 open the team deck view, apply, select deck
                            // 0 and confirm, in that order.
                            pGameMgr.m_SceneUI.m_LineUpUI.OnTeamDeckBtn(null);
                            break;
                        }
                    case 41:
                        {
                            pGameMgr.m_SceneUI.m_LineUpUI.m_TeamDeck.OnApplyShowBtn();
                            break;
                        }
                    case 42:
                        {
                            pGameMgr.m_SceneUI.m_LineUpUI.m_TeamDeck.onTeamDeckSelect(0);
                            break;
                        }
                    case 43:
                        {
                            pGameMgr.m_SceneUI.m_LineUpUI.m_TeamDeck.OnTeamDeck();
                            break;
                        }
                }
            }
            else if (m_TutoType == eTutoType.TRADE)
            {
                var pGameMgr = GlobalData.GetGameManager() as TeamManagementSceneManager;

                int i = m_SenarioIdx;
                switch (i)
                {
                    case 3:
                        {
                            // Steps 3 to 5 pick the first three cards of the first inventory group
                            // in the mix screen, one card per step.
                            pGameMgr.m_SceneUI.m_MixUI.m_PlayerInvenPanel._CardInven.CardGroupList[0].CardList[0].OnClick();
                            break;
                        }
                    case 4:
                        {
                            pGameMgr.m_SceneUI.m_MixUI.m_PlayerInvenPanel._CardInven.CardGroupList[0].CardList[1].OnClick();
                            break;
                        }
                    case 5:
                        {
                            pGameMgr.m_SceneUI.m_MixUI.m_PlayerInvenPanel._CardInven.CardGroupList[0].CardList[2].OnClick();
                            break;
                        }
                    case 9:
                        {
                            pGameMgr.m_SceneUI.m_MixUI.OnOptionBtn();
                            break;
                        }
                    case 13:
                        {
                            pGameMgr.m_SceneUI.m_MixUI.m_OptionPopUp.OnAL();
                            break;
                        }
                    case 14:
                        {
                            pGameMgr.m_SceneUI.m_MixUI.m_OptionPopUp.OnCentral();
                            break;
                        }
                    case 15:
                        {
                            // Step 15 has no action; the click only advances.
                            break;
                        }
                    case 17:
                        {
                            pGameMgr.m_SceneUI.m_MixUI.m_OptionPopUp.OnOk();
                            break;
                        }
                    case 18:
                        {
                            GamePopupUI.ClosePopup(true, false);

							// Step 18 closes the open popup and shows the trade select popup with
							// four slots. The first two slots hold the IDs of tutorial team sets
							// 69 and 70, and the last two stay 0.
							int[] cardList = new int[4];
							for (int i_0 = 0; i_0 < cardList.Length; i_0++)
							{
								cardList[i_0] = 0;

								if (i_0 < 2)
								{
									var pBTutorialTeamSet = BTutorialTBL.GetBTutorialTeamSet(69 + i_0);
									cardList[i_0] = (int)pBTutorialTeamSet.m_ID;
								}
							}
							pGameMgr.m_SceneUI.ShowTradeSelectPopup(cardList, 0, 0);
							break;
                        }
                    case 20:
                        {
                            pGameMgr.m_SceneUI.m_CardMixEffect.AllokBtn();
                            break;
                        }
                    case 23:
                        {

							// Step 23 opens an OK/Cancel popup whose message is a table string
							// formatted with the arguments 10 and 1; no callbacks are supplied.
							string Msg = string.Format(BCommonStringTBL.GetStringG(7001789u), "10", "1");
							GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(string.Empty, Msg, false, null, null, null, null, null, false, false, string.Empty, false, null));
                            break;
                        }
                    case 24:
                        {
                            GamePopupUI.ClosePopup(true, false);

							// Step 24 repeats step 18 with one filled slot, the ID of tutorial
							// team set 71, followed by three zeros.
							int[] cardList = new int[4];
							for (int i_0 = 0; i_0 < cardList.Length; i_0++)
							{
								cardList[i_0] = 0;

								if (i_0 < 1)
								{
									var pBTutorialTeamSet = BTutorialTBL.GetBTutorialTeamSet(71);
									cardList[i_0] = (int)pBTutorialTeamSet.m_ID;
								}
							}
							pGameMgr.m_SceneUI.ShowTradeSelectPopup(cardList, 0, 0);
                            break;
                        }
                    case 26:
                        {
                            // Step 26 plays the logo, calls ToggleTrun twice on the first result
                            // card, then hides Select and ReTrade and leaves Ok visible.
                            pGameMgr.m_SceneUI.m_CardMixEffect.OnLogo1();                            
                            pGameMgr.m_SceneUI.m_CardMixEffect.m_PlayerCardList[0].ToggleTrun();
                            pGameMgr.m_SceneUI.m_CardMixEffect.m_PlayerCardList[0].ToggleTrun();


                            pGameMgr.m_SceneUI.m_CardMixEffect.Select.gameObject.SetActive(false);
                            pGameMgr.m_SceneUI.m_CardMixEffect.ReTrade.gameObject.SetActive(false);
                            pGameMgr.m_SceneUI.m_CardMixEffect.Ok.gameObject.SetActive(true);

                            break;
                        }
                    case 28:
                        {
                            pGameMgr.m_SceneUI.m_CardMixEffect.SelectBtn();
                            break;
                        }
                }
            }
            else if (m_TutoType == eTutoType.TRAIN)
            {
                var pGameMgr = GlobalData.GetGameManager() as TeamManagementSceneManager;

                int i = m_SenarioIdx;
                switch (i)
                {
                    case 4:
                        {
                            // Steps 4 and 7 to 11 select enchant inventory cards by group and
                            // position; step 5 starts enchanting.
                            pGameMgr.m_SceneUI.m_EnchantUI.m_InvenPanel._CardInven.CardGroupList[0].CardList[0].OnClick();                            
                            break;
                        }
                    case 5:
                        {
                            pGameMgr.m_SceneUI.m_EnchantUI.OnStartButton();
                            break;
                        }
                    case 7:
                        {
                            pGameMgr.m_SceneUI.m_EnchantUI.m_InvenPanel._CardInven.CardGroupList[0].CardList[2].OnClick();
                            break;
                        }
                    case 8:
                        {
                            pGameMgr.m_SceneUI.m_EnchantUI.m_InvenPanel._CardInven.CardGroupList[0].CardList[3].OnClick();
                            break;
                        }
                    case 9:
                        {
                            pGameMgr.m_SceneUI.m_EnchantUI.m_InvenPanel._CardInven.CardGroupList[0].CardList[4].OnClick();
                            break;
                        }
                    case 10:
                        {
                            pGameMgr.m_SceneUI.m_EnchantUI.m_InvenPanel._CardInven.CardGroupList[1].CardList[0].OnClick();
                            break;
                        }
                    case 11:
                        {
                            pGameMgr.m_SceneUI.m_EnchantUI.m_InvenPanel._CardInven.CardGroupList[1].CardList[1].OnClick();
                            break;
                        }
                    case 13:
                        {
                            // Step 13 removes the inventory pitchers with UIDs 28 to 35 (26 + n
                            // for n = 2..9). It then gives the equipped pitcher with UID 15 one
                            // stat point and zero experience and shows the experience result.
                            for(int n=2; n<10; ++n)
                            {
                                Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.ClearCardotoUID(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER, (short)(26+ n));
                            }
                            
                            int nSortPos = 0;
                            PlayerCard pPlayerCard = Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, 15, out nSortPos);
                            pPlayerCard.SetCurrentStatPoint(1);
                            pPlayerCard.SetCurrentExp(0);
                            pGameMgr.m_SceneUI.ExpResult(pPlayerCard);
                            break;
                        }
                    case 14:
                        {
                            pGameMgr.m_SceneUI.m_EnchantUI.OnEnchant();
                            break;
                        }
                    case 15:
                        {
                            pGameMgr.m_SceneUI.m_EnchantUI.m_PopUp.Onstat1Btn();
                            break;
                        }
                    case 16:
                        {
                            // Step 16 confirms the stat popup and applies its effect by hand: the
                            // UID 15 pitcher spends one stat point and gains one point of control,
                            // then the enchant result is shown.
                            pGameMgr.m_SceneUI.m_EnchantUI.m_PopUp.OnOkBtn();

                            int nSortPos = 0;
                            PlayerCard pPlayerCard = Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, 15, out nSortPos);
                            pPlayerCard.AddStatPoint(-1);
                            pPlayerCard.AddStatus(PLAYERCARD_ADD_STAT.P_CONTROL, 1);
                            pGameMgr.m_SceneUI.EnchantResult(pPlayerCard);
                            break;
                        }
                    case 21:
                        {
                            pGameMgr.m_SceneUI.m_CardenchantEffect.OnExit();
                            break;
                        }
                    case 22:
                        {
							// Step 22 moves to the rank-up page the same way ENTRY step 21 moves
							// to the position page.
							GlobalData.GetLevelManager().m_TeamManagementJumpPage = TEAMMGR_SCENE.TEAMMGR_RANKUP;
                            pGameMgr.m_SceneUI.ChangeScene(GlobalData.GetLevelManager().m_TeamManagementJumpPage, true);
							pGameMgr.m_SceneUI.m_BottomPanel.BtnGroup.SetSetlect((int)GlobalData.GetLevelManager().m_TeamManagementJumpPage);							
							break;
                        }
                    case 25:
                        {
                            pGameMgr.m_SceneUI.m_UpgradeUI.m_InvenPanel._CardInven.CardGroupList[0].CardList[0].OnClick();
                            break;
                        }
                    case 26:
                        {
                            pGameMgr.m_SceneUI.m_UpgradeUI.OnUpgradeStart();
                            break;
                        }
                    case 28:
                        {
                            pGameMgr.m_SceneUI.m_UpgradeUI.m_InvenPanel._CardInven.CardGroupList[0].CardList[1].OnClick();
                            break;
                        }
                    case 30:
                        {
                            // Steps 30 and 38 start the upgrade and open a titled OK/Cancel popup
                            // from table strings; steps 31 and 39 close it again.
                            pGameMgr.m_SceneUI.m_UpgradeUI.OnUpgradeStart();
							GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(220490u), false, null, null, null, null, null, false, false));
							break;
                        }
                    case 31:
                        {
                            // Step 31 plays the level-up effect for the UID 15 pitcher and removes
                            // inventory pitcher 27. It then sets the pitcher's rank-up attempts to
                            // 100 and shows the upgrade result with tutorial team set 19's ID.
                            GamePopupUI.ClosePopup(true, false);

                            int sortOld = 0;
                            PlayerCard pOldCard = Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, 15, out sortOld);
                            pGameMgr.m_SceneUI.PlayCardLeveUpEffect(1, -1, pOldCard, false);
                            Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.ClearCardotoUID(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER, 27); //투구관련 팝업 튜토리얼이 끝나면서 팝업을 닫기전에 카드 정리

                            int nSortPos = 0;
                            PlayerCard pPlayerCard = Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, 15, out nSortPos);
                            pPlayerCard.SetRankupAttemptsCount(100);

                            var pTeamSet = BTutorialTBL.GetBTutorialTeamSet(19);
                            pGameMgr.m_SceneUI.UpgradeResult(1, pTeamSet.m_ID, pOldCard, false);
                            break;
                        }
                    case 34:
                        {
                            pGameMgr.m_SceneUI.m_CardLevelUpEffect.OnClose();
                            break;
                        }
                    case 37:
                        {
                            pGameMgr.m_SceneUI.m_UpgradeUI.m_UpgradeSubScene.OnFill(null);
                            break;
                        }
                    case 38:
                        {
                            pGameMgr.m_SceneUI.m_UpgradeUI.OnUpgradeStart();
							GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(220490u), false, null, null, null, null, null, false, false));
							break;
                        }
                    case 39:
                        {
                            // Step 39 turns the UID 15 pitcher into the upgraded card from
                            // tutorial team set 72. After playing the effect, it reads the new
                            // card's table row and base info and re-initialises the same card
                            // object in place.
                            GamePopupUI.ClosePopup(true, false);

                            var pTeamSet = BTutorialTBL.GetBTutorialTeamSet(72);//그룹할 승급된 카드 고유아이디 획득

                            int sortOld = 0;
                            PlayerCard pOldCard = Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, 15, out sortOld);
                            pGameMgr.m_SceneUI.PlayCardLeveUpEffect(3, (int)pTeamSet.m_ID, pOldCard, true);

                            BPlayerCardTBL pPlayerCardTBL = (BPlayerCardTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL);

                            BPlayerCard pOutPlayerCard = null;
                            pPlayerCardTBL.FindFromTBL(pTeamSet.m_ID, out pOutPlayerCard);

                            BPlayerCardBaseInfo pBPlayerCardBaseInfo = new BPlayerCardBaseInfo();
                            pBPlayerCardBaseInfo.initialize(pTeamSet.m_ID);

                            int nSortPos = 0;
                            PlayerCard pPlayerCard = Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, 15, out nSortPos);
                            // Init keeps the card's unique ID, team, type, batting orders, defence
                            // positions and lock. It takes the new table ID and its player UID,
                            // strength, max experience and duplicate ID. League stamina then comes
                            // from the row's first common stat, and rank-up attempts go back to 0.
                            pPlayerCard.Init(pPlayerCard.GetUniqueID(), 
                                pTeamSet.m_ID, 
                                pOutPlayerCard.m_PlayerUID, 
                                pPlayerCard.GetTeamID(), 
                                pPlayerCard.GetCardType(), 
                                pPlayerCard.GetBattingOrder(), 
                                pPlayerCard.GetNDHBattingOrder(), 
                                pPlayerCard.GetDefensePosition(), 
                                4,
                                pBPlayerCardBaseInfo.GetCommonStrength(),
                                pBPlayerCardBaseInfo.GetMaxExp(), 
                                pBPlayerCardBaseInfo.GetDuplicateID(),
                                pPlayerCard.GetNDHDefensePosition(), pPlayerCard.GetPlayerCardLock());
                            pPlayerCard.SetLeagueStamina((byte)pOutPlayerCard.m_StatCommon[0]);
                            pPlayerCard.SetRankupAttemptsCount(0);
                            pGameMgr.m_SceneUI.UpgradeResult(1, pTeamSet.m_ID, pOldCard, true);
                            break;
                        }
                }
            }
            else if (m_TutoType == eTutoType.RECRUIT)
            {
                var pGameMgr = GlobalData.GetGameManager() as ShopSceneManager;

                int i = m_SenarioIdx;
                switch (i)
                {
                    case 3:
                        {
                            // Step 3 raises m_Skip before pushing the shop scene with the player
                            // category. That flag makes the next run-out of the step array return
                            // early in NextScenario.
                            m_Skip = true;
                            GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.PLAYER;
                            GlobalData.GetLevelManager().PushScene(GameScene.ShopScene,false); 
                            break;
                        }
                    case 6:
                        {
                            // Step 6 selects the shop entry at index 2 with argument 0.
                            pGameMgr.m_SceneUI.OnClick_SelectBtn(pGameMgr.m_ShopDataList[2], 0);
                            break;
                        }
                    case 7:
                        {
                            // Step 7 buys through the three-button purchase UI, then creates the
                            // card locally. It uses card type 3, sort position 26, the table ID of
                            // tutorial team set 71, the ID of team set 0 narrowed to a byte, and
                            // stamina from the card's first common stat. The new card is then
                            // shown through the card-open effect.
                            pGameMgr.m_SceneUI.Set3BtnBuyItem(0);

                            //TutoPlayer 카드 자동으로 인벤에 넣어줌

                            var pTeamSet = BTutorialTBL.GetBTutorialTeamSet(0);
                            int nTutoPlayerID = (int)pTeamSet.m_ID;

							//자동지급(선수)
							var pTeamSet2 = BTutorialTBL.GetBTutorialTeamSet(71);
							// Table ID of the granted player card; it is also passed as the tenth
							// CreateCard argument.
							int n2 = (int)pTeamSet2.m_ID;

                            BPlayerCard pPlayerCard = BPlayerCardTBL.GetCard((uint)n2);

                            // Both arrays passed to CreateCard are all zeros here: the loop zeroes
                            // the ten command slots and Array.Clear zeroes the three skill slots.
                            int[] commandArray = new int[10];

                            for (int i_0 = 0; i_0 < commandArray.Length; i_0++)
                            {
                                commandArray[i_0] = 0;
                            }


                            int[] savedSkillArray = new int[3];
                            Array.Clear(savedSkillArray, 0, 3);

                            PlayerCard pNewPlayerCard = Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.CreateCard(3,
																												26,
                                                                                                                n2,
                                                                                                                0,
                                                                                                                0,
                                                                                                                4,
                                                                                                                0,
                                                                                                                0,
                                                                                                                (byte)pPlayerCard.m_StatCommon[0],
                                                                                                                (uint)n2,
                                                                                                                (byte)nTutoPlayerID,
                                                                                                                commandArray,
                                                                                                                savedSkillArray,
                                                                                                                0,
                                                                                                                0,
                                                                                                                0,
                                                                                                                0);
                            List<PlayerCard> playerCardList = new List<PlayerCard>();
                            playerCardList.Add(pNewPlayerCard);
                            pGameMgr.m_SceneUI.PlayCardOpenEffect(playerCardList);
                            break;
                        }
                    case 9:
                        {
                            // Step 9 advances only while the all-open button is visible, and the
                            // click then reveals every card. Once the button is hidden, the click
                            // is swallowed.
                            if (pGameMgr.m_SceneUI.m_CardOpenEffect.m_AllOpenBtn.activeSelf == true)
                            {
                                pGameMgr.m_SceneUI.m_CardOpenEffect.OnAllShowCard();
                            }
                            else
                            {
                                nState = true;
                            }

                            break;
                        }
                }

            }
            else if (m_TutoType == eTutoType.ATTACK)
            {
                var pGameMgr = GlobalData.GetGameManager() as HDLSceneManager;
                // The pitcher scene state is read once per click and gates most in-game steps.
                // Throw steps need the steal-base or prediction state, hit steps need the throw
                // state, and any other state swallows the click so a later tap can try again.
                int nSceneState = pGameMgr.m_HDLHitScene.m_SceneState.GetSceneState();
                int i = m_SenarioIdx;
                switch (i)
                {
                    case 11:
                        {
                            // Steps 11, 21, 28 and 39 start the pitch motion.
                            if (nSceneState == (int)PITCHER_SCENESTATE.ePS_STEAL_BASE || nSceneState == (int)PITCHER_SCENESTATE.ePS_PREDICTION)
                            {
                                pGameMgr.m_HDLHitScene.SetThrowMotion();
                            }
                            else
                            {
                                nState = true;
                            }
                            break;
                        }
                    case 12:
                        {
                            // Steps 12, 32 and 40 press the hit button, but only mid-throw.
                            if (nSceneState == (int)PITCHER_SCENESTATE.ePS_THROW)
                            {
                                pGameMgr.m_HDLHitScene.OnHitButton();
                            }
                            else
                            {
                                nState = true;
                            }
                            break;
                        }
                    case 18:
                        {
                            // Step 18 advances only when the tutorial lead-button call returns 2;
                            // any other result keeps the step.
                            if (pGameMgr.m_MainUI.m_PlayUI.Tuto_OnPlayLeadButton() != 2)
                            {
                                nState = true;
                            }
                            break;
                        }
                    // Steps 20, 25 and 36 act without a state check and always advance.
                    case 20: pGameMgr.m_MainUI.m_PlayUI.m_BaseButtonUI.OnClick2BaseButton(null); break;
                    case 21:
                        {
                            if (nSceneState == (int)PITCHER_SCENESTATE.ePS_STEAL_BASE || nSceneState == (int)PITCHER_SCENESTATE.ePS_PREDICTION)
                            {
                                pGameMgr.m_HDLHitScene.SetThrowMotion();
                            }
                            else
                            {
                                nState = true;
                            }
                            break;
                        }
                    case 25: pGameMgr.m_MainUI.m_PlayUI.OnPlayAutoContactButton(); break;
                    case 28:
                        {
                            if (nSceneState == (int)PITCHER_SCENESTATE.ePS_STEAL_BASE || nSceneState == (int)PITCHER_SCENESTATE.ePS_PREDICTION)
                            {
                                pGameMgr.m_HDLHitScene.SetThrowMotion();
                            }
                            else
                            {
                                nState = true;
                            }
                            break;
                        }
                    // Step 31 never advances from a touch; at this step AttakTypeBatContact
                    // reports contact from the bat's overlap with the strike picker.
                    case 31: nState = true; break;
                    case 32:
                        {
                            if (nSceneState == (int)PITCHER_SCENESTATE.ePS_THROW)
                            {
                                pGameMgr.m_HDLHitScene.OnHitButton();
                                // Time.timeScale is set to the value last stored with SetTime, and
                                // reading it also lowers m_TimeFlag.
                                Time.timeScale = Singlton<TutoManager>.I.GetTime();
                            }
                            else
                            {
                                nState = true;
                            }
                            break;
                        }
                    case 36: pGameMgr.m_MainUI.m_PlayUI.m_BaseButtonUI.OnClickAllRunnerButton(null); Time.timeScale = Singlton<TutoManager>.I.GetTime(); break;
                    case 39:
                        {
                            if (nSceneState == (int)PITCHER_SCENESTATE.ePS_STEAL_BASE || nSceneState == (int)PITCHER_SCENESTATE.ePS_PREDICTION)
                            {
                                pGameMgr.m_HDLHitScene.SetThrowMotion();
                            }
                            else
                            {
                                nState = true;
                            }
                            break;
                        }
                    case 40:
                        {
                            if (nSceneState == (int)PITCHER_SCENESTATE.ePS_THROW)
                            {
                                pGameMgr.m_HDLHitScene.OnHitButton();
                            }
                            else
                            {
                                nState = true;
                            }
                            break;
                        }
                }
            }
            else if (m_TutoType == eTutoType.DEFENCE)
            {
                var pGameMgr = GlobalData.GetGameManager() as HDLSceneManager;
                int nSceneState = pGameMgr.m_HDLHitScene.m_SceneState.GetSceneState();
                int i = m_SenarioIdx;
                switch (i)
                {
                    case 13:
                        {
                            // When step 13 is reached through AttackBall, that call stored the
                            // state timer while leaving step 12. The stored value is written back
                            // to the timer before the throw motion starts.
                            if (nSceneState == (int)PITCHER_SCENESTATE.ePS_THROWTIMING)
                            {
                                pGameMgr.m_HDLHitScene.m_SceneState.m_StateTimer.Time = GetTime();
                                pGameMgr.m_HDLHitScene.SetActiveThrowMotion();
                            }
                            else
                            {
                                nState = true;
                            }
                            break;
                        }
                    // Steps 20 and 30 press the first-base button without a state check; step 30
                    // also restores Time.timeScale from the stored time.
                    case 20: pGameMgr.m_HDLHitScene.OnBaseButton(AIBASE_PLAYER_ROLE.eABPR_1STBASE); break;
                    // Steps 25, 39, 43 and 46 start the throw only in the throw-timing state.
                    case 25:
                        if (nSceneState == (int)PITCHER_SCENESTATE.ePS_THROWTIMING)
                        {
                            pGameMgr.m_HDLHitScene.SetActiveThrowMotion();
                        }
                        else
                        {
                            nState = true;
                        }
                        break;
                    case 30: pGameMgr.m_HDLHitScene.OnBaseButton(AIBASE_PLAYER_ROLE.eABPR_1STBASE); Time.timeScale = Singlton<TutoManager>.I.GetTime(); break;
                    case 38:
                        {
                            // Step 38 turns on the perfect toggle before calling its handler, so
                            // the handler runs with the toggle already set.
                            pGameMgr.m_MainUI.m_PlayUI.m_PitcherUI.m_PerfectButton.GetComponent<UIToggle>().value = true;
                            pGameMgr.m_MainUI.m_PlayUI.m_PitcherUI.OnPerfectButton();
                            break;
                        }
                    case 39:
                        {
                            if (nSceneState == (int)PITCHER_SCENESTATE.ePS_THROWTIMING)
                            {
                                pGameMgr.m_HDLHitScene.SetActiveThrowMotion();
                            }
                            else
                            {
                                nState = true;
                            }
                            break;
                        }
                    case 43:
                        if (nSceneState == (int)PITCHER_SCENESTATE.ePS_THROWTIMING)
                        {
                            pGameMgr.m_HDLHitScene.SetActiveThrowMotion();
                        }
                        else
                        {
                            nState = true;
                        }
                        break;
                    case 46:
                        if (nSceneState == (int)PITCHER_SCENESTATE.ePS_THROWTIMING)
                        {
                            pGameMgr.m_HDLHitScene.SetActiveThrowMotion();
                        }
                        else
                        {
                            nState = true;
                        }
                        break;
                }
            }

            // Shared tail for every Touch branch: a click sound and an advance, unless a branch
            // swallowed the click.
            if (nState == false)
            {
                CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
                NextScenario();
            }
        }
    }

    public bool OnClick_Reward()//TutoReward
    {
        // Sends the player on after the tutorial and always returns true. It does not clear
        // m_TutoEnd or m_Active; TutorialEnd does that.
        if (GetTutoIn() == false)
        {
            GlobalData.GetLevelManager().PushScene(GameScene.OptionScene, false);
        }
        else
        {
            GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene, false);
        }

        return true;
    }

    public void InitEntry()
    {
        int nIndex = 0;
        // Team set 0 gives the tutorial team: its ID becomes m_TeamID and the team table supplies
        // the name.
        var pTeamSet = BTutorialTBL.GetBTutorialTeamSet(0);
        var pTeam = BTeamTBL.GetTeam(pTeamSet.m_ID);
        BPlayerCard pPlayerCard = null;

        // A new card manager replaces the old one, so card changes made through the previous
        // manager are no longer visible through m_MyTeamPlayerCardManager.
        m_MyTeamPlayerCardManager = null;
        m_MyTeamPlayerCardManager = new MyTeamPlayerCardManager();

        m_TeamID = (byte)pTeamSet.m_ID;
        m_TeamName = pTeam.m_Name;

        m_TeamDeck = 0;

        m_MyTeamPlayerCardManager.Clear();
        m_MyTeamPlayerCardManager.InitPlayerCard();

		// Working values reused for every CreateCard call. upgradeState, maxExp, playerUID and
		// ndhDefenseStyle are never changed and stay 0 for all 35 cards.
		byte cardType = 0;
		int nSortPos = 0;
		int nTBLID = 0;
		byte defensePosition = 0;
		byte battingOrder = 0;
		byte leagueStamina = 4;
		int commonStrength = 0;
		float maxExp = 0f;
		byte upgradeState = 0;
		byte isFavorite = 0;
		int playerUID = 0;
		int[] commandArray = new int[10];
		int[] savedSkillArray = new int[3];
		int rankupAttemptsCount = 0;
		byte ndhDefenseStyle = 0;

		// First 25 cards, at sort positions 1 to 25: indices 0 to 13 are card type 0 and indices
		// 14 to 24 are card type 1.
		for (int i = 0; i < 25; ++i)
        {
            nSortPos = i + 1;
            if (i < 14)
            {
				cardType = 0;

				// Table IDs come from tutorial team sets 10 to 18 for i 0 to 8 and from sets 24 to
				// 28 for i 9 to 13. Each set's m_Value becomes the card's rank-up attempt count.
				if (i < 9)
				{
					nIndex = i;
					pTeamSet = BTutorialTBL.GetBTutorialTeamSet(10 + nIndex);
				}
				else
				{
					nIndex = i - 9;
					pTeamSet = BTutorialTBL.GetBTutorialTeamSet(24 + nIndex);
				}

                nTBLID = (int)pTeamSet.m_ID;
                rankupAttemptsCount = pTeamSet.m_Value;
                
				battingOrder = (byte)i;
				// Batting order is i, and defence positions skip the value 8 in this group: i 0 to
				// 7 keep i, while i 8 to 13 get 9 to 14.
				if (i < 8)
				{
					defensePosition = (byte)i;
				}
				else
				{
					defensePosition = (byte)(i + 1);
				}

                // isFavorite takes the ID of team sets 1 to 9 for the first nine cards and 100 for
                // the rest; the same value is passed twice to CreateCard.
                if (i < 9)
                {
                    nIndex = i;
					pTeamSet = BTutorialTBL.GetBTutorialTeamSet(1 + nIndex);
                    isFavorite = (byte)pTeamSet.m_ID;
                }
                else
                    isFavorite = 100;
            }//if
            else
            {
				cardType = 1;

				// Type 1 cards read team sets 19 to 23 for i 14 to 18 and sets 29 to 34 for i 19
				// to 24. Batting order restarts at 0, only i 14 gets defence position 8, and
				// isFavorite is 1 for the first five and 101 for the rest.
				if (i < 19)
				{
					nIndex = i - 14;
					pTeamSet = BTutorialTBL.GetBTutorialTeamSet(19 + nIndex);
				}
				else
				{
					nIndex = i - 19;
					pTeamSet = BTutorialTBL.GetBTutorialTeamSet(29 + nIndex);
				}

                nTBLID = (int)pTeamSet.m_ID;
                rankupAttemptsCount = pTeamSet.m_Value;

				battingOrder = (byte)(i - 14);
				if (i == 14)
				{
					defensePosition = 8;
				}
				else
				{
					defensePosition = 0;
				}

                if (i < 19)
                    isFavorite = 1;
                else
                    isFavorite = 101;
            }//else

			leagueStamina = 4;
            // Strength comes from the first common stat of the card's table row and is narrowed to
            // a byte when passed to CreateCard.
            pPlayerCard = BPlayerCardTBL.GetCard((uint)nTBLID);
            commonStrength = (int)pPlayerCard.m_StatCommon[0];
			for (int k = 0; k < commandArray.Length; ++k)
			{
				commandArray[k] = 0;
			}

            // Spreads the rank-up attempts over the ten command slots round-robin, one per slot
            // per round, over count / 10 + 1 rounds. Example: 23 attempts give 3 rounds; the first
            // two give every slot one (3 left), and the third gives slots 0 to 2 one more, ending
            // as 3,3,3,2,2,2,2,2,2,2. With 20, the third round finds nothing left and every slot
            // holds 2; with 0, all slots stay 0.
            int jrow = (rankupAttemptsCount / 10) + 1;
            for (int j = 0; j < jrow; ++j)
            {
                for (int k = 0; k < commandArray.Length; ++k)
                {
                    if (rankupAttemptsCount > 0)
                    {
                        ++commandArray[k];
                        --rankupAttemptsCount;
                    }
                }//for k
            }//for j

			// The skill array is cleared again before each card.
			Array.Clear(savedSkillArray, 0, 3);
			m_MyTeamPlayerCardManager.CreateCard(cardType, nSortPos, nTBLID, battingOrder, isFavorite, leagueStamina, upgradeState, maxExp, (byte)commonStrength, (uint)nTBLID, m_TeamID, commandArray, savedSkillArray, defensePosition, playerUID, isFavorite, ndhDefenseStyle);
		}//for i

        // Ten more cards, at sort positions 26 to 35, from team sets 59 to 68. A card whose main
        // position is pitcher gets type 3 and any other gets type 2; batting order, defence
        // position and isFavorite are all 0.
        for (int i = 0; i < 10; ++i)
        {
            nSortPos = 25 + i + 1;
            nIndex = i;

			pTeamSet = BTutorialTBL.GetBTutorialTeamSet(59 + nIndex);
            nTBLID = (int)pTeamSet.m_ID;
            BPlayerCardBaseInfo pBPlayerCardBaseInfo = new BPlayerCardBaseInfo();
            pBPlayerCardBaseInfo.initialize((uint)nTBLID);
            if (pBPlayerCardBaseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
            {
				cardType = 3;
            }
            else
            {
				cardType = 2;
            }
            
            // Here m_Value is cast to byte first, so only its low eight bits are spread: a value
            // of 300 would give 44.
            rankupAttemptsCount = (byte)pTeamSet.m_Value;

			battingOrder = 0;
			defensePosition = 0;
			isFavorite = 0;
			leagueStamina = 4;

            pPlayerCard = BPlayerCardTBL.GetCard((uint)nTBLID);
            commonStrength = (int)pPlayerCard.m_StatCommon[0];
			for (int k = 0; k < commandArray.Length; ++k)
			{
				commandArray[k] = 0;
			}

            int jrow = (rankupAttemptsCount / 10) + 1;
            for (int j = 0; j < jrow; ++j)
            {
                for (int k = 0; k < commandArray.Length; ++k)
                {
                    if (rankupAttemptsCount > 0)
                    {
                        ++commandArray[k];
                        --rankupAttemptsCount;
                    }
                }//for k
            }//for j

			Array.Clear(savedSkillArray, 0, 3);
			m_MyTeamPlayerCardManager.CreateCard(cardType, nSortPos, nTBLID, battingOrder, isFavorite, leagueStamina, upgradeState, maxExp, (byte)commonStrength, (uint)nTBLID, m_TeamID, commandArray, savedSkillArray, defensePosition, playerUID, isFavorite, ndhDefenseStyle);
		}//for i

		// EndLoaded is called once, after all 35 cards exist.
		m_MyTeamPlayerCardManager.EndLoaded();
    }

    /// <summary>
    /// Returns a contact code for the tutorial, and 0 whenever m_Active is false.
    /// </summary>
    public int AttakTypeBatContact()
    {
        int nType = 0;

        if (GetActive() == true)
        {
            if (GetTutoType() == eTutoType.ATTACK)
            {
                // In ATTACK, step 31 returns 2 only when the strike picker's position, converted
                // from UI to world space, lies inside the bat's 2D collider, and 0 otherwise. Step
                // 40 returns 0, and every other step returns 1.
                if (GetSenarioIdx() == 31)
                {
                    var pGameMgr = GlobalData.GetGameManager() as HDLSceneManager;
                    Collider2D bat = pGameMgr.m_MainUI.m_PlayUI.m_BatterUI.Bat.GetComponent<Collider2D>();
                    Vector3 pos = Utility.GetUIToWorldPos(pGameMgr.m_HDLHitScene.m_SceneUI.m_StrikPicker.transform.position);
                    Vector2 calc = new Vector2(pos.x, pos.y);

                    if (bat.OverlapPoint(calc) == true)
                    {
                        nType = 2;
                    }
                }
                else if (GetSenarioIdx() == 40)
                {
                    nType = 0;
                }
                else
                {
                    nType = 1;
                }
            }
            else//eTutoType.DEFENCE
            {

                // Every tutorial type other than ATTACK lands here, not only DEFENCE. Steps 10,
                // 19, 24, 36, 42 and 45 return 0, and every other step returns 1.
                if (GetSenarioIdx() == 10 ||
                        GetSenarioIdx() == 19 ||
                        GetSenarioIdx() == 24 ||
                        GetSenarioIdx() == 36 ||
                        GetSenarioIdx() == 42 ||
                        GetSenarioIdx() == 45)
                {
                    nType = 0;
                }
                else
                {
                    nType = 1;
                }
            }
        }

        return nType;
    }

    /// <summary>
    /// Returns true when the DEFENCE tutorial takes over the pitch. Only steps 12 and 13 of that
    /// tutorial, with m_Active set, can give true.
    /// </summary>
    public bool AttackBall(BPLAYER_PITCH_RELEASE nPitchRelease)
    {
        bool isTuto = false;

        // 공격 부분에 튜토리얼을 하지 않았다면 패스
        if (GetActive() == true)
        {
            if (GetTutoType() == eTutoType.DEFENCE)
            {
                if ((GetSenarioIdx() == 12) ||
                    (GetSenarioIdx() == 13))
                {
                    var pGameMgr = GlobalData.GetGameManager() as HDLSceneManager;

                    // 미스 던졌을 때
                    if (GetSenarioIdx() == 12)
                    {
                        // At step 12 the player has to alternate releases. Each release equal to
                        // the expected one counts once and flips the expectation (BAD becomes
                        // PERFECT, anything else becomes BAD); a mismatch changes nothing. Example
                        // starting with BAD expected: BAD gives count 1 and expects PERFECT, BAD
                        // again changes nothing, PERFECT gives count 2 and expects BAD, and BAD
                        // gives count 3.
                        if (GetPitch() == nPitchRelease)
                        {
							if (BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD == GetPitch())
                            {
                                SetPitch(BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT);
                            }
                            else
                            {
                                SetPitch(BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD);
                            }

                            m_PitchCount++;
                        }

                        // On the third match, the call saves the state timer value with SetTime,
                        // moves the scenario to step 13 and returns true. Before that, step 12
                        // returns false.
                        if (m_PitchCount >= 3)
                        {
                            // Uses the HDLSceneManager taken above for steps 12 and 13.
                            SetTime(pGameMgr.m_HDLHitScene.m_SceneState.m_StateTimer.Time);

                            NextScenario();
                            isTuto = true;
                        }
                    }
                    else
                    {
                        // At step 13 every pitch returns true.
                        isTuto = true;
                    }
                }
            }
        }

        return isTuto;
    }


    /// <summary>
    /// Reloads the tutorial record and returns true when its stored day differs from today's day of
    /// the month. Only the day number is compared, so a stored 5 matches the 5th of any month.
    /// </summary>
    public bool TutorialPopUpCheck()
    {
        bool isCheck = false;
        int NowDay = 0;
        int TutorialDay = 0;

        GlobalData.GetLevelManager().m_GameDataStorage.m_TutorialDB.ReadData();
        
        TutorialDay = GlobalData.GetLevelManager().m_GameDataStorage.m_TutorialDay;
        NowDay = System.DateTime.Now.Day;

        if (TutorialDay != NowDay)
        {
            isCheck = true;
        }
        
        return isCheck;
    }

    public void ActiveInGamePause(bool nVal)
	{
		// The call does nothing when the root has no pause object.
		if (m_Root.m_InGamePause == null) return;
		m_Root.m_InGamePause.SetActive(nVal);
	}
	

    /// <summary>
    /// Closes a finished tutorial by clearing the end and active flags. It then sets the league
    /// game data's m_Read to false before calling ReadData on it.
    /// </summary>
    public void TutorialEnd()
    {
        SetTutoEnd(false);
        SetActive(false);
		GlobalData.GetLevelManager().m_GameDataStorage.m_OnLeagueGameDataDB.m_Read = false;
		GlobalData.GetLevelManager().m_GameDataStorage.m_OnLeagueGameDataDB.ReadData();
    }
}
