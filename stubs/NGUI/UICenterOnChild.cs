// Stand-in for NGUI's UICenterOnChild: keeps which child of a list is centred and tells onCenter.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnCenterCallback(GameObject centeredObject);

	public OnCenterCallback onCenter;

	public GameObject centeredObject { get; private set; }

	public void CenterOn(Transform target)
	{
		if (target == null) return;
		centeredObject = target.gameObject;
		if (onCenter != null) onCenter(centeredObject);
	}
}
