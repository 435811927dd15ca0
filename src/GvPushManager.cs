/*
 * Sends one push request as a JSON POST to a fixed HTTP endpoint and returns a status code.
 */
using System;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;

public class GvPushManager
{
    public static int PushMessage(string strMessage, string strTargetUUID)
    {
	// This value is returned unchanged on every path that does not throw.
	Int32 returncode = 100;

	StringBuilder sb = new StringBuilder();
	sb.Append("{\n   \"gid\" : \"<GAME_ID>\",\n");
	sb.Append("   \"platform\" : \"android\",\n");
	sb.Append("   \"push_type\" : \"1\",\n");
	sb.Append("   \"sale_code\" : \"19\",\n");
	sb.Append("   \"title\" : \"test_title\"\n}\n");

	byte[] bytes = Encoding.UTF8.GetBytes(sb.ToString());

	HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create("http://push.example/api/s_send_push.php");
	httpWebRequest.Method = "POST";
	httpWebRequest.ContentType = "application/json; GV-API-KEY/<API_KEY>";
	// ContentLength must equal the UTF-8 byte count rather than the string length, because the
	// body is sent as these bytes.
	httpWebRequest.ContentLength = bytes.Length;

	Stream stream = httpWebRequest.GetRequestStream();
	stream.Write(bytes, 0, bytes.Length);
	// Closing the request stream completes the body before GetResponse waits for the server's
	// reply; network errors throw from these calls.
	stream.Close();

	HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
	Stream responseStream = httpWebResponse.GetResponseStream();
	StreamReader stResponse = new StreamReader(responseStream, Encoding.Default);
	string strResponse = stResponse.ReadToEnd();
	stResponse.Close();
	httpWebResponse.Close();

	

	return returncode;
    }
}
