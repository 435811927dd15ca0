/*
 * CloseTitle destroys this object's parent, along with everything under it.
 */
using UnityEngine;

public class BgmTitle : MonoBehaviour {

	public void CloseTitle()
	{
		Destroy( transform.parent.gameObject );
	}

}
