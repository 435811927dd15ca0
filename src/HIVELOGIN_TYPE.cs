using UnityEngine;
 
/// <summary>
/// NONE is 0, so an unset field reads as no login.
/// </summary>
public enum HIVELOGIN_TYPE
{
	NONE = 0,			//none
	GUEST,				//guest 로그인
	LOGIN,				//login
	SELECT,				//select
	LOGOUT,				//logout
}
