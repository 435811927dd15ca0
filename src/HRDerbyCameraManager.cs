using UnityEngine;

/// <summary>
/// The derby's batting camera (on the 3DCamera object). It keeps the batting view for the
/// batter's side, turns after a long hit to where the ball is going, and turns back for the next
/// pitch.
/// </summary>
public class HRDerbyCameraManager : MonoBehaviour
{
	public float		BallTraceDelay	= 0.3f;		// 타구를 보고 돌기 시작할 때까지
	public float		BallTraceTime	= 1.0f;		// 타구 쪽으로 도는 시간
	public float		ReturnTime		= 0.5f;		// 타격 시점으로 돌아오는 시간

	public bool			OnHitCam		= false;

	private Vector3		m_DefaultPos;
	private Quaternion	m_DefaultRot;
	private float		m_DefaultFOV;

	private bool		m_bTurn			= false;
	private bool		m_bReturn		= false;
	private Quaternion	m_TurnFrom;
	private Quaternion	m_TurnTo;
	private float		m_TurnDelay;
	private float		m_TurnTime;
	private float		m_TurnDuration;

	/// <summary>
	/// The scene places the camera for a right-handed batter; a left-handed one gets the mirror
	/// view.
	/// </summary>
	public void Initialize(bool bLeftHit)
	{
		m_DefaultPos	= transform.position;
		m_DefaultRot	= transform.rotation;
		m_DefaultFOV	= camera.fieldOfView;

		if (bLeftHit)
		{
			m_DefaultPos.x		= -m_DefaultPos.x;
			Vector3 euler		= m_DefaultRot.eulerAngles;
			m_DefaultRot		= Quaternion.Euler(euler.x, -euler.y, -euler.z);
		}

		SetDefault();
	}

	public void SetDefault()
	{
		transform.position		= m_DefaultPos;
		transform.rotation		= m_DefaultRot;
		camera.fieldOfView		= m_DefaultFOV;
		OnHitCam	= false;
		m_bTurn		= false;
	}

	/// <summary>
	/// Follows a hit: after BallTraceDelay the camera turns over BallTraceTime to look at target.
	/// </summary>
	public void Rotate(Vector3 target)
	{
		OnHitCam = true;
		StartTurn(Quaternion.LookRotation(target - transform.position), BallTraceDelay, BallTraceTime);
		m_bReturn = false;
	}

	/// <summary>
	/// Turns back to the batting view over ReturnTime; OnHitCam stays on until it is there.
	/// </summary>
	public void Return()
	{
		if (!OnHitCam)
			return;

		StartTurn(m_DefaultRot, 0.0f, ReturnTime);
		m_bReturn = true;
	}

	void StartTurn(Quaternion to, float delay, float duration)
	{
		m_bTurn			= true;
		m_TurnFrom		= transform.rotation;
		m_TurnTo		= to;
		m_TurnDelay		= delay;
		m_TurnTime		= 0.0f;
		m_TurnDuration	= duration;
	}

	void Update()
	{
		if (!m_bTurn)
			return;

		if (m_TurnDelay > 0.0f)
		{
			m_TurnDelay -= Time.deltaTime;
			return;
		}

		m_TurnTime += Time.deltaTime;
		float t = m_TurnDuration > 0.0f ? Mathf.Min(1.0f, m_TurnTime / m_TurnDuration) : 1.0f;
		transform.rotation = Quaternion.Lerp(m_TurnFrom, m_TurnTo, t);

		if (t >= 1.0f)
		{
			m_bTurn = false;
			// 돌아오기가 끝나면 타격 시점이다.
			if (m_bReturn)
				OnHitCam = false;
		}
	}
}
