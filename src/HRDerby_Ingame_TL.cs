/*
 * Runs the top-left home run derby HUD: batter name, home run count, clock, bonus-time popup, best
 * distance, a scrolling log of hit distances, and a strip of count icons that tracks progress
 * toward reward thresholds. OnEnter builds the icon strip from the manager's total home run count
 * and the reward table. AddRecordLog appends a log entry, then half a second later scrolls the log
 * and checks off the next icon. SetupHomerunCountIcon and ApplyHomerunCountIcon share the start,
 * current and max indices and the icon list, so setup must run before any apply.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HRDerby_Ingame_TL : MonoBehaviour {

    public UILabel Name;
    public UILabel HRCount;
    public UILabel HRCountEff;
    public UILabel TimeMin;
    public UILabel TimeSec;
    public UILabel TimeBonus;

    public UIScrollView RecordList;
    public GameObject RecordGrid;

    public UIScrollView CountIconList;
    public GameObject CountIconListGrid;
    public UILabel CountIconGroup_Label;

    public UILabel BestDist;

    float fTargetTime = 0f;
    int beforeCount = 0;
    /// <summary>
    /// Number of log entries added so far; ScrollRecordLog multiplies it by the 17-unit row height
    /// to get the scroll target.
    /// </summary>
    int nCount = 0;

    public UILabel NowHomerunCount;

    public GameObject ScoreBG;
    public GameObject BestDistEff;

    /// <summary>
    /// Icons in creation order, beginning at HomerunCountIcon_StartIndex, so the icon for count n
    /// sits at list index n minus the start index.
    /// </summary>
    List<GameObject> CountIconObjList = new List<GameObject>();

    int HomerunCountIcon_StartIndex = 0;
    /// <summary>
    /// Highest count whose icon is already checked; ApplyHomerunCountIcon only acts once the
    /// manager's total rises above it.
    /// </summary>
    int HomerunCountIcon_CurIndex = 0;
    /// <summary>
    /// Last entry of the reward table's homeruncount array, used as the final threshold of the
    /// strip.
    /// </summary>
    int HomerunCountIcon_Max = 0;

    bool bHomerunCountDisable = false;

    public void Start(){
        // The bonus label stays hidden until ActiveBonus shows it.
        TimeBonus.gameObject.SetActive(false);

        RecordGrid.GetComponent<UIGrid>().enabled = true;

        BestDistEff.gameObject.SetActive(false);
    }

    public void SetRematch_HomerunCountIcon()
    {
        // Both the rematch and complete variants hide the strip and relabel the group; rematch
        // also hides the running total label, which makes SetHRCount skip updating it.
        bHomerunCountDisable = true;

        CountIconList.gameObject.SetActive(false);
        CountIconGroup_Label.text = BCommonStringTBL.GetStringG(7001551);
        NowHomerunCount.gameObject.SetActive(false);
    }

    public void SetComplete_HomerunCountIcon()
    {
        bHomerunCountDisable = true;

        CountIconList.gameObject.SetActive(false);
        CountIconGroup_Label.text = BCommonStringTBL.GetStringG(7001637);
    }

    /// <summary>
    /// Splits seconds into two-digit minutes and seconds, e.g. 125.7 gives 2.095 and 5.7, shown as
    /// "02" and "05"; negative time is clamped to "00". Passing init hides any bonus popup that is
    /// still up.
    /// </summary>
    public void SetTime( float fTime, bool init=false ){
        if (TimeBonus.gameObject.activeSelf && init)
        {
            TimeBonus.gameObject.SetActive(false);
        }

        float fNewMin = fTime / 60.0f;
        float fNewSec = fTime % 60.0f;

        if (fNewMin < 0.0f)
            fNewMin = 0.0f;

        if (fNewSec < 0.0f)
            fNewSec = 0.0f;

        TimeMin.text = string.Format("{0:00}", (int)(fNewMin));
        TimeSec.text = string.Format("{0:00}", (int)(fNewSec));
    }

    public void SetName(PlayerCard card)
    {
        BPlayerCardBaseInfo bPlayer = new BPlayerCardBaseInfo();
        bPlayer.initialize(card.GetCardID());

        Name.text = bPlayer.GetFirstName().ToUpper() + " " + bPlayer.GetLastName().ToUpper();
    }

    public void SetHRCount(int count)
    {
        HRCount.text = count.ToString();
        HRCountEff.text = count.ToString();

        // This label shows the manager's running total across sessions, not the count passed in.
        if (NowHomerunCount.gameObject.activeSelf)
        {
            NowHomerunCount.text = Singlton<HRDerbyManager>.I.m_UserTotalHomerunCount.ToString();
        }
    }

    public void ActiveHomerunEff()
    {
        ScoreBG.animation.Play();
        // Sample right after Play applies the first animation frame in the same frame.
        ScoreBG.animation.Sample();
    }

    public void SetBestDist( float fDist )
    {
        // Meters are converted to feet and truncated to a whole number.
        BestDist.text = ((int)(fDist * PhysicsUtil.meter2feet)).ToString() + "ft";
    }

    public void ActiveBestDistEff()
    {
        BestDistEff.gameObject.SetActive(true);

        BestDistEff.animation.Play();
        BestDistEff.animation.Sample();
    }

    public void ActiveBonus()
    {
        // The popup shows the add-time value from the derby common table, truncated to an int,
        // with a leading plus sign.
        TimeBonus.GetComponent<UILabel>().text = "+" + ((int)Singlton<HRDerbyManager>.I.HomerunDerbyCommonTBL.GetData(Homerunderby_Common.eHomerunderby_ADD_TIME)).ToString();
        
        TimeBonus.gameObject.SetActive(true);
        TimeBonus.animation.Play();
        TimeBonus.animation.Sample();
    }

    public void AddRecordLog( float fDist, bool IsHomerun )
    {
        GameObject goItem = Instantiate(Resources.Load("UI/HomeRunDerby/HRDerbyRecordItem")) as GameObject;

        // Truncated to whole feet in the same way as SetBestDist, so log entries and the best
        // distance agree.
        int targetDist = (int)(fDist * PhysicsUtil.meter2feet);

        goItem.GetComponent<UILabel>().text = targetDist + "FT";

        BHomerunderbyCommonTBL DerbyCommonTBL
          = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_HOMERUNDERBY_COMMON_TBL) as BHomerunderbyCommonTBL;

        // Home runs at or beyond the table's great distance are shown orange, shorter home runs
        // white, and non-home runs gray.
        if (IsHomerun)
        {
            if (targetDist >= DerbyCommonTBL.GetData(Homerunderby_Common.eHomerunderby_GREAT_DISTANCE)) // Great Distance
                goItem.GetComponent<UILabel>().color = new Color(255 / 255f, 171 / 255f, 0 / 255f, 1f);
            else
                goItem.GetComponent<UILabel>().color = Color.white;
        }
        else
        {
            goItem.GetComponent<UILabel>().color = new Color(158 / 255f, 158 / 255f, 158 / 255f, 1f);
        }

        goItem.transform.parent = RecordGrid.transform;
        goItem.transform.localScale = new Vector3(1f, 1f, 1f);
        // Re-enabling the UIGrid makes it lay out the new child.
        RecordGrid.GetComponent<UIGrid>().enabled = true;

        beforeCount = nCount;
        fTargetTime = 0f;
        ++nCount;

        // Both calls run half a second after the entry is added; ApplyHomerunCountIcon does
        // nothing unless the manager's total has grown past the last checked count.
        Invoke("ScrollRecordLog", 0.5f);
        Invoke("ApplyHomerunCountIcon", 0.5f);
    }

    public void ScrollRecordLog()
    {
        // The list scrolls up one 17-unit row per entry; after 3 entries the target y is 51.
        RecordList.GetComponent<SpringPanel>().target = new Vector3(0.0f, 17 * nCount, 0.0f);
        RecordList.GetComponent<SpringPanel>().enabled = true;

        beforeCount = nCount;
    }

    public void SetupHomerunCountIcon()
    {
        // Starting at the current total keeps ApplyHomerunCountIcon from re-checking icons for
        // counts already reached.
        HomerunCountIcon_CurIndex = Singlton<HRDerbyManager>.I.m_UserTotalHomerunCount;

        HomerunDerbyHomerunReward tbl = HomerunDerbyHomerunRewardTBL.GetData();

        HomerunCountIcon_Max = tbl.homeruncount[tbl.homeruncount.Length-1];

        int iRemainHR = HomerunCountIcon_Max - Singlton<HRDerbyManager>.I.m_UserTotalHomerunCount;

        HomerunCountIcon_StartIndex = Singlton<HRDerbyManager>.I.m_UserTotalHomerunCount + 1;

        // When the total has already reached the final threshold, no icons are built and the strip
        // switches straight to its complete state.
        if (iRemainHR <= 0)
        {
            // Complete!
            SetComplete_HomerunCountIcon();
            return;
        }
        else
        {
            // The strip keeps at least the last five counts visible. With Max 20 and total 18, the
            // start of 19 is pulled back to 16, so icons 16 through 20 are built; with total 5,
            // icons 6 through 20 are built.
            if (Singlton<HRDerbyManager>.I.m_UserTotalHomerunCount+1 > HomerunCountIcon_Max-4)
            {
                HomerunCountIcon_StartIndex = HomerunCountIcon_Max - 4;
            }
        }

        for (int i = HomerunCountIcon_StartIndex; i <= HomerunCountIcon_Max; ++i)
        {
            // A zero start, e.g. Max 4 with total 0, would otherwise create an icon for count
            // zero.
            if (i == 0)
                continue;

            GameObject goItem = Instantiate(Resources.Load("UI/HomeRunDerby/HRDerby_CountIcon")) as GameObject;
            CountIconObjList.Add(goItem);
            
            goItem.transform.parent = CountIconListGrid.transform;

            goItem.transform.localScale = new Vector3(1f, 1f, 1f);
            CountIconListGrid.GetComponent<UIGrid>().enabled = true;

            goItem.transform.FindChild("ItemTexture").gameObject.SetActive(false);
            // The check mark is already visible only for counts at or below the total, which can
            // happen when the start index was pulled back.
            goItem.transform.FindChild("Check").gameObject.SetActive((i <= Singlton<HRDerbyManager>.I.m_UserTotalHomerunCount));

            // Counts that match a reward threshold show that reward's item icon in place of the
            // ball.
            for (int j = 0; j < tbl.homeruncount.Length; ++j)
            {
                if (i == tbl.homeruncount[j])
                {
                    goItem.transform.FindChild("BallIcon").gameObject.SetActive(false);
                    goItem.transform.FindChild("ItemTexture").gameObject.SetActive(true);
                    goItem.transform.FindChild("ItemTexture").GetComponent<UITexture>().mainTexture = BItemTBL.GetItemIconTexture((uint)tbl.ItemUID[j]);
                }
            }
        }
    }

    public void ApplyHomerunCountIcon()
    {
        if (Singlton<HRDerbyManager>.I.m_UserTotalHomerunCount > HomerunCountIcon_Max)
            return;

        if (Singlton<HRDerbyManager>.I.m_UserTotalHomerunCount > HomerunCountIcon_CurIndex)
        {
            // For example, with start 6 and the total reaching 6, the icon at list index 0 is
            // checked. Only the icon for the new total is checked, even if the total rose by more
            // than one.
            int iIndex = Singlton<HRDerbyManager>.I.m_UserTotalHomerunCount - HomerunCountIcon_StartIndex;

            Transform goItem = CountIconObjList[iIndex].transform;
            goItem.FindChild("Check").gameObject.SetActive(true);

            if (Singlton<HRDerbyManager>.I.m_UserTotalHomerunCount > HomerunCountIcon_Max - 4)
            {
                // 아이콘 꽉참!
            }
            else
            {
                // Scrolls the strip left 28 units per icon past the start and keeps the current y.
                CountIconList.GetComponent<SpringPanel>().target = new Vector3(-28 * iIndex, CountIconList.transform.localPosition.y, 0.0f);
                CountIconList.GetComponent<SpringPanel>().enabled = true;
            }

            // Recording the total here stops the next delayed call from checking the same icon
            // twice.
            HomerunCountIcon_CurIndex = Singlton<HRDerbyManager>.I.m_UserTotalHomerunCount;
        }

        if (Singlton<HRDerbyManager>.I.m_UserTotalHomerunCount >= HomerunCountIcon_Max) // 마지막 공인 경우
        {
            // The complete state is applied half a second later, after the last icon has been
            // checked.
            Invoke("SetComplete_HomerunCountIcon", 0.5f);
        }
    }

    public void OnEnter()
    {
        gameObject.SetActive(true);
        // The icon strip is built on every OnEnter, using the manager's total at that moment.
        SetupHomerunCountIcon();

        TimeBonus.gameObject.SetActive(false);
    }

    public void OnExit()
    {
        gameObject.SetActive(false);
    }

	void Update()
	{
    }
}
