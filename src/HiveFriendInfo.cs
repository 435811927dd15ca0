/*
 * Holds one Hive friend's id, nickname, invite flag and time, and starts downloading the profile
 * image when constructed. It tells its HiveFriendList once the last pending image of the list has
 * arrived.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HiveFriendInfo
{
	public Texture2D Photo;

	public string uid = string.Empty;

	public string nickName = string.Empty;

	public bool invited;

	public bool Use = true;

	public double dTime = -1.0;

	private HiveFriendList parent;

	/// <summary>
	/// The finalizer runs on the collector's thread, where Unity objects cannot be destroyed, so
	/// textures wait here until the next constructor destroys them. The lock guards the list
	/// between those threads.
	/// </summary>
	private static readonly List<Texture2D> pendingDestroy = new List<Texture2D>();

	private static void DestroyPending()
	{
		lock (pendingDestroy)
		{
			for (int i = 0; i < pendingDestroy.Count; i++)
			{
				if (pendingDestroy[i] != null)
				{
					UnityEngine.Object.Destroy(pendingDestroy[i]);
				}
			}
			pendingDestroy.Clear();
		}
	}

	public HiveFriendInfo(HiveFriendList _parent, MonoBehaviour mono, HiveUserInfo info)
	{
		uid = info.uid;
		nickName = info.nickName;
		parent = _parent;
		invited = info.bInvited;
		dTime = info.dTime;
		DestroyPending();
		mono.StartCoroutine(getTx(info.profileImageURL));
	}

	~HiveFriendInfo()
	{
		// Compares the reference only, bypassing Unity's overloaded null check.
		if ((object)Photo != null)
		{
			lock (pendingDestroy)
			{
				pendingDestroy.Add(Photo);
			}
		}
		Debug.LogError("delete HiveFriendInfo");
	}

	private IEnumerator getTx(string _url)
	{
		// loadcount counts downloads in flight across all infos of the parent. For example, three
		// infos made together raise it to 3, and RefreshCall runs once, after the third image
		// arrives.
		parent.loadcount++;
		WWW _www = new WWW(_url);
		yield return _www;
		Photo = _www.texture;
		parent.loadcount--;
		if (parent.loadcount == 0)
		{
			parent.RefreshCall();
		}
	}
}
