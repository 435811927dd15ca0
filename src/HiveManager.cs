// Stand-in for the platform SDK bridge (Hive: sign-in, billing, push, promotion, customer service). It lives in
// src/ and not in stubs/ because its calls take the game's own types (HIVELOGIN_TYPE, HiveUserData).
// - Sign-in gives a guest account: the first guest login makes its ids and keeps them in a file under
//   persistentDataPath, and later starts sign in with the same ids. There are no platform accounts, so a platform
//   login or account change answers with empty ids.
// - Billing answers unpaid: a purchase calls back with no receipt and no signature, there is nothing to restore, and
//   the store lists no prices. Only a test's own call to SetPurchaseAnswer sets the next purchase's answer.
// - Local pushes are kept as the device's scheduler would hold them (GetLocalPush); other push, promotion, offerwall
//   and customer-service calls do nothing visible; no build here is a cheat build.
// Callbacks come on a later frame, as the SDK's do.
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

public class HiveManager
{
	public string vid = string.Empty;
	public bool bUpdateGameAccount = false;

	private static HIVELOGIN_TYPE s_LoginType = HIVELOGIN_TYPE.NONE;
	private static string[] s_Account = null;	// uid, vid, did of this device's guest account
	private static string s_Receipt = string.Empty;
	private static string s_Signature = string.Empty;
	private static readonly List<Action> s_Pending = new List<Action>();
	private static readonly Dictionary<int, DateTime> s_LocalPushes = new Dictionary<int, DateTime>();
	private static Runner s_Runner;

	private class Runner : MonoBehaviour
	{
		private void Update()
		{
			Action[] calls = s_Pending.ToArray();
			s_Pending.Clear();
			foreach (Action call in calls)
			{
				call();
			}
		}
	}

	private static void CallLater(Action call)
	{
		if (s_Runner == null)
		{
			GameObject go = new GameObject("HiveManager");
			UnityEngine.Object.DontDestroyOnLoad(go);
			s_Runner = go.AddComponent<Runner>();
		}
		s_Pending.Add(call);
	}

	private static string AccountPath()
	{
		return Application.persistentDataPath + "/HiveGuestAccount.txt";
	}

	private static string AccountValue(int index)
	{
		return s_Account == null ? string.Empty : s_Account[index];
	}

	// The SDK signs the device's last account in again while it initializes.
	public static void Initialize(Action callback)
	{
		if (File.Exists(AccountPath()))
		{
			s_Account = File.ReadAllLines(AccountPath());
			s_LoginType = HIVELOGIN_TYPE.GUEST;
			Singlton<HiveManager>.I.vid = AccountValue(1);
		}
		CallLater(callback);
	}

	public static void LoginGuest(Action<string, string> callback)
	{
		if (s_Account == null)
		{
			if (File.Exists(AccountPath()))
			{
				s_Account = File.ReadAllLines(AccountPath());
			}
			else
			{
				s_Account = new string[] { Guid.NewGuid().ToString("N"), Guid.NewGuid().ToString("N"), Guid.NewGuid().ToString("N") };
				File.WriteAllLines(AccountPath(), s_Account);
			}
		}
		s_LoginType = HIVELOGIN_TYPE.GUEST;
		Singlton<HiveManager>.I.vid = AccountValue(1);
		string currentVid = AccountValue(1);
		CallLater(() => callback(currentVid, currentVid));
	}

	public static void LoginHive(Action<string, string> callback)
	{
		CallLater(() => callback(string.Empty, string.Empty));
	}

	public static void LoginChange(string nickName, string friendship, string nickCode, string reserved, string imageURL, string profileURL, Action<string, string> callback)
	{
		CallLater(() => callback(string.Empty, string.Empty));
	}

	public static void LogOut(Action callback)
	{
		s_LoginType = HIVELOGIN_TYPE.LOGOUT;
		Singlton<HiveManager>.I.vid = string.Empty;
		CallLater(callback);
	}

	public static bool IsLoginType(HIVELOGIN_TYPE type)
	{
		return s_LoginType == type;
	}

	public static string GetHiveUID()
	{
		return AccountValue(0);
	}

	public static string GetHiveVID()
	{
		return AccountValue(1);
	}

	public static string Getdid()
	{
		return AccountValue(2);
	}

	public static string GetGameID()
	{
		return AccountValue(1);
	}

	// Profiles of other players: a guest account has none to give.
	public static void GetUserInfo(List<string> vidList, Action<List<HiveUserData>> callback)
	{
		CallLater(() => callback(new List<HiveUserData>()));
	}

	// The app version, as in the patch server's folder name (VERSION_4_1_0).
	public static string GetVersion()
	{
		return "4.1.0";
	}

	public static string getDeviceModel()
	{
		return SystemInfo.deviceModel;
	}

	public static string getOsVersion()
	{
		return Environment.OSVersion.VersionString;
	}

	public static bool IsCheetVersion()
	{
		return false;
	}

	public static string GetCountry(string pid)
	{
		return string.Empty;
	}

	public static string GetInAppString(string pid)
	{
		return string.Empty;
	}

	public static void BillingPrepare()
	{
	}

	public static void BillingPurchase(string pid, Action<string, string, string, string> callback)
	{
		string receipt = s_Receipt;
		string signature = s_Signature;
		s_Receipt = string.Empty;
		s_Signature = string.Empty;
		CallLater(() => callback(pid, receipt, signature, string.Empty));
	}

	public static void BillingRestore(Action<string, string, string, string> callback)
	{
	}

	public static void BillingFinish(bool success)
	{
	}

	/// <summary>
	/// For tests only: the receipt and signature the next purchase answers with.
	/// </summary>
	public static void SetPurchaseAnswer(string receipt, string signature)
	{
		s_Receipt = receipt;
		s_Signature = signature;
	}

	public static int GetOfferwallState()
	{
		return 0;
	}

	public static void ShowPromotion(string type, bool isForced)
	{
	}

	// The promotion view closes at once.
	public static void ShowPromotion(Action callback)
	{
		CallLater(callback);
	}

	public static void ShowQuestion(string type)
	{
	}

	public static void RegisterLocalPush(int id, string title, string ticker, string message, long afterSeconds)
	{
		s_LocalPushes[id] = DateTime.Now.AddSeconds(afterSeconds);
	}

	public static void UnregisterLocalPush(int id)
	{
		s_LocalPushes.Remove(id);
	}

	/// <summary>
	/// When the local push of that id is due, as the device's scheduler holds it; null when none is set.
	/// </summary>
	public static DateTime? GetLocalPush(int id)
	{
		DateTime due;
		return s_LocalPushes.TryGetValue(id, out due) ? due : (DateTime?)null;
	}

	public static void DescriptionPush(bool push, bool facebook, bool vibe, bool sound, bool led, bool notice, bool night)
	{
	}
}
