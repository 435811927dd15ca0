/*
 * Stores and retrieves one save file in an S3 bucket using hand-built HTTP requests signed with
 * HMAC-SHA1. AmazonManager is the game-facing singleton: it takes the file name and folder from
 * SQLManager, calls the amazon class, and turns results into callbacks and popups. The amazon
 * class issues GET, PUT and DELETE requests for that object. Each request is created by
 * AmazonUtil.GetRequest and then signed by AmazonUtil.AddAuthorization, which must run after every
 * header is set because the signature covers those headers. AmazonUtil.TransferStream copies
 * bodies between the local file and the network, then closes both streams.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Globalization;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Net;
using System.Net.Security;
using System.IO;
using System.Text;

class AmazonManager : Singlton<AmazonManager>
{
    /// <summary>
    /// Cached result of the last CheckSavedData call; false until that method has run.
    /// </summary>
    bool bExistFile;
    amazon s3 = new amazon();

    public  AmazonManager()
    {
    }

    public bool IsExistSavedData()
    {
        return bExistFile;
    }

    // Amazon 에 저장되어 있는데이터 체크
    public bool CheckSavedData()
    {
        // Only the file name becomes the remote object key; the search ignores the folder
        // argument.
        string strPath = SQLManager.m_RootPath;
        string strFileName = SQLManager.m_FilePath;
        // Any failed request, including a missing object, reports false here.
        bExistFile = s3.SearchDataAmazonS3Request(strFileName, strPath);
        return bExistFile;
    }

    public void SendAmazon(Action<bool> call)
    {
    }

    /// <summary>
    /// Every S3 call here is synchronous, so this blocks until the download finishes or its 50000
    /// ms (50 second) timeout expires.
    /// </summary>
    public void ReceiveAmazon(Action<bool> call)
    {
        string strPath = SQLManager.m_RootPath;
        string strFileName = SQLManager.m_FilePath;
        // The game data store is closed before the local file at the same path is opened for
        // writing.
        GlobalData.GetLevelManager().m_GameDataStorage.CloseDB();
        AMAZON_RESULT ar = s3.ReceiveAmazonS3Request(strFileName, strPath);
        // The loading UI is hidden before the callback runs, whether the download succeeded or
        // failed.
        GameUI.ActiveLoadingUI(false, string.Empty);

        // The caller learns the outcome before the remote copy is deleted, so a later DELETE
        // failure cannot change what was reported.
        call.Invoke(ar == AMAZON_RESULT.SUCCESS ? true : false);

        if (ar == AMAZON_RESULT.SUCCESS)
        {
            // After a successful download the remote object is removed, so a later CheckSavedData
            // reports no saved data.
            s3.DeleteAmazonS3Request(strFileName, strPath);
        }
        else
        {
            ShowErrorpopup(ar);
        }
    }

    /// <summary>
    /// DeleteAmazonS3Request swallows failures, so the caller gets no outcome.
    /// </summary>
    public void DeleteAmazon()
    {
        string strPath = SQLManager.m_RootPath;
        string strFileName = SQLManager.m_FilePath;
        s3.DeleteAmazonS3Request(strFileName, strPath);
    }

    /// <summary>
    /// Hides the loading UI again and shows an OK popup for three result values; any other value
    /// shows nothing.
    /// </summary>
    void ShowErrorpopup(AMAZON_RESULT error)
    {
        GameUI.ActiveLoadingUI(false, string.Empty);

        switch(error)
        {
            case AMAZON_RESULT.NOT_EXIST_LOCAL_FILE:
                {
                    GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(string.Empty, "Amazon Error 1", true, null, null, string.Empty));
                }
                break;

            case AMAZON_RESULT.NOT_EXIST_AMAZON_FILE:
                {
                    // Only this case uses a localized string table entry; the other two show fixed
                    // text.
                    GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(string.Empty, BCommonStringTBL.GetStringG(1060119), true, null, null, string.Empty));
                }
                break;

            case AMAZON_RESULT.EXIST_LOCAL_FILE:
                {
                    GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(string.Empty, "Amazon Error 3", true, null, null, string.Empty));
                }
                break;
        }
    }

    /// <summary>
    /// The GameObject argument is ignored.
    /// </summary>
    public void GoLogoScene(GameObject go)
    {
        GlobalData.GetLevelManager().PushScene(GameScene.LogoScene, false);
    }

    /// <summary>
    /// In a player build the process is killed outright; in the editor that would end the editor
    /// itself, so it returns to the logo scene instead.
    /// </summary>
    void OkExitGame(GameObject go)
    {
        if(false == Application.isEditor)
        {
            System.Diagnostics.Process.GetCurrentProcess().Kill();
            Application.Quit();
        }
        else
        {
            GlobalData.GetLevelManager().PushScene(GameScene.LogoScene, false);
        }
    }
}


public class amazon
{
    private static readonly String BUCKET = "example-bucket";
    /// <summary>
    /// The URL puts the bucket in the host name, while the signed resource path built by
    /// MakeCanonicalString still starts with the bucket.
    /// </summary>
    private static readonly String AWS_S3_URL = "https://" + BUCKET + ".s3.amazonaws.com:443/";
    public static readonly String AWS_ACCESS_KEY_ID = "YOUR_AWS_ACCESS_KEY_ID";
    public static readonly String AWS_SECRET_ACCESS_KEY = "YOUR_AWS_SECRET_ACCESS_KEY";
    public amazon()
    {

    }

    public AMAZON_RESULT SendAmazonS3Request(string itemName, string path)
    {
        // ServicePointManager holds this callback process-wide, so setting it here affects every
        // HTTPS request made afterwards.
        ServicePointManager.ServerCertificateValidationCallback = Validator;
        try
        {
            if (!File.Exists(path + "/" + itemName))
                return AMAZON_RESULT.NOT_EXIST_LOCAL_FILE;

            Stream sourceStream = File.OpenRead(path + "/" + itemName);
            // A timeout of -1 means no timeout, and the length is passed up front because
            // GetRequest turns off write buffering.
            HttpWebRequest request = AmazonUtil.GetRequest(AWS_S3_URL + itemName, "PUT", -1, "text/plain", sourceStream.Length);
            

            if(null == request.ClientCertificates)
            {
                return AMAZON_RESULT.NOT_EXIST_AMAZON_FILE;
            }

            // Signing must follow GetRequest so that the x-amz-acl header and content type it set
            // are included.
            AmazonUtil.AddAuthorization(BUCKET, itemName, request);
           
            Stream subStream = request.GetRequestStream();
            using (subStream)
            {
                return AmazonUtil.TransferStream(sourceStream, subStream);
            }
        }
        catch(WebException we)
        {
            // Network and HTTP errors are all reported as NOT_EXIST_AMAZON_FILE; other exception
            // types propagate to the caller.
            return AMAZON_RESULT.NOT_EXIST_AMAZON_FILE;
        }
    }

    public AMAZON_RESULT ReceiveAmazonS3Request(string itemName, string path)
    {
        ServicePointManager.ServerCertificateValidationCallback = Validator;

        try
        {
            // OpenWrite creates the file if it is absent; the file is truncated only after a
            // response arrives.
            Stream dest = File.OpenWrite(path + "/" + itemName);
            using (dest)
            {
            HttpWebRequest request = AmazonUtil.GetRequest(AWS_S3_URL + itemName, "GET", 50000, string.Empty, 0);
            
            if(null == request.ClientCertificates)
            {
                return AMAZON_RESULT.NOT_EXIST_AMAZON_FILE;
            }

            AmazonUtil.AddAuthorization(BUCKET, itemName, request);
            

            // A non-success status such as 404 throws WebException and lands in the catch below.
            HttpWebResponse response = request.GetResponse() as HttpWebResponse;

            Stream s = response.GetResponseStream();
            // Truncating matters when an old local file is longer: an old 3000-byte file
            // overwritten by 2000 bytes would otherwise keep its last 1000 bytes.
            dest.SetLength(0);
            return AmazonUtil.TransferStream(s, dest);
            }
        }
        catch(WebException we)
        {
            return AMAZON_RESULT.NOT_EXIST_AMAZON_FILE;
        }
    }

    /// <summary>
    /// Does not set the certificate callback and relies on whichever one was last assigned;
    /// failures are swallowed.
    /// </summary>
    public void DeleteAmazonS3Request(string itemName, string path)
    {
        try
        {
            HttpWebRequest request = AmazonUtil.GetRequest(AWS_S3_URL + itemName, "DELETE", 50000, string.Empty, 0);
            AmazonUtil.AddAuthorization(BUCKET, itemName, request);
            
            using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
            {
                Stream s = response.GetResponseStream();
            }
        }
        catch (WebException we)
        {
        }
    }

    /// <summary>
    /// Existence is tested with a full GET; the body is never read, and disposing the response
    /// closes it.
    /// </summary>
    public bool SearchDataAmazonS3Request(string itemName, string path)
    {
        ServicePointManager.ServerCertificateValidationCallback = Validator;

        try
        {
            HttpWebRequest request = AmazonUtil.GetRequest(AWS_S3_URL + itemName, "GET", 50000, string.Empty, 0);

            if(null == request.ClientCertificates)
            {
                return false;
            }

            AmazonUtil.AddAuthorization(BUCKET, itemName, request);

            using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
            {
                Stream s = response.GetResponseStream();
            }
        }
        catch (WebException we)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Accepts a server certificate only when the chain, name and availability checks all passed.
    /// </summary>
    public static bool Validator(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
    {
        return sslPolicyErrors == SslPolicyErrors.None;
    }
}

/// <summary>
/// Orders canonical header names by culture-aware comparison; a null first argument sorts before
/// everything, even another null, and a null second argument sorts after.
/// </summary>
public class StringComparer : IComparer<string>
{
	private CompareInfo compareInfo;
	private CompareOptions compareOptions;

	public StringComparer(CompareInfo compareInfo, CompareOptions compareOptions)
	{
		this.compareInfo = compareInfo;
		this.compareOptions = compareOptions;
	}

	public int Compare(string a, string b)
	{
		if (a == null)
		{
			return -1;
		}
		if (b == null)
		{
			return 1;
		}
		return this.compareInfo.Compare(a, b, this.compareOptions);
	}
}

public class AmazonUtil
{
    public static readonly String ALTERNATIVE_DATE_HEADER = "x-amz-date";
    public static readonly String AMAZON_HEADER_PREFIX = "x-amz-";

    public static String GetHttpDate()
    {
        string msg = DateTime.UtcNow.ToString("ddd, dd MMM yyyy HH:mm:ss ", CultureInfo.InvariantCulture) + "GMT";
        return msg;
    }

    public static string MakeCanonicalString(string verb, string bucketName, string key, SortedList<string, string> headers)
    {
        StringBuilder buf = new StringBuilder();

        buf.Append(verb);
        buf.Append("\n");

        // Invariant culture with StringSort puts, for example, content-md5, content-type, date and
        // then x-amz-* names in that order.
        StringComparer cmp = new StringComparer(CompareInfo.GetCompareInfo(String.Empty), CompareOptions.StringSort);
        SortedList<string, string> cheaders = new SortedList<string, string>(cmp);
        if (null != headers)
        {

            foreach (String key2 in headers.Keys)
            {
                // Names are lowercased so matching and sorting ignore their original case; two
                // names differing only in case would make Add throw.
                String k = key2.ToLower();
                if (k.Equals("content-type")
                        || k.Equals("content-md5")
                        || k.Equals("date")
                        || k.StartsWith(AMAZON_HEADER_PREFIX))
                {
                    cheaders.Add(k, headers[key2]);
                }
            }
        }

        //Use the x-amz-date instead and set the Date to the empty string, if available
        if (cheaders.ContainsKey(ALTERNATIVE_DATE_HEADER))
        {
            // Add throws if a date header was already collected, so callers signing with
            // x-amz-date must not also pass Date.
            cheaders.Add("date", String.Empty);
        }


        //Required headers if not specified
        String[] requiredHeaders = { "content-type", "content-md5" };
        // Empty values keep a line for MD5 and type in the string even when those headers are
        // absent, because each has a fixed position.
        for (int i = 0; i < requiredHeaders.Length; i++)
        {
            if (cheaders.IndexOfKey(requiredHeaders[i]) == -1)
            {
                cheaders.Add(requiredHeaders[i], String.Empty);
            }

        }

        // Standard headers contribute only their value, and x-amz-* headers contribute name:value
        // with the value trimmed. For a PUT the result is PUT, an empty MD5 line, text/plain, an
        // empty date line, x-amz-acl:private, x-amz-date:<date>, then /bucket/key.
        foreach (string ch in cheaders.Keys)
        {

            if (ch.StartsWith(AMAZON_HEADER_PREFIX))
            {
                buf.Append(ch).Append(":").Append(cheaders[ch].Trim());
            }
            else
            {
                buf.Append(cheaders[ch]);
            }
            buf.Append("\n");
        }


        // The resource path is /bucket/key, or /key when the bucket is empty, or just / when both
        // are empty.
        buf.Append("/");
        if (bucketName != null && !bucketName.Equals(String.Empty))
        {
            buf.Append(bucketName);
            buf.Append("/");
        }

        if (!string.IsNullOrEmpty(key))
        {
            buf.Append(key);
        }

        return buf.ToString();


    }

    public static AMAZON_RESULT TransferStream(Stream Source, Stream Dest)
    {
        // Copies in 1024-byte chunks until Read returns 0, so a 2500-byte source takes reads of
        // 1024, 1024, 452 and then 0. Both streams are closed only when the copy completes; any
        // exception from either side becomes NOT_EXIST_AMAZON_FILE.
        byte[] readBuffer = new byte[1024];
        int count = 0;
        try
        {
            for(;;)
            {
                count = (int)Source.Read(readBuffer, 0, readBuffer.Length);

                if (count == 0)
                    break;
                
                Dest.Write(readBuffer, 0, count);
            }

            Source.Close();
            Dest.Close();
        }
        catch(Exception ex)
        {
            return AMAZON_RESULT.NOT_EXIST_AMAZON_FILE;
        }

        return AMAZON_RESULT.SUCCESS;
    }

    /// <summary>
    /// Builds an unsigned request; AddAuthorization must be called on it next.
    /// </summary>
    public static HttpWebRequest GetRequest(string url, string method, int timeout, string contentType, long contentlength)
    {
        HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;

        // With buffering off the body is streamed directly, which requires ContentLength to be set
        // before writing.
        request.AllowWriteStreamBuffering = false;
        request.AllowAutoRedirect = false;
      
        request.UserAgent = "Amazon S3 CSharp Library";

        request.Method = method;
        request.Timeout = timeout;
        request.ContentType = contentType;
        request.ContentLength = contentlength;
        // Only uploads get a private ACL header, and because its name starts with x-amz- it
        // becomes part of the signed string.
        if(method == "PUT")
        {
            request.Headers.Add("x-amz-acl", "private");
        }

        return request;
    }

	public static void AddAuthorization(string buket, string key, WebRequest request)
	{
        // The request date is sent as x-amz-date, which MakeCanonicalString signs in place of
        // Date.
        if (request.Headers[ALTERNATIVE_DATE_HEADER] == null)
        {
            request.Headers.Add(ALTERNATIVE_DATE_HEADER, AmazonUtil.GetHttpDate());
        }

        // Copies every current header so the signature covers them; headers added after this call
        // are not signed.
        SortedList<string, string> hh = new SortedList<string, string>();
        foreach(String key2 in request.Headers)
        {
            hh.Add(key2, request.Headers[key2]);
        }

        // Content-Type is taken from the request property when the header collection lacks it.
        if (!hh.ContainsKey("Content-Type"))
        {
            hh.Add("Content-Type", request.ContentType);
        }

        UTF8Encoding encoding = new UTF8Encoding();
        String canonicalString = MakeCanonicalString(request.Method, buket, key, hh);

        // The signature is HMAC-SHA1 over the UTF-8 canonical string, keyed with the secret key,
        // Base64 encoded and sent as AWS id:signature.
        HMACSHA1 hmacSha1 = new HMACSHA1(encoding.GetBytes(amazon.AWS_SECRET_ACCESS_KEY));
        string auth = Convert.ToBase64String(hmacSha1.ComputeHash(encoding.GetBytes(canonicalString.ToCharArray())));

        request.Headers.Add(HttpRequestHeader.Authorization, "AWS " + amazon.AWS_ACCESS_KEY_ID + ":" + auth);
    }
}
