/*
 * Plain data record for one dated match: two team numbers plus away and DH flags.
 */
using UnityEngine;

public class MAtchDay_ScheduleInfo {
	public int year;
	public int month;
	public int day;
	public int UserTeam;
	public int AITeam;
	public bool bAway;
	public bool bDH;
};
