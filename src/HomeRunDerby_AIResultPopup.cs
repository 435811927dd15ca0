/*
 * Plays back one Home Run Derby round's results as a timed reveal. SetUpResult fills up to five AL
 * rows (Member 0–4) and five NL rows (Member 5–9) with photo and name, resets their stats to "-",
 * and queues each participant's home-run count and best distance. UpdateResult, called repeatedly
 * with Time.deltaTime, then reveals one queued row per step: all AL entries first, then NL. When
 * the queue runs out it swaps the Loading marker for TouchTheScreen and clears bStartPlay, which
 * IsEndPlayResult reports. SetActvie shows or hides the popup and clears any row highlight.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
public class HomeRunDerby_AIResultPopup : Mono_UI
{
    public UILabel RoundTitle;
    public GameObject Loading;
    public GameObject TouchTheScreen;
    /// <summary>
    /// Slots 0–4 hold AL rows and 5–9 hold NL rows. Each slot needs child objects named Select, HR,
    /// LongHR, Photo and Name, which are found by FindChild.
    /// </summary>
    public GameObject[] Member = new GameObject[10];

    /// <summary>
    /// Index into the combined queue of AL entries followed by NL entries. -1 means no row has been
    /// revealed yet, so the first step shows entry 0.
    /// </summary>
    private int CurrentFocus = -1;
    private CustomTimer m_StateTimer = new CustomTimer();

    /// <summary>
    /// Parallel lists filled in key order by SetUpResult. Entry n of a count list belongs with
    /// entry n of the matching distance list.
    /// </summary>
    List<int> ALHomeRunCount = new List<int>();
    List<int> ALBestDistance = new List<int>();

    List<int>  NLHomeRunCount = new List<int>();
    List<int> NLBestDistance = new List<int>();

    /// <summary>
    /// True from the end of SetUpResult until the reveal finishes. UpdateResult does nothing while
    /// it is false.
    /// </summary>
    bool bStartPlay;

    void Awake()
    {
    }

    public override void Init()
    {
    }

    public void SetActvie(bool bActive)
    {
        Loading.SetActive(false);
        TouchTheScreen.SetActive(false);

        this.gameObject.SetActive(bActive);

        for (int i = 0; i < 10; ++i)
            Member[i].transform.FindChild("Select").gameObject.SetActive(false);
    }

    public void UpdateResult()
    {
        if (!bStartPlay)
            return;

        // The 0.3 s threshold paces the reveal. The Active false/true pair just below runs after
        // each step, so the spacing between later steps relies on that pair restarting Time.
        m_StateTimer.Time += Time.deltaTime;
        if (m_StateTimer.Time > 0.3f)
        {
            m_StateTimer.Active = false;
            m_StateTimer.Active = true;

            CurrentFocus++;

            for (int i = 0; i < 10; ++i)
                Member[i].transform.FindChild("Select").gameObject.SetActive(false);

            // Example with 3 AL and 2 NL entries: focus 0–2 fill Member[0–2], focus 3 and 4 fill
            // Member[5] and Member[6] (5 + focus − 3), and focus 5 ends the reveal.
            if (CurrentFocus < ALHomeRunCount.Count)
            {
                Member[CurrentFocus].transform.FindChild("Select").gameObject.SetActive(true);
                Member[CurrentFocus].transform.FindChild("HR").GetComponent<UILabel>().text = ALHomeRunCount[CurrentFocus].ToString();
                Member[CurrentFocus].transform.FindChild("LongHR").GetComponent<UILabel>().text = string.Format("{0} FT", ALBestDistance[CurrentFocus]);
            }
            else if (CurrentFocus < ALHomeRunCount.Count + NLHomeRunCount.Count)
            {
                Member[5 + CurrentFocus - ALHomeRunCount.Count].transform.FindChild("Select").gameObject.SetActive(true);
                Member[5 + CurrentFocus - ALHomeRunCount.Count].transform.FindChild("HR").GetComponent<UILabel>().text = NLHomeRunCount[CurrentFocus - ALHomeRunCount.Count].ToString();
                Member[5 + CurrentFocus - ALHomeRunCount.Count].transform.FindChild("LongHR").GetComponent<UILabel>().text = string.Format("{0} FT", NLBestDistance[CurrentFocus - ALHomeRunCount.Count]);
            }
            else
            {
                // Reached on the step after the last queued entry, so the touch prompt appears one
                // step after the last row is shown.
                Loading.SetActive(false);
                TouchTheScreen.SetActive(true);
                bStartPlay = false;
            }
        }
    }


    public void SetUpResult(int Round, Dictionary<int, HomeRunDerbyRecord> ALRecord, Dictionary<int, HomeRunDerbyRecord> NLRecord)
    {
        Loading.SetActive(true);

        m_StateTimer.Active = false;
        m_StateTimer.Active = true;
        // Adds 0.2 s after the restart. If the toggle restarts Time, the first reveal step comes
        // sooner than the later 0.3 s steps.
        m_StateTimer.Time += 0.2f;

        CurrentFocus = -1;

        ALHomeRunCount.Clear();
        ALBestDistance.Clear();
        NLHomeRunCount.Clear();
        NLBestDistance.Clear();
        List<PlayerCard> AlList = Singlton<LeagueManager>.I.m_HomeRunDerbyManager.GetALParticipant();
        List<PlayerCard> NlList = Singlton<LeagueManager>.I.m_HomeRunDerbyManager.GetNLParticipant();

        int nMatchCount_AL = 0;
        int nMatchCount_NL = 0;
        // Only keys 0–4 are checked. Each key present in a record dictionary takes the next free
        // row of its league, so rows are packed in key order even when keys are missing. The key
        // also indexes the participant list, which must have an entry at that position.
        for (int i = 0; i < 5; ++i)
        {
            HomeRunDerbyRecord Record = null;

            if (ALRecord.ContainsKey(i))
            {
                BPlayerCardBaseInfo PlayerCard = new BPlayerCardBaseInfo();
                PlayerCard.initialize(AlList[i].GetCardID());
                string FileName = PlayerCard.GetPhotoFileName();
                Texture2D photoTex2D = Singlton<AssetBundleManager>.I.LoadData_Object(FileName) as Texture2D;
                if (photoTex2D != null)
                    Member[nMatchCount_AL].transform.FindChild("Photo").GetComponent<UITexture>().mainTexture = photoTex2D;

                Member[nMatchCount_AL].transform.FindChild("Name").GetComponent<UILabel>().text = PlayerCard.GetName().ToUpper();
                // The player's own participant (matching league and index) gets an orange-red
                // name. Every other row gets a muted colour, so reused rows never keep an old
                // highlight.
                if( Singlton<LeagueManager>.I.m_HomeRunDerbyManager.m_MyLeague == TEAM_LEAGUE.AL
                    && Singlton<LeagueManager>.I.m_HomeRunDerbyManager.m_MyParticipantIndex == i)
                    Member[nMatchCount_AL].transform.FindChild("Name").GetComponent<UILabel>().color = new Color(255f / 255f, 70f / 255f, 0f);
                else
                    Member[nMatchCount_AL].transform.FindChild("Name").GetComponent<UILabel>().color = new Color(190f / 255f, 180f / 255f, 140f / 255f);


                ALRecord.TryGetValue(i, out Record);
                if (Record != null)
                {
                    ALHomeRunCount.Add(Record.m_HomeRunCount);
                    // The factor 3.28084 turns metres into feet, and the cast truncates: 120.5 ×
                    // 3.28084 = 395.34, shown as 395 FT.
                    ALBestDistance.Add((int)(Record.m_fBestDist * 3.28084));
                }
                ++nMatchCount_AL;

            }

            if (NLRecord.ContainsKey(i))
            {
                BPlayerCardBaseInfo PlayerCard = new BPlayerCardBaseInfo();
                PlayerCard.initialize(NlList[i].GetCardID());
                string FileName = PlayerCard.GetPhotoFileName();
                Texture2D photoTex2D = Singlton<AssetBundleManager>.I.LoadData_Object(FileName) as Texture2D;
                if (photoTex2D != null)
                    Member[(5 + nMatchCount_NL)].transform.FindChild("Photo").GetComponent<UITexture>().mainTexture = photoTex2D;

                Member[(5 + nMatchCount_NL)].transform.FindChild("Name").GetComponent<UILabel>().text = PlayerCard.GetName().ToUpper();
                if (Singlton<LeagueManager>.I.m_HomeRunDerbyManager.m_MyLeague == TEAM_LEAGUE.NL
                    && Singlton<LeagueManager>.I.m_HomeRunDerbyManager.m_MyParticipantIndex == i)
                    Member[(5 + nMatchCount_NL)].transform.FindChild("Name").GetComponent<UILabel>().color = new Color(255f / 255f, 70f / 255f, 0f);
                else
                    Member[(5 + nMatchCount_NL)].transform.FindChild("Name").GetComponent<UILabel>().color = new Color(190f / 255f, 180f / 255f, 140f / 255f);
                NLRecord.TryGetValue(i, out Record);
                if (Record != null)
                {
                    NLHomeRunCount.Add(Record.m_HomeRunCount);
                    NLBestDistance.Add((int)(Record.m_fBestDist * 3.28084));
                }

                ++nMatchCount_NL;
            }

            
            
        }

        // Rows past each league's count are hidden. Every row's stats are reset to "-", so nothing
        // shows until UpdateResult reveals it.
        for (int i = 0; i < 5; ++i)
        {
            Member[i].SetActive((i < nMatchCount_AL));
            Member[i].transform.FindChild("HR").GetComponent<UILabel>().text = "-";
            Member[i].transform.FindChild("LongHR").GetComponent<UILabel>().text = "-";

            Member[i + 5].SetActive((i < nMatchCount_NL));
            Member[i + 5].transform.FindChild("HR").GetComponent<UILabel>().text = "-";
            Member[i + 5].transform.FindChild("LongHR").GetComponent<UILabel>().text = "-";

        }


        RoundTitle.text = string.Format("{0} ROUND", Round);

        // Set last, so UpdateResult starts stepping only once every row and queue is ready.
        bStartPlay = true;
    }

    public bool IsActive()
    {
        return this.gameObject.activeSelf;
    }


    /// <summary>
    /// Also true before any SetUpResult call, since bStartPlay starts out false.
    /// </summary>
    public bool IsEndPlayResult()
    {
        return !bStartPlay;
    }
}
