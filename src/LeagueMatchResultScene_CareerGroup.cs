/*
 * Lists the career milestones reached in the simulated match by the player's side, as rows in a
 * scrolling grid. SetData clears the grid and takes the home or away simulation team depending on
 * whether the player is at home. Depending on the batter toggle, it scans either batter lineup and
 * bench or starting and relief pitchers against the manager's completed-career list, matching on
 * the player card's unique ID. Each match goes through AddList, which instantiates a row prefab
 * under the grid and fills it. Reposition then lays out the grid and resets the scroll view.
 */
using UnityEngine;
using System.Collections.Generic;

public class LeagueMatchResultScene_CareerGroup : MonoBehaviour
{
	public UIGrid m_Grid;
    public UIScrollView m_Panel;
    public UIToggle battertoggle;

    public void OnEnter()
    {
        gameObject.SetActive(true);
        SetData();
    }

    public void Reposition()
    {
        m_Grid.Reposition();
        m_Panel.ResetPosition();
    }

    public void OnExit()
    {
        gameObject.SetActive(false);
    }

    public void SetData()
    {
        // Destroy only takes effect at the end of the frame, so DetachChildren is also needed. It
        // empties the grid at once, making childCount 0 before new rows are added, which the Rank
        // numbering and the layout rely on.
        for (int i = 0; i < m_Grid.transform.childCount; ++i)
        {
            GameObject.Destroy(m_Grid.transform.GetChild(i).gameObject);
        }
        m_Grid.transform.DetachChildren();

        AISimulationTeam team = null;

        AISimulationManager manager = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;

        if (GlobalData.IsMyHomeGround())
            team = manager.m_Team[(int)TEAM.HOME];
        else
            team = manager.m_Team[(int)TEAM.AWAY];

        // True shows batter milestones and false shows pitcher milestones. Both toggle handlers
        // call this same method, so only this value decides the list.
        if (battertoggle.value)
        {
            // 타자 기록
            for(int i = 0 ; i < team.m_BatterLineup.Length; ++i)
            {
                // Every lineup slot checks the whole completed list, so a player with several
                // milestones gets one row each. All those rows pass the slot index i for striping.
                for (int x = 0; x < GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_CareercompleteList.Count; ++x)
                {
                    // The career types are split by enum order: values below CAREER_GET_P_WIN are
                    // batter milestones and values above CAREER_GET_H_HIT_ALL are pitcher milestones.
                    // Reordering CareerType changes which list each entry appears in.
                    if (GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_CareercompleteList[x].UID == team.m_BatterLineup[i].GetPlayerCardInfo().GetUniqueID() &&
                        GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_CareercompleteList[x].type < CareerType.CAREER_GET_P_WIN)
                    {
                        AddList(team.m_BatterLineup[i].GetPlayerCardInfo(), GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_CareercompleteList[x],i);
                    }                                       
                }
            }

            // 벤치 포함
            for (int i = 0; i < team.m_BatterSub.Length; ++i)
            {
                // Bench slots with card ID 0 are empty and skipped. The lineup loop above has no
                // such check.
                if (team.m_BatterSub[i].GetPlayerCardInfo().GetCardID() == 0)
                    continue;

                for (int x = 0; x < GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_CareercompleteList.Count; ++x)
                {
                    if (GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_CareercompleteList[x].UID == team.m_BatterSub[i].GetPlayerCardInfo().GetUniqueID() &&
                        GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_CareercompleteList[x].type < CareerType.CAREER_GET_P_WIN)
                    {
                        AddList(team.m_BatterSub[i].GetPlayerCardInfo(), GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_CareercompleteList[x],i);
                    }
                }
            }
        }
        else
        {
            // 투수 기록
             for (int i = 0; i < GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_CareercompleteList.Count; ++i)
             {
                 // The starting pitcher is a single slot, so its rows always use index 0 and get
                 // the striped background.
                 if (GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_CareercompleteList[i].UID == team.m_Pitcher.GetPlayerCardInfo().GetUniqueID() &&
                     GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_CareercompleteList[i].type > CareerType.CAREER_GET_H_HIT_ALL)
                 {
                     AddList(team.m_Pitcher.GetPlayerCardInfo(), GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_CareercompleteList[i],0);
                 }
             }

            // Relief pitchers restart index i at 0, so the first reliever's rows share the
            // starting pitcher's stripe.
            for (int i = 0; i < team.m_PitcherSub.Length; ++i )
            {
                for (int x = 0; x < GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_CareercompleteList.Count; ++x)
                {
                    if (GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_CareercompleteList[x].UID == team.m_PitcherSub[i].GetPlayerCardInfo().GetUniqueID() &&
                        GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_CareercompleteList[x].type > CareerType.CAREER_GET_H_HIT_ALL)
                    {
                        AddList(team.m_PitcherSub[i].GetPlayerCardInfo(), GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_CareercompleteList[x],i);
                    }
                }
            }
        }
        // Layout runs once, after every row has been parented to the grid.
        Reposition();
    }

    /// <summary>
    /// OnPitcher and OnBatter behave identically. The list shown depends on battertoggle.value, not
    /// on which handler ran.
    /// </summary>
    public void OnPitcher()
    {
        SetData();
    }

    public void OnBatter()
    {
        SetData();
    }

    /// <summary>
    /// Builds one row per mission entry in datalist, striping by the entry's position in the list
    /// rather than by a player slot.
    /// </summary>
    void AddList(PlayerCard card, List<LeagueMissionData> datalist)
    {
        for (int i = 0; i < datalist.Count; ++i)
        {
            // The prefab is loaded from Resources for each row. Setting the parent keeps world
            // scale, so localScale is reset to one afterwards to keep the prefab's own size under
            // the grid.
            GameObject careerRecordItem = Instantiate(Resources.Load("UI/League/LeagueMatchResult/CareerRecordEx")) as GameObject;
            careerRecordItem.transform.parent = m_Grid.transform;
            careerRecordItem.transform.localScale = Vector3.one;

            BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
            // Base info is built from the card ID only to get the display name.
            baseInfo.initialize(card.GetCardID());

            if (i % 2 == 0)
                careerRecordItem.transform.FindChild("ItemBoard").GetComponent<UISprite>().spriteName = "com_list02";
            
            careerRecordItem.transform.FindChild("Position").GetComponent<UILabel>().text = Utility.GetDefPositionString((BPLAYER_DEF_POSITION)(card.GetCurrGameDefensePosition()));
            careerRecordItem.transform.FindChild("Name").GetComponent<UILabel>().text = baseInfo.GetName();
            // Rank reads childCount after this row was parented, so rows are numbered from 1 in
            // insertion order; the third row added shows 3.
            careerRecordItem.transform.FindChild("Rank").GetComponent<UILabel>().text = m_Grid.transform.childCount.ToString();

            careerRecordItem.transform.FindChild("career").GetComponent<UILabel>().text = LeagueMissionManager.GetCareerString(datalist[i].data.TitleString);
            careerRecordItem.transform.FindChild("result").GetComponent<UILabel>().color = Color.white;
            careerRecordItem.transform.FindChild("result").GetComponent<UILabel>().text = LeagueMissionManager.GetResultString(datalist[i].state);
        }
    }

    /// <summary>
    /// Adds a row for one completed career entry. nIndex only decides the background, with even
    /// values getting com_list02.
    /// </summary>
    void AddList(PlayerCard card, CAREERINFO careernInfo, int nIndex)
    {
        BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
        baseInfo.initialize(card.GetCardID());


        CareerMissionData data = CareerMissionTBL.GetData(careernInfo.type, careernInfo.count);
        // CAREER_GET_P_NOOUTFULLBASE is looked up by type alone, while every other type is looked
        // up by type and reached count.
        if (careernInfo.type == CareerType.CAREER_GET_P_NOOUTFULLBASE)
            data = CareerMissionTBL.GetData(careernInfo.type);

        // No row is created when the table has no entry, so the Rank numbering has no gaps.
        if (data == null)
            return;

        GameObject careerRecordItem = Instantiate(Resources.Load("UI/League/LeagueMatchResult/CareerRecordEx")) as GameObject;
        careerRecordItem.transform.parent = m_Grid.transform;
        careerRecordItem.transform.localScale = Vector3.one;

        if (nIndex % 2 == 0)
            careerRecordItem.transform.FindChild("ItemBoard").GetComponent<UISprite>().spriteName = "com_list02";

        careerRecordItem.transform.FindChild("Position").GetComponent<UILabel>().text = Utility.GetDefPositionString((BPLAYER_DEF_POSITION)(card.GetCurrGameDefensePosition()));
        careerRecordItem.transform.FindChild("Name").GetComponent<UILabel>().text = baseInfo.GetName();
        careerRecordItem.transform.FindChild("Rank").GetComponent<UILabel>().text = m_Grid.transform.childCount.ToString();

        careerRecordItem.transform.FindChild("career").GetComponent<UILabel>().text = LeagueMissionManager.GetCareerString(data.TitleString);
        careerRecordItem.transform.FindChild("result").GetComponent<UILabel>().color = Color.white;
        // NONE and READY share one result string, and every other state gets the other string.
        if ((careernInfo.eState == CareerMissionState.NONE) || (careernInfo.eState == CareerMissionState.READY))
            careerRecordItem.transform.FindChild("result").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7001431);
        else
            careerRecordItem.transform.FindChild("result").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7001430);
    }
}
