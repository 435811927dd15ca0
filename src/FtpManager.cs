/*
 * Creates folders on an FTP server and uploads stream contents to it through FtpWebRequest, with
 * each method returning a bool for success. LogManager calls CreateDirectory on a dated folder
 * first, then UploadContent into that folder. The class keeps no state between calls.
 */
using UnityEngine;


using System;
using System.IO;
using System.Net;
using System.Net.Sockets;


public class FtpManager : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
	}
	
	public bool CreateDirectory(string TargetUrl, string userIdentity, string userPassword)
	{
		try 
		{
			FtpWebRequest request = WebRequest.Create(new Uri(TargetUrl)) as FtpWebRequest;
			// The `as` cast gives null when the URL's scheme does not produce an FTP request, so
			// such a URL returns false instead of throwing.
			if(request == null)
			{  
				return false;   
			}
			request.Method   =   WebRequestMethods.Ftp.MakeDirectory;  
			request.Credentials = new NetworkCredential(userIdentity, userPassword);
			FtpWebResponse   response   =   request.GetResponse()   as   FtpWebResponse;
			if(response == null)
				return false;     
			response.Close();
			return true;
		}   
		catch   (WebException   webEx)   
		{    
			// A failed FTP command arrives as a WebException whose Response carries the server's
			// status code; only WebException is caught here.
			FtpWebResponse   response   =   webEx.Response   as   FtpWebResponse;
			if(response == null)
				return false;
			// A 550 reply, which a server may send for a folder that already exists, also counts
			// as success.
			if(response.StatusCode   ==   FtpStatusCode.ActionNotTakenFileUnavailable)
			{   
				response.Close();   
				return true;   
			}       
			response.Close();
			return false;   
		}
	}
	
	public bool UploadContent(string TargetUrl, string userIdentity, string userPassword, Stream		contentStream, bool passiveMode)
	{
		// Empty or unreadable streams are rejected before any network work; reading Length
		// requires a seekable stream.
		if(contentStream == null || contentStream.Length.Equals( 0 ) || contentStream.CanRead == false )
			return false;
		
		FtpWebRequest request = WebRequest.Create(new Uri(TargetUrl)) as FtpWebRequest;
		if(request == null)
			return false;
		
		request.Credentials = new NetworkCredential(userIdentity, userPassword);
		request.Method		= WebRequestMethods.Ftp.UploadFile;
		request.KeepAlive	= false;
		request.UsePassive	= passiveMode;
		request.UseBinary	= true;
		request.ContentLength = contentStream.Length;
		
		// GetRequestStream sits outside the try, so a failure to open the data connection throws
		// to the caller.
		Stream requestStream = request.GetRequestStream();
		            
        try
        {
            int readCount = 0;
            byte[] buffer = new byte[64000];

            // Read returns 0 at end of stream, which ends the loop, and each pass forwards only
            // the bytes actually read. For example, a 150,000-byte file is sent as 64,000, 64,000
            // and 22,000 bytes.
            while( ( readCount = contentStream.Read( buffer, 0, buffer.Length ) ) > 0 )
            {
                requestStream.Write( buffer, 0, readCount );
            }

            requestStream.Close();
        }
        finally
        {
            if( requestStream != null )
            {
                requestStream.Dispose();
            }
        }
		
		// The caller's stream is closed here and cannot be reused after this call.
		contentStream.Close();

		FtpWebResponse response = request.GetResponse() as FtpWebResponse;
		if(response == null)
			return false;
		
        Debug.Log( response.StatusCode.ToString() );
		// Only ClosingData (226, transfer complete) counts as success.
		return response.StatusCode.Equals( FtpStatusCode.ClosingData );
	}    
    
    
}
