/*
 * Moves a look-at target and a camera along their own BSplines at the same 0..1 fraction, so the
 * two paths stay in step, and turns the camera toward the target each frame. SetActive does not
 * reset the clock, so once fMoveTime has passed without bLoop, nothing moves again.
 */
using UnityEngine;

public class BSplineTargetMover : MonoBehaviour
{
	public BSpline camTarget;

	public BSpline moveCamera;

	public float fMoveTime;

	public bool bLoop;

	public bool bAnimOnActive = true;

	protected float fAnimTime;

	protected bool bActive;

	private void Start()
	{
		if (bAnimOnActive)
		{
			bActive = true;
		}
	}

	public void SetActive()
	{
		bActive = true;
	}

	private void Update()
	{
		if (bActive)
		{
			fAnimTime += Time.deltaTime;
			if (fMoveTime > fAnimTime)
			{
				float fDelta = fAnimTime / fMoveTime;
				camTarget.transform.position = camTarget.FindPosition(fDelta);
				moveCamera.transform.position = moveCamera.FindPosition(fDelta);
				moveCamera.transform.LookAt(camTarget.transform);
			}
			else if (bLoop)
			{
				fAnimTime = 0f;
			}
		}
	}
}
