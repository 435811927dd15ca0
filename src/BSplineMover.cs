/*
 * Moves a render camera along a BSpline over fMoveTime seconds while keeping it aimed at a target
 * object, with the aim point optionally dropped to y = 0. Update advances the clock and samples
 * the spline at elapsed / fMoveTime. At the end it either restarts or sets bComplete, and it keeps
 * looking at the target. A missing target ends the move at once.
 */
using UnityEngine;

public class BSplineMover : MonoBehaviour
{
	public GameObject m_CameraTarget;

	public BSpline m_MoveSpline;

	public Camera m_RenderCamera;

	public float fMoveTime;

	public bool bLoop;

	public bool bAnimOnActive = true;

	protected float fAnimTime;

	protected bool bActive;

	protected bool bComplete;

	protected bool m_bGroundMode;

	private void Start()
	{
		if (bAnimOnActive)
		{
			bActive = true;
			bComplete = false;
		}
	}

	public void SetActive()
	{
		bActive = true;
		fAnimTime = 0f;
		// bComplete is cleared as soon as the mover starts, as Start does. Code that
		// polls it sees the same value whichever path started the move.
		bComplete = false;
	}

	public void SetGroundMode(bool bGround)
	{
		m_bGroundMode = bGround;
	}

	private void Update()
	{
		if (!bActive)
		{
			return;
		}
		if (m_CameraTarget == null)
		{
			bComplete = true;
			bActive = false;
			return;
		}
		fAnimTime += Time.deltaTime;
		// If fMoveTime is zero or less, this test never passes, so the camera never moves and the
		// mover goes straight to looping or completion.
		if (fMoveTime > fAnimTime)
		{
			float fDelta = fAnimTime / fMoveTime;
			m_RenderCamera.transform.position = m_MoveSpline.FindPosition(fDelta);
			Vector3 position = m_CameraTarget.transform.position;
			if (m_bGroundMode)
			{
				position.y = 0f;
			}
			m_RenderCamera.transform.LookAt(position);
		}
		else if (bLoop)
		{
			fAnimTime = 0f;
		}
		else
		{
			// bActive stays true, so after completion this branch runs every frame and keeps the
			// camera turned toward a moving target.
			bComplete = true;
			Vector3 position2 = m_CameraTarget.transform.position;
			if (m_bGroundMode)
			{
				position2.y = 0f;
			}
			m_RenderCamera.transform.LookAt(position2);
		}
	}
}
