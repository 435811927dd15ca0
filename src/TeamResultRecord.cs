/*
 * Holds three labels found by child name (Title, Result, Record) under a scene object located by
 * name in AttachUI. The fields stay null until AttachUI runs.
 */
using UnityEngine;

public class TeamResultRecord
{
	public UILabel m_Title;
	public UILabel m_Result;
	public UILabel m_Record;


	public void AttachUI( string name )
	{
		GameObject go = GameObject.Find( name );

		m_Title = go.transform.FindChild( "Title" ).GetComponent< UILabel >();
		m_Result = go.transform.FindChild( "Result" ).GetComponent< UILabel >();
		m_Record = go.transform.FindChild( "Record" ).GetComponent< UILabel >();

	}
}
