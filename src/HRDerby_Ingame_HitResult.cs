/*
 * Shows a Good or Great hit label with its effect. ActiveGood and ActiveGreate each show one
 * label, hide the other and start fTime. Update hides both labels once more than one second has
 * passed. The effect objects are left active.
 */
using UnityEngine;

public class HRDerby_Ingame_HitResult : MonoBehaviour
{
	public GameObject Good;
	public GameObject Great;
	public GameObject EffLarge;
	public GameObject EffGreat;

	/// <summary>
	/// A negative value means no label is being timed. Zero or more counts seconds since the last
	/// hit.
	/// </summary>
	float fTime = -1.0f;

	public void Start()
	{
		Good.SetActive(false);
		Great.SetActive(false);
		EffLarge.SetActive(false);
		EffGreat.SetActive(false);
	}

	public void ActiveGood()
	{
		Good.SetActive(true);
		Great.SetActive(false);

		EffLarge.SetActive(true);
		EffLarge.animation.Play();
		EffLarge.animation.Sample();

		fTime = 0.0f;
	}
	public void ActiveGreate()
	{
		Great.SetActive(true);
		Good.SetActive(false);

		EffGreat.SetActive(true);
		EffGreat.animation.Play();
		EffGreat.animation.Sample();

		fTime = 0.0f;
	}

	public void OnEnter()
	{		
	}
	
	public void OnExit()
	{
	}

	void Update()
	{
		// Example: with 1.02 s accumulated, fTime goes back to -1 and both labels hide, so the
		// timer stops until the next hit.
		if (fTime >= 0)
		{
			fTime += Time.deltaTime;
			if (fTime > 1.0f)
			{
				fTime = -1;
				Great.SetActive(false);
				Good.SetActive(false);
			}
		}
	}

}
