/*
 * Enumerations for friend-list screens: a friend's notice state, the scene tab shown, and the
 * friend source.
 */
using UnityEngine;

public enum HIVEFRIENDSTATE
{
	NORMAL = 0,
	NOTICE = 1,
}

public enum HIVEFRIENDSSCENESTATE
{
	FRIENDSLIST = 0,
	INVITATION = 1,
	RECEIVEINVITATION = 2,
	ADDITION = 3,
}

public enum HiveFrinedState
{
	Hive = 0,
	Sms = 1,
	Facebook = 2,
}
