/*
 * Drives the shrinking strike gauge and hit effects. SetPositionAndTIme places the picker and
 * gauge at a spline point and starts a timer. Update shrinks the gauge from 0.5 scale to zero over
 * the target time, then calls OnExit. The contact position moves both hit effects with it, so
 * StartLargeEff and StartGreatEff play at the contact point.
 */
using UnityEngine;

public class HRDerby_Ingame_BallPicker : MonoBehaviour
{
	public GameObject StrikeGauge;
	public GameObject StrikePicker;
	public GameObject ContactPos;
	public GameObject EffHitLarge;
	public GameObject EffHitGreat;

	public bool bStart = false;
	public float fCurTime = 0.0f;
	public float fTargetTime = 0.0f;

	Spline m_Spline;

	public void Start()
	{
	}

	public void OnEnter()
	{
		StrikeGauge.SetActive(true);
		StrikePicker.SetActive(true);
		StrikeGauge.transform.localScale = new Vector3(0.5f,0.5f,0.0f);

		EffHitLarge.SetActive(false);
		EffHitGreat.SetActive(false);
	}

	public void OnExit()
	{		
		bStart = false;
		
		StrikeGauge.SetActive(false);
		StrikePicker.SetActive(false);
		EffHitLarge.SetActive(false);
		EffHitGreat.SetActive(false);
	}
	
	public void SetPositionAndTIme(Spline spline, float positionTime,  float targetTime)
	{
		bStart = true;
		m_Spline = spline;
		Vector3 pos = m_Spline.FindPosition(positionTime);
		// The z coordinate is flattened to 0 so the markers sit on the UI plane, not at the
		// spline's depth.
		pos.z = 0.0f;

		StrikePicker.transform.position = pos;		
		StrikeGauge.transform.position = pos;
		// Scale and timer are reset so a new pitch restarts the shrink even if the previous one
		// was still running.
		StrikeGauge.transform.localScale = new Vector3(0.5f, 0.5f, 0.0f);
		fCurTime = 0.0f;
		fTargetTime = targetTime;

		EffHitLarge.SetActive(false);
		EffHitGreat.SetActive(false);
	}

	/// <summary>
	/// The gauge shrinks linearly: with fTargetTime 2, at fCurTime 1 the scale is Lerp(0.5, 0, 0.5)
	/// = 0.25. Once fCurTime passes the target, OnExit clears bStart and the markers hide.
	/// </summary>
	void Update()
	{
		if (bStart)
		{
			fCurTime += Time.deltaTime;
			if (fCurTime > fTargetTime)
			{
				OnExit();
				return;
			}

			StrikeGauge.transform.localScale = Vector3.Lerp(new Vector3(0.5f, 0.5f, 0.0f), Vector3.zero, fCurTime/fTargetTime);
		}
	}

	public void SetContactPosition(Vector3 pos)
	{
		ContactPos.transform.position = pos;
		EffHitLarge.transform.position = pos;
		EffHitGreat.transform.position = pos;
	}

	public Vector3 GetContactPosition()
	{
		return ContactPos.transform.position;
	}

	/// <summary>
	/// Sample applies the animation's first frame at once, so the effect does not show a stale pose
	/// for a frame.
	/// </summary>
	public void StartLargeEff()
	{
		EffHitLarge.SetActive(true);
		EffHitLarge.animation.Play();
		EffHitLarge.animation.Sample();
	}

	public void StartGreatEff()
	{
		EffHitGreat.SetActive(true);
		EffHitGreat.animation.Play();
		EffHitGreat.animation.Sample();
	}
}
