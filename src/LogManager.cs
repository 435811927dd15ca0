/*
 * Handles game-data errors by passing the exception text to the level manager's ReportLogFile and
 * showing an OK/Cancel popup. Either answer returns to a stored scene. Choosing OK first uploads
 * ReportLog.txt over FTP into a per-day folder, then deletes the local file. CallBackScene lives
 * on the singleton instance: ShowErrorLogPopup sets it and the popup handlers read it, so a second
 * popup opened before the first is answered replaces it.
 */
using System;
using UnityEngine;

using System.IO;

public class LogManager : Singlton<LogManager> {

    // 게임데이터가 이상할경우 웹으로 체크. 
    GameScene CallBackScene = GameScene.SinglePlayMenuScene;

    public void DelegateCommand(bool bOk)
    {
        
    }

    /// <summary>
    /// The method is static, so it reaches the shared instance and its handlers through
    /// Singlton&lt;LogManager&gt;.I.
    /// </summary>
    public static void ShowErrorLogPopup(uint Desc, GameScene gameScene, Exception ex)
    {
        if (ex != null)
        {
            GlobalData.GetLevelManager().ReportLogFile(ex.ToString());
            Debug.LogError( ex.ToString() );
        }

        // This is set before the popup opens because the handlers read it when the player answers.
        Singlton<LogManager>.I.CallBackScene = gameScene;
        GamePopupUI.OpenPopup_OkCancel(
            new CPopupInfo_OkCancel(
                BCommonStringTBL.GetStringG(1090501u), 
                BCommonStringTBL.GetStringG(Desc),
                false, 
                Singlton<LogManager>.I.GameDataErrorOk,
                Singlton<LogManager>.I.GameDataErrorCancel));
    }


    void GameDataErrorOk(GameObject go)
    {
        SendErrorReportOK();
        GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(1019213u), false));
        // GameScene.None means no scene change.
        if(CallBackScene != GameScene.None)
            GlobalData.GetLevelManager().PushScene(CallBackScene, true);
    }


    void GameDataErrorCancel(GameObject go)
    {
        if (CallBackScene != GameScene.None)
            GlobalData.GetLevelManager().PushScene(CallBackScene, true);
    }



    public void SendErrorReportOK()
    {
        FtpManager ftpMgr = new FtpManager();
        string root = @"ftp://203.0.113.10:8228/Report/";
        // One folder per day, named as a four-digit year, two-digit month and two-digit day joined
        // by dashes.
        string folder = DateTime.Now.ToString("yyyy-MM-dd");

        string url = string.Format("{0}{1}", root, folder);

 
     
        // The upload below is attempted whatever this returns.
        bool ret = ftpMgr.CreateDirectory(url, "<FTP_USER>", "<FTP_PASSWORD>");

        string filePath = Application.persistentDataPath + "/ReportLog.txt";
  
        string fileName = "ReportLog.txt";

        // A getVersion() result of 4 tags the report IOS, and any other value tags it AD.
        string sbuildFlag = UnityToApp.getVersion() == 4 ? "IOS" : "AD";

        string dirTimeName = DateTime.Now.ToString("HH-mm");

        // The remote file name joins the platform tag, version name, hour-minute, game index and
        // file name with underscores, for example AD_<version>_14-30_<index>_ReportLog.txt inside
        // the day folder.
        string targetURL = string.Format("{0}/{1}_{2}_{3}_{4}_{5}", url, sbuildFlag, GlobalData.g_VersionName, dirTimeName, GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nGameIndex.ToString(), fileName);

     


        // With no log file there is nothing to send; UploadContent closes this stream.
        if (!File.Exists(filePath))
            return;
        FileStream fs = File.OpenRead(filePath);

        ret = ftpMgr.UploadContent(targetURL, "<FTP_USER>", "<FTP_PASSWORD>", fs, true);

        // The local log is deleted whatever UploadContent returned.
        DeleteReportLogFile();
    }

    public void DeleteReportLogFile()
    {
        string filePath = Application.persistentDataPath + "/ReportLog.txt";
        FileInfo file = new FileInfo(filePath);
        StreamWriter sw = null;

        if (file.Exists)
        {
            file.Delete();
        }
    }

    public void TutorialErrorLog(Exception ex)
    {
        if (ex != null)
        {
            // Tutorial errors are only logged, with a prefix; no popup or upload follows.
            GlobalData.GetLevelManager().ReportLogFile("TutorialError : " + ex.ToString());
            Debug.LogError(ex.ToString());
        }
    }

}
