/*
 * Offers a static MATEvent call taking an event type plus optional string and integer arguments.
 */
using UnityEngine;

internal class MobileAppTrackerAgent {

	public MobileAppTrackerAgent()
	{
		
	}

	public static void MATEvent(E_MAT_EVENT eType, string strParam="", int nParam=0)
	{
	}
}
