/*
 * Loads game assets either from Unity's Resources folder or from asset bundle files under
 * persistentDataPath/PatchData, and it downloads, saves and unzips those files. In the editor,
 * unless the patch manager's editor test is on, the LoadData methods go straight to Resources.
 * Elsewhere, a resource path becomes a flattened lower-case bundle name through
 * GetAssetBundleFileURL. That name is matched against the listing cached by
 * SetUp_AssetBundleFlieList and loaded from disk, with Resources as the fallback. Some bundles
 * stay open in a dictionary until UnLoad_Stacked_Bundle or UnloadAll, and the encrypted table
 * bundle loads in two coroutine steps that must run in order.
 */
using UnityEngine;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

public class AssetBundleManager : Singlton<AssetBundleManager>
{	
	/// <summary>
	/// Shared by every download; GetCurDownloadProgress reads it, and SetDone or the non-unzip
	/// download path disposes it.
	/// </summary>
	WWW www;
	
	/// <summary>
	/// Preset to true in the constructor for editor runs without the patch test; otherwise only
	/// SetDone changes it.
	/// </summary>
	bool m_Done = false;
	
	//테이블 번들(읽기전용)
	AssetBundle m_TBL_Bundle;
	
	/// <summary>
	/// Set when a download reports an error, just before the exception; nothing here clears it
	/// again.
	/// </summary>
	public bool m_NetworkDownFail = false;

	public bool m_UnZipEnd;

	/// <summary>
	/// Bare file names as found on disk, with their original case. It stays empty until
	/// SetUp_AssetBundleFlieList runs, so until then every lookup fails and loads fall back to
	/// Resources.
	/// </summary>
	List<string> m_AssetBundleFlieList = new List<string>();	
	/// <summary>
	/// Open bundles keyed by the on-disk file name (original case) returned from
	/// Is_AssetBundleFileExist.
	/// </summary>
	Dictionary<string, AssetBundle>dicCurrentLoaded_AssetBundle;

	public AssetBundleManager()
	{
		if( Application.isEditor )
		{
			if(GlobalData.GetAssetPatchManager().isPatchEditorTest() == false)
			{
				m_Done = true;
			}
		}
		

		dicCurrentLoaded_AssetBundle = new Dictionary<string, AssetBundle>();
	}

    /// <summary>
    /// Unload(true) also destroys objects already loaded from the table bundle, so LoadTBL results
    /// become invalid. Kept bundles are released next, and the download count is reset.
    /// </summary>
    public void UnloadAll()
    {
		if(m_TBL_Bundle != null)
		{
        	m_TBL_Bundle.Unload(true);
            m_TBL_Bundle = null;
		}

        Singlton<AssetBundleManager>.I.UnLoad_Stacked_Bundle();
        DownCount = 0;
        Debug.LogWarning("Unload Asset Bundle Complete");
    }
	
	//테이블 번들이 로딩되었는가?
	public bool IsTBLBundleLoaded()
	{
		if(m_TBL_Bundle == null)
			return false;
		
		return true;
	}
	
	//TBL를 해당 경로에서 읽어온다.
	public Object LoadTBL(string DataName)
	{
		// Until LoadEnscryptTBLBundle2 succeeds, tables come from Resources by full path;
		// afterwards only the file part is used, e.g. "Data/ItemTable" loads "ItemTable" from the
		// bundle.
		if(m_TBL_Bundle == null)
		{
			return Resources.Load(DataName);
		}
		else
		{
			//경로에서 파일명만 떼어 TBL 파일을 불러온다.
			string tblFileName = Path.GetFileName(DataName);

			return m_TBL_Bundle.Load(tblFileName);
		}
	}

	/// <summary>
	/// Returns null both when the resource is missing and when the instantiated clone is not a
	/// GameObject.
	/// </summary>
	public GameObject LoadDataFromResourceFolder(string FileName)
	{
        Object go = Resources.Load(FileName);

		if (go == null)
		{
			Debug.LogError("Resource Load File Not Found : " + FileName);
			return null;
		}

        return GameObject.Instantiate(go) as GameObject;
	}

    /// <summary>
    /// With bInstantiate false the loaded asset itself is returned, as the sound loader does.
    /// </summary>
    public Object LoadDataFromResourceFolder_Object(string FileName, bool bInstantiate = true)
    {
        Object go = Resources.Load(FileName);

        if (go == null)
		{
            Debug.LogWarning("File Not Found : " + FileName);
            return null;
		}

        if (bInstantiate)
            return GameObject.Instantiate(go);
        else
            return go;
    }

    /// <summary>
    /// Bundles opened here are not cached, so each call opens the file again and releases it once
    /// the clone exists.
    /// </summary>
    public GameObject LoadData(string FileName)
	{
        if (FileName.Length == 0)
            return null;

        //에디터 모드라면 리소스 폴더에서 읽을것
        if (Application.isEditor && GlobalData.GetAssetPatchManager().isPatchEditorTest() == false)
        {
            string file = FileName;
            return LoadDataFromResourceFolder(file);
        }

        // GetAssetBundleFileURL gives a full path; only its lower-case file name, e.g.
        // "ui_shop.unity3d", is matched against the listing, and fileNameOut returns the listed
        // spelling used to open the file.
        string fileUrl = GetAssetBundleFileURL(FileName);
        string fileName = Path.GetFileName(fileUrl);
        string fileNameOut; 
		bool bAssetBundleExist = Is_AssetBundleFileExist(fileName , out fileNameOut);

        if( bAssetBundleExist == false)
		{
			return LoadDataFromResourceFolder(FileName);
        }

		AssetBundle m_AssetBundle = null;

		m_AssetBundle = AssetBundle.CreateFromFile( Application.persistentDataPath + "/PatchData/" +fileNameOut);		

        // Unlike LoadData_Object, a bundle without a main asset returns null here instead of
        // falling back to Resources.
        if (m_AssetBundle == null || m_AssetBundle.mainAsset == null)
		{
			Debug.LogError("Asset Bundle Not Found : " + FileName);
			GlobalData.GetLevelManager().ReportLogFile("CANT FIND ASSET : " + FileName);
			return null;
        }

		GameObject assetbundleObject = GameObject.Instantiate(m_AssetBundle.mainAsset) as GameObject;

		//성능을 위해 직접 에셋번들을 unload 시켜준다.
		m_AssetBundle.Unload(false);
		return assetbundleObject;
	}

    /// <summary>
    /// Without bUnload the opened bundle stays cached for later calls. With bUnload it is unloaded
    /// after instantiating, and it is dropped from the cache if an earlier call stored it.
    /// </summary>
    public Object LoadData_Object(string FileName ,  bool bUnload = false)
	{
        if (FileName.Length == 0)
            return null;

        if (Application.isEditor && GlobalData.GetAssetPatchManager().isPatchEditorTest() == false)
        {
            string file = FileName;
            return LoadDataFromResourceFolder_Object(file);
        }

	    string fileUrl = GetAssetBundleFileURL(FileName);
		string fileName = System.IO.Path.GetFileName(fileUrl);

		string fileNameOut;
		bool bAssetBundleExist = Is_AssetBundleFileExist(fileName, out fileNameOut);

		if(bAssetBundleExist == false)
		{
			Debug.LogError("Asset Bundle Not Found1 : " + fileUrl + "," + fileNameOut);
            return LoadDataFromResourceFolder_Object(FileName);
		}

        AssetBundle m_AssetBundle = null;

        // A cache hit skips the disk read entirely.
        if (!dicCurrentLoaded_AssetBundle.TryGetValue(fileNameOut , out m_AssetBundle))
        {
            m_AssetBundle = AssetBundle.CreateFromFile(Application.persistentDataPath + "/PatchData/" + fileNameOut);

            if (m_AssetBundle != null && bUnload == false)
                dicCurrentLoaded_AssetBundle.Add(fileNameOut, m_AssetBundle);
        }

        if (m_AssetBundle == null || m_AssetBundle.mainAsset == null)
        {
            Debug.LogError("Asset Bundle Not Found2 : " + fileUrl + "," + fileName);
            return LoadDataFromResourceFolder_Object(FileName);
        }

        // A missing bundle or missing main asset falls back to Resources above.
        Object obj = GameObject.Instantiate(m_AssetBundle.mainAsset);

        if (bUnload)
        {
            m_AssetBundle.Unload(false);
            if (dicCurrentLoaded_AssetBundle.ContainsKey(fileNameOut)) dicCurrentLoaded_AssetBundle.Remove(fileNameOut);
        }

        return obj;
	}

    /// <summary>
    /// Returns the bundle's main asset itself without instantiating it. The bundle is always cached
    /// and is never unloaded here; UnLoad_Stacked_Bundle releases it.
    /// </summary>
    public Object LoadData_Object_Sound(string FileName)
    {
        if (FileName.Length == 0)
            return null;

        if (Application.isEditor && GlobalData.GetAssetPatchManager().isPatchEditorTest() == false)
        {
            string file = FileName;
            return LoadDataFromResourceFolder_Object(file, false);
        }

        string fileUrl = GetAssetBundleFileURL(FileName);
        string fileName = System.IO.Path.GetFileName(fileUrl);

        string fileNameOut;

        bool bAssetBundleExist = Is_AssetBundleFileExist(fileName, out fileNameOut);

        if (bAssetBundleExist == false)
        {
            return LoadDataFromResourceFolder_Object(FileName, false);
        }

        AssetBundle m_AssetBundle = null;

        if (!dicCurrentLoaded_AssetBundle.TryGetValue(fileNameOut, out m_AssetBundle))
        {
            m_AssetBundle = AssetBundle.CreateFromFile(Application.persistentDataPath + "/PatchData/" + fileNameOut);

            if (m_AssetBundle != null)
                dicCurrentLoaded_AssetBundle.Add(fileNameOut, m_AssetBundle);
        }

        if (m_AssetBundle == null || m_AssetBundle.mainAsset == null)
        {
            Debug.LogError("Asset Bundle Not Found : " + FileName);
            return LoadDataFromResourceFolder_Object(FileName, false);
        }

		return m_AssetBundle.mainAsset;
	}

    /// <summary>
    /// Unload(true) destroys everything loaded from each kept bundle, including sound assets handed
    /// out by LoadData_Object_Sound, before the dictionary is emptied.
    /// </summary>
    public void UnLoad_Stacked_Bundle()
    {
        AssetBundle assetBundle = null;
        foreach (string key in dicCurrentLoaded_AssetBundle.Keys)
        {
            if (dicCurrentLoaded_AssetBundle.TryGetValue(key, out assetBundle))
            {
                if (assetBundle != null)
                {
                    assetBundle.Unload(true);
                }
            }
        }

        dicCurrentLoaded_AssetBundle.Clear();
    }
	

	/// <summary>
	/// Holds the decrypted table bytes between LoadEnscryptTBLBundle1 and LoadEnscryptTBLBundle2.
	/// </summary>
	byte[] DecryptedData = null;
	
	//암호화 테이블 번들을 메모리에 얻어온다.
	public IEnumerator LoadEnscryptTBLBundle1()
	{
		if(m_TBL_Bundle == null)
		{
			www = new WWW("file:///" + Application.persistentDataPath + "/PatchData/AssetBundle_NEW_TBL.unity3d");
			
			yield return www;
			
			byte[] encryptedData = www.bytes;

			DecryptedData = EncryptSteam.Decrypt2byte(encryptedData);
			//메모리를 유지해 줘야 한다. 실제 AB를 생성하는 작업은 LoadEnscryptTBLBundle2()에서 한다.
			www.Dispose();
		}
	}
	
	//암호화 테이블번들 1단계 작업을 처리한후 호출해 주어야 한다.
	public IEnumerator LoadEnscryptTBLBundle2()
	{
		// If the bundle cannot be created, m_TBL_Bundle stays null and the bytes are kept, so
		// LoadTBL goes on using Resources.
		AssetBundleCreateRequest req = AssetBundle.CreateFromMemory(DecryptedData);

		yield return req;
		
		if(req.assetBundle != null)
		{
			//테이블 저장과 번들을 해제하지 않는 이유는 테이블에 대한 접근 모든경우에 AB로 읽도록 수정했으므로 해제하면 참조 에러가 발생합니다.
			//결론 해제하지 마세요.
			
			m_TBL_Bundle = req.assetBundle;
			
			DecryptedData = null;
		}
	}
	
	/// <summary>
	/// Counts bundles saved by the plain download path plus each completed zip extraction;
	/// UnloadAll resets it.
	/// </summary>
	uint DownCount = 0;	

	private bool bUnzipStart = false;

    /// <summary>
    /// On error the flag is set and the throw ends the coroutine. In unzip mode the archive is
    /// written unchanged and is not counted; ExtractZipFile counts it after extraction.
    /// </summary>
    public IEnumerator DownloadAssetBundle_AndSave(string url ,  bool bUnzip = false)
	{
		bUnzipStart = false;

        www = new WWW(url);
        yield return www;
		
        if (www.error != null)
		{	
			m_NetworkDownFail = true;
			throw new System.Exception("WWW download:" + www.error);
		}

		//대용량 압축 파일에서 번들 파일을 꺼내는 구조일 경우 압축을 해제해 준다.
		if(bUnzip)
		{
			// In unzip mode the zip is saved as downloaded, for ExtractZipFile; www is kept alive
			// until SetDone disposes it.
			bUnzipStart = true;
			
			//압축 해제 프로그레스는 0에서부터 시작한다.
			unZipProgress = 0.0f;
			File.WriteAllBytes(Application.persistentDataPath + "/PatchData/" + Path.GetFileName(url), www.bytes);
		
			yield return null;
		}
		else
		{
			//AssetBundle 다운로드 갯수 
			DownCount++;
	
			SaveAssetBundle( www.bytes,  Path.GetFileName(url) );	
			
			www.Dispose();
			www = null;
		}
	}		

	/// <summary>
	/// Names containing "TBL" (case-sensitive) are copied into a memory stream and handed to
	/// EncryptSteam.EncryptMemStream along with the target path. All other files are written as raw
	/// bytes, and FileMode.Create overwrites any existing copy.
	/// </summary>
	void SaveAssetBundle( byte[] byteData , string fileName )
	{
		if(fileName.Contains("TBL")){//TBL 파일은 디비와 같은 폴더에 따로 저장
			
			//FileStream으로 파일을 생성해서 byte로 변형된 파일을 저장합니다.

			MemoryStream memStream = new MemoryStream();
			BinaryWriter memWriter = new BinaryWriter(memStream);
			
			string m_TDATA_PATH = Application.persistentDataPath + "/PatchData";
			
			memWriter.Seek(0, SeekOrigin.Begin);
			memWriter.Write(byteData, 0, byteData.Length);
			memWriter.Flush();
			
			memStream.Flush();
			
			EncryptSteam.EncryptMemStream(memStream, m_TDATA_PATH + "/" + fileName , false);
			
			memWriter.Close();
			memStream.Close();
		}else{//TBL파일만 암호화 저장
			string m_TDATA_PATH = Application.persistentDataPath + "/PatchData";
			
			//FileStream으로 파일을 생성해서 byte로 변형된 파일을 저장합니다.
			FileStream file = new FileStream(m_TDATA_PATH + "/" + fileName, FileMode.Create); 
			file.Seek(0, SeekOrigin.Begin);
			file.Write(byteData, 0, byteData.Length);
			file.Flush();
			file.Close();
		}
	}
	
	//누적된 다운로드된 에셋번들 파일의 갯수를 얻어옴.
	public uint Get_Download_AssetCount()
	{
		return DownCount;
	}
	
	/// <summary>
	/// Reports 0 when no request is held, e.g. after a plain download has been disposed.
	/// </summary>
	public float GetCurDownloadProgress()
	{
		if( www == null )
			return 0.0f;
		
		return www.progress;
	}
	
	public bool IsDone()
	{
		return m_Done;
	}
	
	/// <summary>
	/// Also releases the unzip stream and the shared WWW; in unzip mode this is where the
	/// downloaded request is finally disposed.
	/// </summary>
	public void SetDone( bool bDone )
	{
		m_Done = bDone;
		
		if( unZipFileStream != null )
		{
			unZipFileStream.Dispose();
			unZipFileStream = null;			
		}
		
		if( www != null )
		{
			www.Dispose();
			www = null;
		}
	}	

	//PatchData 폴더 안에 있는 에셋번들을 로컬 폴더에서 읽어와 리스트를 만듭니다.
	public IEnumerator SetUp_AssetBundleFlieList()
	{
		//리스트 초기화
		m_AssetBundleFlieList.Clear();
		
        MonoBehaviourExtend monoGameManager = GlobalData.GetGameManager();

        // Directory.GetFiles lists only files directly in PatchData, not subfolders; if the folder
        // is missing, the list stays empty.
        string URL = Application.persistentDataPath + "/PatchData/";

		//로딩이 필요한 에셋번들파일이 들어있는 디렉토리 목록을 읽습니다.
		if (Directory.Exists(URL) == true)
		{
			string[] fileList = Directory.GetFiles (URL);
			
			//프레임 딜레이 방지용 yield return 처리
			yield return null;
			
			//읽은 파일 목록의 파일명을 리스트에 넣는다.
			for(int i = 0 ; i < fileList.Length ; ++i)
			{
				m_AssetBundleFlieList.Add( Path.GetFileName( fileList[i] ) );						
			}
		}
		
		yield return null;
	}
	
	//에셋번들 리스트를 읽어서 내가 찾는 에셋번들 파일이 있는지를 확인함.
	public bool Is_AssetBundleFileExist( string fileName , out string fileNameOut)
	{
		// Only the listed names are lowercased, so fileName must already be lower case, as
		// GetAssetBundleFileURL produces; the first match wins.
		fileNameOut = string.Empty;

		//PatchData 안에 들어 있는 에셋번들 파일을 모두 조사한다.
		for(int i = 0 ; i < m_AssetBundleFlieList.Count ; ++i)
		{
			if(m_AssetBundleFlieList[i].ToLower() == fileName)		//검색한 파일이 존재함.
			{
				fileNameOut = m_AssetBundleFlieList[i];

				return true;
			}
		}
		
		return false;
	}

    /// <summary>
    /// Same search, but it always answers false in the editor without the patch test, matching the
    /// Resources-only loading there.
    /// </summary>
    public bool Is_AssetBundleFileExist(string fileName)
    {
        if (Application.isEditor && GlobalData.GetAssetPatchManager().isPatchEditorTest() == false)
        {
            return false;
        }

        //PatchData 안에 들어 있는 에셋번들 파일을 모두 조사한다.
        for (int i = 0; i < m_AssetBundleFlieList.Count; ++i)
        {
            if (m_AssetBundleFlieList[i].ToLower() == fileName)      //검색한 파일이 존재함.
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Splits the path on "/" from the end, then joins the parts in original order with "_". For
    /// example, "UI/Shop/Main" splits into Main, Shop, UI, joins to "UI_Shop_Main", and becomes
    /// PatchData/ui_shop_main.unity3d. A path with no slash keeps its single part.
    /// </summary>
    public string GetAssetBundleFileURL(string fileURL)
    {
        string assetBundleFileName = string.Empty;
        string scriptFileName = fileURL;
        List<string> strSplit = new List<string>();

        while (true)
        {
            var index = scriptFileName.LastIndexOf("/");

            if (scriptFileName.LastIndexOf("/") == -1)
            {
                strSplit.Add(scriptFileName);
                break;
            }
            else
            {
                var strData = scriptFileName.Substring(index + 1);
                scriptFileName = scriptFileName.Substring(0, index);
                strSplit.Add(strData);
            }
        }

        for (int i = strSplit.Count - 1; i >= 0; --i)
        {
            assetBundleFileName += (i == strSplit.Count - 1 ? string.Empty : "_") + strSplit[i];
        }
		
		assetBundleFileName = assetBundleFileName.ToLower();
				
		string fileNames = Application.persistentDataPath + "/PatchData/" + assetBundleFileName + ".unity3d";

        return fileNames;
    }			
	
	#region UNITY_ASSET_BUNDLE_DOWNLOAD
	
	public bool IsUnzipStart()
	{
		return bUnzipStart;
	}
	
	MemoryStream unZipFileStream;

	float unZipProgress;
	
	/// <summary>
	/// Reads entries from unZipFileStream and writes each under PatchData, skipping any whose
	/// combined path resolves outside that folder.
	/// </summary>
	public void UnzipFromStream ()
	{
		string folderFullPath = Application.persistentDataPath + "/PatchData/" ;
			
			ZipInputStream zipStream = new ZipInputStream(unZipFileStream);
			
			ZipEntry entry;
			while ((entry = zipStream.GetNextEntry()) != null)
			{
				string fileFullName = entry.Name;	//풀 경로 와 파일명
				byte[] byteBuffer = new byte[4096];             //4Kb
			
				string destinationPath = Path.Combine(folderFullPath,fileFullName);
				if (!IsPathInsideFolder(folderFullPath, destinationPath))
				{
					continue;
				}
				string destinationDir  = Path.GetDirectoryName(destinationPath);
			
				// create directory
				if (destinationDir.Length > 0)
				{
					Directory.CreateDirectory(destinationDir);
				}
				using (FileStream streamWriter = File.Create(destinationPath))
					{
						StreamUtils.Copy(zipStream, streamWriter, byteBuffer);
					}
			}
			
			//메모리 스트림을 해제한다.
			zipStream.Dispose();
	}

	/// <summary>
	/// A separator is appended so that a sibling such as "PatchDataX" does not count as inside
	/// "PatchData"; the comparison is ordinal and so case-sensitive.
	/// </summary>
	private static bool IsPathInsideFolder(string folderPath, string targetPath)
	{
		string basePath = Path.GetFullPath(folderPath);
		if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) && !basePath.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
		{
			basePath += Path.DirectorySeparatorChar;
		}
		return Path.GetFullPath(targetPath).StartsWith(basePath, System.StringComparison.Ordinal);
	}
	
	//압축을 해제하고 완료하기 까지 기다림	
	public IEnumerator ExtractZipFile(string targetDirectory, int bufferSize = 262144)
	{        
        //원본 압축파일 경로 전체- 사본을 로컬 폴더 패치데이터에 저장한다.
		string folderFullPath = Application.persistentDataPath + "/PatchData/";

        //압축해제 결과 파일을 쓸 스트림 선언
        FileStream fs = null;

        // The targetDirectory argument is the zip file's path. Entries are written into PatchData,
        // and progress is uncompressed bytes written divided by the zip's size. That ratio can
        // pass 1.0: a 10 MB zip that expands to 25 MB ends at 2.5.
        ZipFile zf = null;
        try
        {
            //압축해제할 원본 파일스트림
		    FileStream fileStreamIn = File.OpenRead (targetDirectory);

            //압축 해제할 원본 파일스트림 
			uint infileSize = (uint) fileStreamIn.Length;
			
            //원본 파일을 ZipFile로 연다.
			zf = new ZipFile (fileStreamIn);
            //전체 압축해제 완료 사이즈
			uint totalSize = 0;
            //읽을 버퍼 사이즈
			int size = 0;
            //버퍼 사이즈
            byte[] buffer = new byte[1024];
			ZipEntry currEntry;
	
			// Enumerate through the things in the thing			
			IEnumerator currEnumerator = zf.GetEnumerator ();
			
			while (currEnumerator.MoveNext ()){
				
                //현재 접근한 압축파일 내부 파일
				currEntry = (ZipEntry)currEnumerator.Current;

				// Directory entries are skipped; folders are created from each file's own path
				// instead.
				if (currEntry.IsFile) {

                    //파일명
					string srcEntryName = currEntry.Name;
					
                    //폴더 존재하지 않으면 생성
					string destinationPath = Path.Combine(folderFullPath,srcEntryName);
					// Both the combined path and the concatenated path actually used for writing
					// must stay inside PatchData.
					if (!IsPathInsideFolder(folderFullPath, destinationPath) || !IsPathInsideFolder(folderFullPath, folderFullPath + srcEntryName))
					{
						continue;
					}
					string destinationDir  = Path.GetDirectoryName(destinationPath);
					// create directory
					if (destinationDir.Length > 0)
					{
						Directory.CreateDirectory(destinationDir);
					}					
					
					srcEntryName = folderFullPath+ srcEntryName;
					
					//UnZip 할 폴더에 새로운 파일로 저장한다.
					fs = new FileStream (srcEntryName, FileMode.Create);
                    //압축된 파일로 부터 입력 스트림을 만든다.
                    Stream str = zf.GetInputStream(currEntry);

					//처리 완료된 사이즈
					while ((size = str.Read (buffer, 0, buffer.Length)) != 0) 
					{
						fs.Write (buffer, 0, size);
						
						totalSize+=(uint)size;
						
						this.unZipProgress = (float) ((float)totalSize / (float)infileSize);

						// Yields after every 1 KB chunk, so a 1 MB entry spreads over about 1024
						// frames.
						yield return null;
					}
					
					if(fs != null) 
                    {
                        fs.Close();
                        fs = null;
                        // Each finished file is closed and a garbage collection is forced before
                        // the next entry.
                        System.GC.Collect();
                    }
				}
				yield return null;
			}//while문 end
			// Reached only after every entry is handled; an exception skips the count.
			DownCount++;
        }
        finally
        {//finally문은 예외처리에서 사용한 모든 자원은 해제해 준다.
            // Runs on exceptions and when the coroutine is stopped early, so a half-written file
            // and the zip are still closed.
            if (fs != null)
            {
                fs.Close();
                fs = null;
            }

            if (zf != null)
            {
                zf.Close();
                zf = null;
            }
        }
	}
	
	public float GetUnZipProgress()
	{
		return unZipProgress;
	}
	
	#endregion	
}
