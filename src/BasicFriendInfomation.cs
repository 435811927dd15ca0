using System;
using UnityEngine;

/// <summary>
/// A game friend (or a recommended user): the team, the profile picture and the friend points. A
/// point can be sent again from SendEndTime on; a point received from the friend waits in bReceive
/// until it is taken or ReceiveEndTime has passed.
/// </summary>
public class BasicFriendInfomation
{
	public int GameIndex;
	public string TeamName;
	public byte TeamNumber;
	public int TeamRate;
	public string ProfileURL;
	public Texture ProfileTexture;
	public bool bEnable;
	/// <summary>
	/// The friendship between the two users as the server states it; 2 is an accepted friend.
	/// </summary>
	public int OurSteate;

	public DateTime SendEndTime;
	public bool bReceive;
	public DateTime ReceiveEndTime;

	public bool CanISend
	{
		get { return DateTime.Now >= SendEndTime; }
	}

	public GAMEFRIENDBUTTONSTATE GetSendFPState()
	{
		return CanISend ? GAMEFRIENDBUTTONSTATE.SEND : GAMEFRIENDBUTTONSTATE.COOLTIMEADNREWARD;
	}

	public GAMEFRIENDBUTTONSTATE GetReciveFPState()
	{
		return (bReceive && DateTime.Now < ReceiveEndTime) ? GAMEFRIENDBUTTONSTATE.RECEIVE : GAMEFRIENDBUTTONSTATE.DISABLE;
	}

	/// <summary>
	/// The time left until a point can be sent again, or empty.
	/// </summary>
	public string GetSendFPStateTime()
	{
		return CanISend ? string.Empty : LeftTime(SendEndTime);
	}

	/// <summary>
	/// The time left to take the received point, or empty.
	/// </summary>
	public string GetReciveFPStateTime()
	{
		return GetReciveFPState() == GAMEFRIENDBUTTONSTATE.RECEIVE ? LeftTime(ReceiveEndTime) : string.Empty;
	}

	static string LeftTime(DateTime end)
	{
		TimeSpan left = end - DateTime.Now;
		return string.Format("{0:00}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds);
	}
}
