/*
 * Drives the derby bracket popup. It shows ten member slots (AL in 0–4, NL in 5–9) with photo and
 * name, and two tree views whose four labels per league name the players in later rounds. It also
 * has a champion slot holding a freshly built player card, plus rematch and OK buttons.
 * SetUpPlayerCard fills the slots, then ClearOutPlayer or SetUpOutPlayer recolour them per round,
 * greying eliminated players. Both re-apply the orange-red highlight to the player's own
 * participant last, so it wins over grey or white. SetActiveTree swaps between the trees and the
 * StartBG backdrop, and SetUpTreeName fills the tree labels from the round records.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class HomeRunDerby_MatchTreePopup : Mono_UI
{
    public GameObject ALTree;
    public UILabel ALTreeName1;
    public UILabel ALTreeName2;
    public UILabel ALTreeName3;
    public UILabel ALTreeName4;

    public GameObject NLTree;
    public UILabel NLTreeName1;
    public UILabel NLTreeName2;
    public UILabel NLTreeName3;
    public UILabel NLTreeName4;

    public GameObject ChampionPos;
    /// <summary>
    /// Current champion card; SetUpChampionCard destroys it and replaces it with a new instance.
    /// </summary>
    public GameObject m_Card;

    public UIButton ReMatchBtn;
    public UIButton OkhBtn;

    public GameObject StartBG;
    public GameObject[] Member = new GameObject[10];

    

    void Awake()
    {
    }

    public override void Init()
    {
    }

    public void SetActive(bool bActive)
    {
        this.gameObject.SetActive(bActive);
        // StartBG is hidden whether the popup is being shown or hidden; only SetActiveTree(false)
        // turns it on.
        StartBG.SetActive(false);
    }

    public void SetUpPlayerCard()
    {
        System.Collections.Generic.List<PlayerCard> ALList = Singlton<LeagueManager>.I.m_HomeRunDerbyManager.GetALParticipant();
        System.Collections.Generic.List<PlayerCard> NLList = Singlton<LeagueManager>.I.m_HomeRunDerbyManager.GetNLParticipant();

        // Reads indexes 0–4 of both participant lists without a check, so each list needs at least
        // five entries.
        for (int i = 0; i < 5; ++i)
        {
            BPlayerCardBaseInfo PlayerCard = new BPlayerCardBaseInfo();
            PlayerCard.initialize(ALList[i].GetCardID());
            string FileName = PlayerCard.GetPhotoFileName();
            Texture2D photoTex2D = Singlton<AssetBundleManager>.I.LoadData_Object(FileName) as Texture2D;
            if (photoTex2D != null)
                Member[i].transform.FindChild("Photo").GetComponent<UITexture>().mainTexture = photoTex2D;

            Member[i].transform.FindChild("Label").GetComponent<UILabel>().text = Utility.GetLinePeedText(string.Format("{0}^&{1}", PlayerCard.GetFirstName(), PlayerCard.GetLastName()));


            // The same info object is re-initialised with the NL card's ID, so everything read
            // after this line describes the NL player.
            PlayerCard.initialize(NLList[i].GetCardID());
            FileName = PlayerCard.GetPhotoFileName();
            photoTex2D = Singlton<AssetBundleManager>.I.LoadData_Object(FileName) as Texture2D;
            if (photoTex2D != null)
                Member[(i + 5)].transform.FindChild("Photo").GetComponent<UITexture>().mainTexture = photoTex2D;

            Member[(i + 5)].transform.FindChild("Label").GetComponent<UILabel>().text = Utility.GetLinePeedText(string.Format("{0}^&{1}", PlayerCard.GetFirstName(), PlayerCard.GetLastName()));
        }
        
    }

    public void SetActiveTree(bool bActive)
    {
        ALTree.SetActive(bActive);
        NLTree.SetActive(bActive);

        // The trees and StartBG are always opposite: showing the trees hides the backdrop, and
        // hiding them shows it.
        StartBG.SetActive(!bActive);
    }

    public void SetActiveChampion(bool bActive)
    {
        ChampionPos.SetActive(bActive);
    }

	public void SetUpChampionCard(PlayerCard Champion)
	{
		// The old card is destroyed before a new one is built, so repeated calls do not pile up
		// champion cards under ChampionPos.
		UnityEngine.Object.Destroy(m_Card);
		m_Card = GameObject.Instantiate(Resources.Load("UI/MLB/TeamManagement/PlayerCard_s")) as GameObject;
		m_Card.GetComponent<PlayerCardDisPlay_s>().Initialize();
		m_Card.transform.parent = ChampionPos.transform;
		m_Card.transform.localPosition = Vector3.zero;
		m_Card.transform.localScale = Vector3.one;
		m_Card.SetActive(true);
		m_Card.GetComponent<PlayerCardDisPlay_s>().DisplayPlayerCard(Champion, false, true, true);
	}

    /// <summary>
    /// bFinal matters only when the button is disabled. When the button is enabled, or disabled
    /// with bFinal set, the OK label gets string 220535. When disabled without bFinal, it gets
    /// 220602. The rematch label turns white or grey to match the enabled state.
    /// </summary>
    public void SetEnableRematchBtn(bool bEnable, bool bFinal = false)
    {
        ReMatchBtn.isEnabled = bEnable;

        if (bEnable)
        {
            ReMatchBtn.transform.FindChild("Label").GetComponent<UILabel>().color = Color.white;
            OkhBtn.transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220535u);
        }
        else
        {
            ReMatchBtn.transform.FindChild("Label").GetComponent<UILabel>().color = Color.gray;
            if (bFinal)
                OkhBtn.transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220535u);
            else
                OkhBtn.transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220602u);
        }
    }

    public void ClearOutPlayer()
    {
        // Resets all ten slots to white before the own-participant highlight is applied, so no
        // grey from an earlier round remains.
        for( int i = 0; i < 5; ++i )
        {
            Member[i].transform.FindChild("Photo").GetComponent<UITexture>().color = Color.white;
            Member[i].transform.FindChild("Label").GetComponent<UILabel>().color = Color.white;
            

            Member[i+5].transform.FindChild("Photo").GetComponent<UITexture>().color = Color.white;
            Member[i+5].transform.FindChild("Label").GetComponent<UILabel>().color = Color.white;
        }

        // m_MyParticipantIndex is used directly as a slot index, offset by 5 for NL. With any
        // other league value, no slot is highlighted.
        if (Singlton<LeagueManager>.I.m_HomeRunDerbyManager.m_MyLeague == TEAM_LEAGUE.AL)
            Member[Singlton<LeagueManager>.I.m_HomeRunDerbyManager.m_MyParticipantIndex].transform.FindChild("Label").GetComponent<UILabel>().color = new Color(255f / 255f, 70f / 255f, 0f);
        else if (Singlton<LeagueManager>.I.m_HomeRunDerbyManager.m_MyLeague == TEAM_LEAGUE.NL)
            Member[Singlton<LeagueManager>.I.m_HomeRunDerbyManager.m_MyParticipantIndex + 5].transform.FindChild("Label").GetComponent<UILabel>().color = new Color(255f / 255f, 70f / 255f, 0f);
    }

    public void SetUpOutPlayer(int CurRound, System.Collections.Generic.Dictionary<int, HomeRunDerbyRecord> AL2Rnd, System.Collections.Generic.Dictionary<int, HomeRunDerbyRecord> AL3Rnd,
                                              System.Collections.Generic.Dictionary<int, HomeRunDerbyRecord> NL2Rnd, System.Collections.Generic.Dictionary<int, HomeRunDerbyRecord> NL3Rnd,
                                              int ALFinalRound, int NLFinalRound)
    {
        for (int i = 0; i < 5; ++i)
        {
            
            // Round 2 greys a participant found in neither the round-2 nor the round-3 records.
            // Round 3 greys anyone missing from round 3, and round 4 greys all but the final-round
            // index. Round 1 and any other value change no tint in this loop, so ClearOutPlayer is
            // the call that resets the tints.
            if (CurRound == 2)
            {

                if (!AL2Rnd.ContainsKey(i) && !AL3Rnd.ContainsKey(i))
                {
                    Member[i].transform.FindChild("Photo").GetComponent<UITexture>().color = Color.gray;
                    Member[i].transform.FindChild("Label").GetComponent<UILabel>().color = Color.gray;
                }
                else
                {
                    Member[i].transform.FindChild("Photo").GetComponent<UITexture>().color = Color.white;
                    Member[i].transform.FindChild("Label").GetComponent<UILabel>().color = Color.white;
                }

                if (!NL2Rnd.ContainsKey(i) && !NL3Rnd.ContainsKey(i))
                {
                    Member[i+5].transform.FindChild("Photo").GetComponent<UITexture>().color = Color.gray;
                    Member[i+5].transform.FindChild("Label").GetComponent<UILabel>().color = Color.gray;
                }
                else
                {
                    Member[i+5].transform.FindChild("Photo").GetComponent<UITexture>().color = Color.white;
                    Member[i+5].transform.FindChild("Label").GetComponent<UILabel>().color = Color.white;
                }

            }
            else if (CurRound == 3)
            {
                if (!AL3Rnd.ContainsKey(i))
                {
                    Member[i].transform.FindChild("Photo").GetComponent<UITexture>().color = Color.gray;
                    Member[i].transform.FindChild("Label").GetComponent<UILabel>().color = Color.gray;
                }
                else
                {
                    Member[i].transform.FindChild("Photo").GetComponent<UITexture>().color = Color.white;
                    Member[i].transform.FindChild("Label").GetComponent<UILabel>().color = Color.white;
                }

                if (!NL3Rnd.ContainsKey(i))
                {
                    Member[i + 5].transform.FindChild("Photo").GetComponent<UITexture>().color = Color.gray;
                    Member[i + 5].transform.FindChild("Label").GetComponent<UILabel>().color = Color.gray;
                }
                else
                {
                    Member[i + 5].transform.FindChild("Photo").GetComponent<UITexture>().color = Color.white;
                    Member[i + 5].transform.FindChild("Label").GetComponent<UILabel>().color = Color.white;
                }

            }
            else if (CurRound == 4)
            {
                if (ALFinalRound != i)
                {
                    Member[i].transform.FindChild("Photo").GetComponent<UITexture>().color = Color.gray;
                    Member[i].transform.FindChild("Label").GetComponent<UILabel>().color = Color.gray;
                }
                else
                {
                    Member[i].transform.FindChild("Photo").GetComponent<UITexture>().color = Color.white;
                    Member[i].transform.FindChild("Label").GetComponent<UILabel>().color = Color.white;
                }

                if (NLFinalRound != i)
                {
                    Member[i+5].transform.FindChild("Photo").GetComponent<UITexture>().color = Color.gray;
                    Member[i+5].transform.FindChild("Label").GetComponent<UILabel>().color = Color.gray;
                }
                else
                {
                    Member[i+5].transform.FindChild("Photo").GetComponent<UITexture>().color = Color.white;
                    Member[i+5].transform.FindChild("Label").GetComponent<UILabel>().color = Color.white;
                }
            }
        }

		// Applied after the loop, so the own-participant highlight overrides the grey or white
		// just set on that name label. The photo tint keeps the round's colour.
		if (Singlton<LeagueManager>.I.m_HomeRunDerbyManager.m_MyLeague == TEAM_LEAGUE.AL)
			Member[Singlton<LeagueManager>.I.m_HomeRunDerbyManager.m_MyParticipantIndex].transform.FindChild("Label").GetComponent<UILabel>().color = new Color(255f / 255f, 70f / 255f, 0f);
		else if (Singlton<LeagueManager>.I.m_HomeRunDerbyManager.m_MyLeague == TEAM_LEAGUE.NL)
			Member[Singlton<LeagueManager>.I.m_HomeRunDerbyManager.m_MyParticipantIndex + 5].transform.FindChild("Label").GetComponent<UILabel>().color = new Color(255f / 255f, 70f / 255f, 0f);
    }

    /// <summary>
    /// Keys of each dictionary index the participant list. Only the first two keys in each
    /// dictionary's enumeration order are named: round-2 keys fill labels 1–2 and round-3 keys fill
    /// labels 3–4. Extra keys are ignored, and a missing key leaves its label empty.
    /// </summary>
    public void SetUpTreeName(System.Collections.Generic.Dictionary<int, HomeRunDerbyRecord> AL2Rnd, System.Collections.Generic.Dictionary<int, HomeRunDerbyRecord> AL3Rnd,
                                              System.Collections.Generic.Dictionary<int, HomeRunDerbyRecord> NL2Rnd, System.Collections.Generic.Dictionary<int, HomeRunDerbyRecord> NL3Rnd)
    {
        string ALName1 = string.Empty;
        string ALName2 = string.Empty;
        string ALName3 = string.Empty;
        string ALName4 = string.Empty;

        System.Collections.Generic.List<PlayerCard> ALList = Singlton<LeagueManager>.I.m_HomeRunDerbyManager.GetALParticipant();
        System.Collections.Generic.List<PlayerCard> NLList = Singlton<LeagueManager>.I.m_HomeRunDerbyManager.GetNLParticipant();

        int Index = 0;
        // Example: AL2Rnd keys enumerated as 1 then 3 give ALTreeName1 the last name of AL
        // participant 1 and ALTreeName2 that of participant 3.
        foreach (int i in AL2Rnd.Keys)
        {
            BPlayerCardBaseInfo PlayerCard = new BPlayerCardBaseInfo();
            PlayerCard.initialize(ALList[i].GetCardID());

            if (Index == 0)
                ALName1 = PlayerCard.GetLastName();

            if( Index == 1 )
                ALName2 = PlayerCard.GetLastName();

            ++Index;
        }

        // Index is reset so that the first round-3 key again lands on the first label of its pair.
        Index = 0;
        foreach (int i in AL3Rnd.Keys)
        {
            BPlayerCardBaseInfo PlayerCard = new BPlayerCardBaseInfo();
            PlayerCard.initialize(ALList[i].GetCardID());

            if (Index == 0)
                ALName3 = PlayerCard.GetLastName();

            if (Index == 1)
                ALName4 = PlayerCard.GetLastName();

            ++Index;
        }


        ALTreeName1.text = ALName1;
        ALTreeName2.text = ALName2;
        ALTreeName3.text = ALName3;
        ALTreeName4.text = ALName4;


        // The AL name variables are reused for NL here; they are cleared first, so with fewer
        // than two NL keys the missing NL labels stay empty.
        ALName1 = string.Empty;
        ALName2 = string.Empty;
        ALName3 = string.Empty;
        ALName4 = string.Empty;
        Index = 0;
        foreach (int i in NL2Rnd.Keys)
        {
            BPlayerCardBaseInfo PlayerCard = new BPlayerCardBaseInfo();
            PlayerCard.initialize(NLList[i].GetCardID());

            if (Index == 0)
                ALName1 = PlayerCard.GetLastName();

            if (Index == 1)
                ALName2 = PlayerCard.GetLastName();

            ++Index;
        }

        Index = 0;
        foreach (int i in NL3Rnd.Keys)
        {
            BPlayerCardBaseInfo PlayerCard = new BPlayerCardBaseInfo();
            PlayerCard.initialize(NLList[i].GetCardID());

            if (Index == 0)
                ALName3 = PlayerCard.GetLastName();

            if (Index == 1)
                ALName4 = PlayerCard.GetLastName();

            ++Index;
        }


        // The reused variables now hold NL last names, read from NLList.
        NLTreeName1.text = ALName1;
        NLTreeName2.text = ALName2;
        NLTreeName3.text = ALName3;
        NLTreeName4.text = ALName4;
    }
}
