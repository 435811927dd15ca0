/*
 * Runs a frame-by-frame patch state machine for asset bundles. Update reads m_DownLoadSeq and
 * starts the coroutine for the current stage, and each coroutine or popup callback moves the
 * sequence on. A server patch list is compared with the list saved under persistentDataPath to
 * find entries whose name and version are not yet installed. After the player confirms, those
 * entries are fetched one at a time through the AssetBundleManager singleton, and the local list
 * file is rewritten as each one finishes. Table bundles are then loaded, and on first entry a
 * server config file is handed to the network manager before the sequence reaches Complete;
 * failures show a localized popup, and InitPatch clears the lists, counters and guards left from a
 * previous run.
 */
using UnityEngine;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System;

/// <summary>
/// Exposes its state only through polling methods such as IsStart, IsComplete, GetProgress and
/// IsPopup; it raises no events of its own.
/// </summary>
public class AssetPatchDownloader : MonoBehaviour
{
    bool bIsPatchEditorTest = false;  // 패치리스트를 다운받아, 패치 테스트하는 옵션
    bool bIsSkipIPDown = false;       // 게임 켜진 후 최초 접속인 경우, 서버 IP를 받는데, 그 동안 받기를 패스하는 옵션

    /// <summary>
    /// Current stage. None keeps Update idle, and DownloadPatch and LoadDefaultData compare it with
    /// &gt;, so they depend on the declared order of PatchSequence.
    /// </summary>
    PatchSequence m_DownLoadSeq = PatchSequence.PatchSequence_None;

    /// <summary>
    /// Index into m_PatchNeedDataLists of the entry being downloaded; -1 means none has started
    /// yet, and DownloadPatch advances it each time the bundle manager's finished count passes it.
    /// </summary>
    int m_CurDownCount = -1;

    /// <summary>
    /// Base address for every remote file: the patch list, the server data file, and each bundle as
    /// its name plus .unity3d or .zip.
    /// </summary>
    string m_URL = "https://download.patchhost.example/game16/android/VERSION_4_1_0/";

    /// <summary>
    /// Entries treated as installed. They are loaded from the saved list file, replaced by name as
    /// each download finishes, and written back by WritePatchDataTxt.
    /// </summary>
    List<PatchDataList> m_CurrentLists = new List<PatchDataList>();
    /// <summary>
    /// Every entry from the server patch list, each with version, name and zip flag.
    /// </summary>
    List<PatchDataList> m_TotalLists = new List<PatchDataList>();
    /// <summary>
    /// Server entries with no local entry of the same name and version. Its order is the download
    /// order, and its count is the finish target that DownloadPatch compares against.
    /// </summary>
    List<PatchDataList> m_PatchNeedDataLists = new List<PatchDataList>();

    /// <summary>
    /// Second field of the server patch list with line breaks removed; returned by GetMajorVersion.
    /// </summary>
    string m_majorVersion = string.Empty;
    /// <summary>
    /// Confirmation popup instance; it exists only from ActivePatchConfirmPopup until either button
    /// destroys it.
    /// </summary>
    GameObject PatchPopupUI = null;

    private void Awake()
    {
        // Keeps the downloader alive across scene loads so a running sequence and its coroutines
        // are not cut off.
        DontDestroyOnLoad(this);
    }

    public bool isSkipIPDown()  { return bIsSkipIPDown;     }
    public bool isPatchEditorTest() { return bIsPatchEditorTest;    }

    public void InitPatch()
    {
        // Returns the state machine to idle and empties every list, so a second run neither
        // compares against nor appends to stale entries.
        m_DownLoadSeq = PatchSequence.PatchSequence_None;
        m_CurDownCount = -1;
        m_CurrentLists.Clear();
        m_TotalLists.Clear();
        m_PatchNeedDataLists.Clear();
        m_majorVersion = string.Empty;
        // Both guards must be cleared, or the next run would never start DownloadPatchList or
        // DownloadServerIP.
        bServerIPDownStart = false;
        AssetPatchDownloader.bLoadStart = false;
        
        // Releases bundles loaded in a previous pass before a new one starts.
        Singlton<AssetBundleManager>.I.UnloadAll();

        // Outside the editor, or during editor patch testing, the bundle manager's done flag is
        // cleared; a plain editor run leaves it as is. The test reads the flag through
        // GlobalData's patch manager, not through this instance's field.
        if (!UnityEngine.Application.isEditor || GlobalData.GetAssetPatchManager().isPatchEditorTest())
        {
            Singlton<AssetBundleManager>.I.SetDone(false);
        }
    }

    void OnGUI()
    {
    }

    public bool IsStart()
    {
        // True once DownloadStart or any later stage has set the sequence, including the failure
        // states.
        if(m_DownLoadSeq == PatchSequence.PatchSequence_None)
            return false;
        return true;
    }

    public void DownloadStart()
    {
        // Only sets the stage; the download itself begins on the next Update.
        m_DownLoadSeq = PatchSequence.PatchSequence_PatchListDown;
    }

    IEnumerator DownloadServerIP()
    {
        // Fetches ServerData.txt from the patch base address; its text becomes the network
        // manager's config.
        WWW ServerIP = new WWW(m_URL + "ServerData.txt");
        yield return ServerIP;
        if (ServerIP.error != null)
        {
            // Update has no case for NetworkFail, so nothing retries from here; the popup's OK
            // button goes back through the level manager.
            m_DownLoadSeq = PatchSequence.PatchSequence_NetworkFail;
            ActiveNetworkFailPopup(1);
            yield break;
        }
        else
        {
            GameObject net = GameObject.Find("NetManager");

            if (net)
            {
                s_NetManager NETMANAGER = net.GetComponent<s_NetManager>();
                // Config is loaded only for the main server type, but other types still reach
                // Complete.
                if (NETMANAGER.m_sType == SERVER_TYPE.MAINSERVER)
                {
                    NETMANAGER.m_NetworkManager.LoadConfig(ServerIP.text);
                }

                m_DownLoadSeq = PatchSequence.PatchSequence_Complete;
            }
            else
            {
                // Without a NetManager object the downloaded text is dropped and the sequence
                // fails.
                m_DownLoadSeq = PatchSequence.PatchSequence_NetworkFail;
                ActiveNetworkFailPopup(2);
            }

            ServerIP.Dispose();
            ServerIP = null;
        }
    }

    IEnumerator DownloadPatchList()
    {
        // Fetches the server patch list, a comma-separated text file.
        WWW PatchListData = new WWW(m_URL + "NewPatchData.txt");
        yield return PatchListData;

        if (PatchListData.error != null)
        {
            m_DownLoadSeq = PatchSequence.PatchSequence_NetworkFail;
            ActiveNetworkFailPopup(3);
            yield break;
        }
        else
        {
            // 패치리스트 업데이트
            if (m_DownLoadSeq == PatchSequence.PatchSequence_PatchListDown && m_PatchNeedDataLists.Count == 0)
            {
                
                // Runs only while still in PatchListDown with an empty need list. Field layout:
                // fields 0 and 2 are skipped, field 1 is the major version, and field 3 is the
                // entry count. After that come three fields per entry: version, name and zip flag,
                // so with a count of 2 the entries come from fields 4 to 9. A missing or
                // non-numeric field throws here.
                string[] parseData = PatchListData.text.Split(',');

                int dataCount = 1;

                m_majorVersion = parseData[dataCount++];
                m_majorVersion = m_majorVersion.Replace("\n", string.Empty);
                m_majorVersion = m_majorVersion.Replace("\r", string.Empty);

                dataCount++;
                uint AssetCount = uint.Parse(parseData[dataCount++]);

                PatchDataList Data = new PatchDataList();
                UnityEngine.Debug.LogError(AssetCount.ToString());

                for (int i = 0; i < AssetCount; i++)
                {
                    // A new object is made for each entry because m_TotalLists stores references.
                    Data = new PatchDataList();

                    // Each field is trimmed of \r and \n so a field that starts a new line still
                    // parses. As DownloadPatch reads it, an isZip of 0 means a .unity3d bundle and
                    // any other value means a .zip archive.
                    Data.verNum = uint.Parse(parseData[dataCount++].Replace("\r", string.Empty).Replace("\n", string.Empty));
                    Data.strName = parseData[dataCount++].Replace("\r", string.Empty).Replace("\n", string.Empty);
                    Data.isZip = uint.Parse(parseData[dataCount++].Replace("\r", string.Empty).Replace("\n", string.Empty));

                    m_TotalLists.Add(Data);
                }
                
                // The local comparison runs at once inside this coroutine. When it returns, the
                // sequence is either ServerDataDown or still LocalPatchListParse with the
                // confirmation popup open.
                m_DownLoadSeq = PatchSequence.PatchSequence_LocalPatchListParse;
                
                ParseLocalPatchList();

                PatchListData.Dispose();
                PatchListData = null;
            }
        }
    }
    
    void ParseLocalPatchList()
    {
        // 패치데이터 폴더가 존재하는 지 여부 체크 없으면 생성
        if (!Directory.Exists(Application.persistentDataPath + "/PatchData/"))
        {
            // WritePatchDataTxt writes into this folder and DownloadPatch extracts archives from
            // it, so it must exist first.
            Directory.CreateDirectory(Application.persistentDataPath + "/PatchData/");
        }

        // 패치데이터 파일이 있는지 체크
        bool bExistPatchData = File.Exists(Application.persistentDataPath + "/PatchData/" + "NewPatchData.txt");

        // 패치리스트 파일을 로드해서 저장
        if (bExistPatchData)
        {
            // Reads the whole local list into memory. Its format is the one WritePatchDataTxt
            // writes: a count field, then a version and name pair per entry, with no zip flag.
            FileStream fileStream = new FileStream(Application.persistentDataPath + "/PatchData/" + "NewPatchData.txt", FileMode.Open);

            if (fileStream != null)
            {
                Byte[] bytes = new Byte[(int)fileStream.Length];
                fileStream.Read(bytes, 0, (int)fileStream.Length);

                MemoryStream ms = new MemoryStream(bytes);

                StreamReader streamReader = new StreamReader(ms);
                string _outputString = streamReader.ReadToEnd();
                streamReader.Close();

                ms.Close();
                fileStream.Close();

                // Example: the text "2,\r\n3,ui,\r\n5,sound,\r\n" splits into 2, \r\n3, ui, \r\n5,
                // sound and \r\n. Removing \r\n gives a count of 2 and the entries (3, ui) and (5,
                // sound).
                string[] PatchData = _outputString.Split(',');

                int Index = 0;
                uint GetCount = uint.Parse(PatchData[Index++]);

                for (int i = 0; i < GetCount; i++)
                {
                    PatchDataList Data = new PatchDataList();
                    Data.verNum = uint.Parse(PatchData[Index++].Replace("\r\n", string.Empty));
                    Data.strName = PatchData[Index++].Replace("\r\n", string.Empty);

                    m_CurrentLists.Add(Data);
                }
            }
        }

        // 받아야하는 리스트 정리
        for (int i = 0; i < m_TotalLists.Count; i++)
        {
            // An entry counts as installed only when both name and version match; the same name
            // with another version is downloaded again.
            bool isFind = false;

            // 패치리스트 검색하여 비교
            for (int j = 0; j < m_CurrentLists.Count; j++)
            {
                if (m_TotalLists[i].strName == m_CurrentLists[j].strName)
                {
                    if (m_TotalLists[i].verNum == m_CurrentLists[j].verNum)
                    {
                        isFind = true;
                    }
                }
            }

            if (!isFind)
            {
                m_PatchNeedDataLists.Add(m_TotalLists[i]);
            }
        }

        // With nothing to fetch, the popup is skipped and the sequence moves straight on.
        // DownloadPatch then moves to DefaultDataLoad as soon as the bundle manager's finished
        // count equals zero.
        if (m_PatchNeedDataLists.Count == 0)
        {
            m_DownLoadSeq = PatchSequence.PatchSequence_ServerDataDown;
        }
        else
        {
            // 다운 받을지 말지 여부
            switch (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang)
            {
                // Popup text is chosen by the configured language; any language without its own
                // case gets the English text.
                case (int)LANGUAGE.KOR:
                    ActivePatchConfirmPopup("MLB Perfect Inning에 오신것을 환영합니다.", "게임을 진행하기 위해서는 추가 데이터 다운로드가 필요합니다.\r\n와이파이 환경이 아니면 요금이 부과될 수 있습니다.\r\n\r\n다운로드를 진행하시겠습니까?", string.Empty, "확인", "취소");
                    break;
                case (int)LANGUAGE.JP:
                    ActivePatchConfirmPopup("MLB パーフェクトイニングへようこそ", "ゲームに進むためにデータのダウンロードが必要です。\r\nWi-fiで通信可能な環境ではない場合、通信料が発生することがあります。\r\nダウンロードを行ないますか?", string.Empty, "はい", "いいえ");
                    break;
                case (int)LANGUAGE.CHI:
                    ActivePatchConfirmPopup("歡迎來到MLB PERFECT INNING 16", "目前有附加數據需要下載\r\n在3G/4G環境下, 可能會收取網路費用\r\n\r\n建議使用WIFI進行下載.", string.Empty, "確認", "取消");
                    break;
                case (int)LANGUAGE.ESP:
                    ActivePatchConfirmPopup("Bienvenido a Perfect entradas MLB.", "Los datos adicionales con el fin de avanzar en el\r\njuego que necesita para descargar.\r\nEntorno Wi-Fi, los cargos pueden ser aplicables.\r\n\r\nDescargar ¿Quiere continuar?", string.Empty, "Aceptar", "Cancelar");
                    break;
                default:
                    ActivePatchConfirmPopup("Welcome to MLB Perfect Inning!", "Additional download is required to play the game.\r\nData fee may apply if Wi-fi is not used.\r\n\r\nProceed with download?", string.Empty, "Accept", "Cancel");
                    break;
            }
            
        }

        // Clears the shared guard that Update set during the patch-list stage, so LoadDefaultData
        // can use it later.
        bLoadStart = false;
    }

    IEnumerator DownloadPatch()
    {
        // For any stage declared after LocalPatchListParse, the coroutine first waits one frame.
        if(m_DownLoadSeq > PatchSequence.PatchSequence_LocalPatchListParse)
        {
            yield return null;
        }

        // Sets NetworkFail and shows the popup when the bundle manager reports a failed download.
        if (Singlton<AssetBundleManager>.I.m_NetworkDownFail)
        {
            m_DownLoadSeq = PatchSequence.PatchSequence_NetworkFail;
            ActiveNetworkFailPopup(4);
        }

        // All needed entries are finished, so the last one is recorded, the file is rewritten and
        // the sequence passes to DefaultDataLoad. Trace with three entries: the finished count
        // goes 0, 1, 2, 3 while m_CurDownCount goes -1, 0, 1, 2, and when 3 equals 3, entry 2 is
        // recorded here.
        if (m_PatchNeedDataLists.Count == Singlton<AssetBundleManager>.I.Get_Download_AssetCount())
        {
            if (m_PatchNeedDataLists.Count > 0 && m_CurDownCount > -1)
            {
                int FindIndex = -1;

                // Replaces any installed entry of the same name so the saved list keeps one
                // version per name; if several match, only the last match is removed.
                for (int i = 0; i < m_CurrentLists.Count; i++)
                {
                    if (m_PatchNeedDataLists[m_CurDownCount].strName == m_CurrentLists[i].strName)
                    {
                        FindIndex = i;
                    }
                }

                if (FindIndex != -1)
                {
                    m_CurrentLists.RemoveAt(FindIndex);
                }

                m_CurrentLists.Add(m_PatchNeedDataLists[m_CurDownCount]);
                WritePatchDataTxt();
            }

            StopCoroutine("DownloadPatch");
            m_DownLoadSeq = PatchSequence.PatchSequence_DefaultDataLoad;
        }
        else if (m_CurDownCount < Singlton<AssetBundleManager>.I.Get_Download_AssetCount())
        {
            // This branch runs once the finished count exceeds the current index, meaning the
            // previous download is done, or none has started at -1. The finished entry is recorded
            // before the next one starts. While the index equals the count, neither branch runs
            // and the call does nothing.
            if (m_CurDownCount > -1)
            {
                int FindIndex = -1;

                for (int i = 0; i < m_CurrentLists.Count; i++)
                {
                    if (m_PatchNeedDataLists[m_CurDownCount].strName == m_CurrentLists[i].strName)
                    {
                        FindIndex = i;
                    }
                }

                if (FindIndex != -1)
                {
                    m_CurrentLists.RemoveAt(FindIndex);
                }

                m_CurrentLists.Add(m_PatchNeedDataLists[m_CurDownCount]);
                WritePatchDataTxt();
            }

            // Moves on to the next entry to download.
            m_CurDownCount++;
            StopCoroutine("AssetBundleManager.I.AssetBundle_Caching");

            // A .unity3d bundle starts without waiting. An archive's download is awaited so
            // extraction begins only after the .zip has been saved.
            if (m_PatchNeedDataLists[m_CurDownCount].isZip == 0)
            {
                StartCoroutine(Singlton<AssetBundleManager>.I.DownloadAssetBundle_AndSave(m_URL + m_PatchNeedDataLists[m_CurDownCount].strName + ".unity3d", false));
            }
            else
            {
                yield return StartCoroutine(Singlton<AssetBundleManager>.I.DownloadAssetBundle_AndSave(m_URL + m_PatchNeedDataLists[m_CurDownCount].strName + ".zip", true));

                // 압축해제
                yield return StartCoroutine(Singlton<AssetBundleManager>.I.ExtractZipFile(Application.persistentDataPath + "/PatchData/" + m_PatchNeedDataLists[m_CurDownCount].strName + ".zip", 262144));
            }
        }
    }

    #region Patch Test Start
    /// <summary>
    /// Handle of the last LoadDefaultData coroutine; the ServerIPDown stage checks it to know one
    /// was started.
    /// </summary>
    Coroutine c = null;
    /// <summary>
    /// Makes DownloadServerIP start only once per run; InitPatch clears it.
    /// </summary>
    bool bServerIPDownStart = false;

    IEnumerator LoadDefaultData()
    {
        // For any stage declared after ServerDataDown, the coroutine first waits one frame.
        if(m_DownLoadSeq > PatchSequence.PatchSequence_ServerDataDown)
        {
            yield return null;
        }

        // Update starts this coroutine every frame in DefaultDataLoad, so the static bLoadStart
        // blocks a second concurrent load. The three loads run in order, each one awaited.
        if (!Singlton<AssetBundleManager>.I.IsTBLBundleLoaded() && !bLoadStart)
        {
            bLoadStart = true;
            yield return StartCoroutine(Singlton<AssetBundleManager>.I.LoadEnscryptTBLBundle1());
            yield return StartCoroutine(Singlton<AssetBundleManager>.I.LoadEnscryptTBLBundle2());
            yield return StartCoroutine(Singlton<AssetBundleManager>.I.SetUp_AssetBundleFlieList());
            bLoadStart = false;
        }


        // Moves on only once the table bundle reports loaded; otherwise a later call from Update
        // checks again.
        if (Singlton<AssetBundleManager>.I.IsTBLBundleLoaded())
        {
            m_DownLoadSeq = PatchSequence.PatchSequence_ServerIPDown;
        }
    }
    #endregion

    public bool IsComplete()
    {
        if (m_DownLoadSeq == PatchSequence.PatchSequence_Complete)
            return true;

        return false;
    }

    public bool IsMajorVersionFail()
    {
        if (m_DownLoadSeq == PatchSequence.PatchSequence_MajorVersionFail)
            return true;

        return false;
    }

    public string GetFileNameString()
    {
        string Progress = string.Empty;

        switch (m_DownLoadSeq)
        {
            case PatchSequence.PatchSequence_PatchListDown:
                break;
            case PatchSequence.PatchSequence_ServerDataDown:
                break;
        }

        return Progress;
    }

    public string GetCurFileProgressString()
    {
        string Progress = string.Empty;

        switch (m_DownLoadSeq)
        {
            case PatchSequence.PatchSequence_PatchListDown:
                break;
            case PatchSequence.PatchSequence_ServerDataDown:
                {
                    // Truncates to a whole percent, so 0.437 becomes "43"; every other stage
                    // returns an empty string.
                    Progress = ((int)(Singlton<AssetBundleManager>.I.GetCurDownloadProgress() * 100)).ToString();
                }
                break;
        }
        return Progress;
    }

    public float GetProgress()
    {
        switch (m_DownLoadSeq)
        {
            case PatchSequence.PatchSequence_PatchListDown:
                return 0;
            case PatchSequence.PatchSequence_ServerDataDown:
                // Overall fraction is finished entries over needed entries, plus the current
                // entry's share, where downloading fills its first half and unzipping its second.
                // With 4 needed and 1 finished, a download at 0.6 gives 0.25 + 0.3/4 = 0.325, and
                // unzipping at 0.4 gives 0.25 + 0.7/4 = 0.425.
                float Progress = (float)Singlton<AssetBundleManager>.I.Get_Download_AssetCount() / (float)m_PatchNeedDataLists.Count;

                if (!Singlton<AssetBundleManager>.I.IsUnzipStart())
                {
                    Progress += (Singlton<AssetBundleManager>.I.GetCurDownloadProgress() * 0.50f) / (float)m_PatchNeedDataLists.Count;
                }
                else
                {
                    Progress += (0.50f + Singlton<AssetBundleManager>.I.GetUnZipProgress() * 0.50f) / (float)m_PatchNeedDataLists.Count;
                }
                return Progress;
        }

        return 0;
    }

    public PatchSequence GetCurSeq()
    {
        return m_DownLoadSeq;
    }

    /// <summary>
    /// Shared by every instance. It guards both the patch-list download and the default-data load,
    /// and is reset in InitPatch and ParseLocalPatchList.
    /// </summary>
    static bool bLoadStart = false;

    void Update()
    {
        if (m_DownLoadSeq == PatchSequence.PatchSequence_None)
            return;

        // ServerDataDown and DefaultDataLoad start a fresh coroutine on every frame, so the gating
        // lives in the checks inside DownloadPatch and LoadDefaultData.
        switch (m_DownLoadSeq)
        {
            case PatchSequence.PatchSequence_PatchListDown:
                {
                    // The static flag keeps the patch list from being fetched more than once per
                    // run.
                    if (!AssetPatchDownloader.bLoadStart)
                        StartCoroutine(DownloadPatchList());
                    AssetPatchDownloader.bLoadStart = true;
                    break;
                }
            case PatchSequence.PatchSequence_ServerDataDown:
                
                StopCoroutine("DownloadPatchList");
                StartCoroutine("DownloadPatch");
                break;
            case PatchSequence.PatchSequence_DefaultDataLoad:
                StopCoroutine("DownloadPatch");      
                c = StartCoroutine(LoadDefaultData());
                break;
            case PatchSequence.PatchSequence_ServerIPDown:
                {
                    // Only the first entry into the game fetches the server config; otherwise the
                    // run ends here.
                    if(!GlobalData.GetLevelManager().FirstEnter)
                    {
                        m_DownLoadSeq = PatchSequence.PatchSequence_Complete;             
                    }
                    else
                    {
                        if(bIsSkipIPDown)
                        {
                            m_DownLoadSeq = PatchSequence.PatchSequence_Complete;  
                        }
                        else
                        {
                            // Stops the default-data loader before the config download begins.
                            if(c != null)
                            {
                                StopCoroutine("LoadDefaultData");
                                c = null;
                            }
                            if (!bServerIPDownStart)
                            {
                                bServerIPDownStart = true;
                                StartCoroutine("DownloadServerIP");
                            }
                        }
                    }
                }
            break;
        }
    }

    private void WritePatchDataTxt()
    {
        // Overwrites the saved list with m_CurrentLists in the count-then-pairs format that
        // ParseLocalPatchList reads.
        string SavePath = Application.persistentDataPath + "/PatchData/" + "NewPatchData.txt";
        FileInfo FileList = new FileInfo(SavePath);

        StreamWriter Src = null;
        Src = FileList.CreateText();

        // Every line ends with a comma, so after Split(',') the count, each version and each name
        // are separate fields, with the line break left at the front of the field that follows.
        Src.WriteLine(m_CurrentLists.Count.ToString() + ",");

        for (int i = 0; i < m_CurrentLists.Count; i++)
        {
            Src.WriteLine(m_CurrentLists[i].verNum.ToString() + "," +
                m_CurrentLists[i].strName + ",");
        }
        Src.Close();
    }

    #region PatchComfirmPopup
    public bool IsPopup()
    {
        // Counts as open only while the instance exists and is active.
        if(PatchPopupUI != null && PatchPopupUI.activeSelf)
        {
            return true;
        }

        return false;
    }

    void PatchDownOk(GameObject go)
    {
        // Accepting starts the download stage on the next Update and advances the background music
        // to its next track.
        m_DownLoadSeq = PatchSequence.PatchSequence_ServerDataDown;
        // 타이틀 BGM 끄기.

        GlobalData.BGM_NextTrackPlay();

        if(PatchPopupUI != null)
        {
            Destroy(PatchPopupUI);
        }
    }

    public void PatchDownCancel(GameObject go)
    {
        if(PatchPopupUI != null)
        {
            Destroy(PatchPopupUI);
        }

        // Cancelling ends the application rather than going back: thread handles are disposed and
        // the process is killed.
        Process currentProcess = Process.GetCurrentProcess();
        foreach (ProcessThread thread in currentProcess.Threads)
        {
            thread.Dispose();
        }

        Process.GetCurrentProcess().Kill();
        
        Resources.UnloadUnusedAssets();
        UnityToApp.GameExit();

        Application.Quit();
    }

    void ActiveNetworkFailPopup(int type)
    {
        switch (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang)
        {
            case (int)LANGUAGE.KOR:
                GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(string.Empty, "현재 네트워크 연결이 원할하지 못합니다.\r\n잠시 후 다시 시도해 주세요.", false, new UIEventListener.VoidDelegate(PatchFailOk), "확인", string.Empty));
                break;
            case (int)LANGUAGE.JP:
                GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(string.Empty, "ネットワークが混雑しています。\r\nしばらくしてから再度ご利用下さい。", false, new UIEventListener.VoidDelegate(PatchFailOk), "はい", string.Empty));
                break;
            case (int)LANGUAGE.CHI:
                GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(string.Empty, "網路狀態不穩定，\r\n請稍後重試。", false, new UIEventListener.VoidDelegate(PatchFailOk), "確認", string.Empty));
                break;
            case (int)LANGUAGE.ESP:
                GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(string.Empty, "La conexión a la red no es estable.\r\nPor favor, intenta de nuevo más tarde.", false, new UIEventListener.VoidDelegate(PatchFailOk), "Aceptar", string.Empty));
                break;
            default:
                GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(string.Empty, "Current network connection is unstable.\r\nPlease try again momentarily.", false, new UIEventListener.VoidDelegate(PatchFailOk), "Accept", string.Empty));
                break;
        }


    }

    void PatchFailOk(GameObject go)
    {
        // Goes back through the level manager; nothing here changes the sequence, which stays in
        // NetworkFail.
        GlobalData.GetLevelManager().OnBack(null);
    }

    void ActivePatchConfirmPopup(string Title, string Title2, string Message, string Ok,  string Cancel)
    {
        // Builds the popup from the UI/PatchConfirmPopup resource. The prefab must contain
        // PatchConfirmPopup_Frame with Title, Title2, Desc, OK and Cancel children, or the lookups
        // below fail with a null reference.
        PatchPopupUI = Instantiate(Resources.Load("UI/PatchConfirmPopup")) as GameObject;
        Transform cPatchConfirmPopup = PatchPopupUI.transform.Find("PatchConfirmPopup_Frame");

        cPatchConfirmPopup.FindChild("Title").gameObject.GetComponent<UILabel>().text = Title;
        cPatchConfirmPopup.FindChild("Title2").gameObject.GetComponent<UILabel>().text = Title2;
        cPatchConfirmPopup.FindChild("Desc").gameObject.GetComponent<UILabel>().text = Message;

        UIButton ConfirmBTN = cPatchConfirmPopup.Find("OK").gameObject.GetComponent<UIButton>();
        ConfirmBTN.onClickEx = PatchDownOk;

        UIButton CancelBTN = cPatchConfirmPopup.Find("Cancel").gameObject.GetComponent<UIButton>();
        CancelBTN.onClickEx = PatchDownCancel;

        ConfirmBTN.Text = Ok;
        CancelBTN.Text = Cancel;

        ConfirmBTN.DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CONFIRM;
        CancelBTN.DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;

        // Attaches the popup under the Anchor object when one exists. The scale is reset because
        // setting the parent keeps the world scale.
        GameObject Anchor = GameObject.Find("Anchor");
        if (Anchor != null)
        {
            PatchPopupUI.transform.parent = Anchor.transform;
            PatchPopupUI.transform.localScale = Vector3.one;
        }

        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_POPUP_OPEN);
    }
    #endregion

    public string GetMajorVersion()
    {
        return m_majorVersion;
    }

    public string GetPatchURL()
    {
        return m_URL;
    }
}
