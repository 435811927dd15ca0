// Stand-in for NGUI's UITweener, TweenPosition, TweenAlpha and TweenRotation, with the game's own
// additions (DefaultDuration, onFinish, Style.None, TweenPosition.Reset). While enabled, a tween moves its
// factor over Time.deltaTime towards its end (1 forward, 0 in reverse), applies the value, and at the
// end stops, calls onFinish and sends callWhenFinished to the eventReceiver a prefab gives it.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style
	{
		Once,
		None,
	}

	public delegate void FinishedDelegate(UITweener tween);

	public Style style = Style.Once;
	public float duration = 1f;
	public FinishedDelegate onFinish;
	public GameObject eventReceiver;
	public string callWhenFinished;

	float mFactor;
	float mDirection = 1f;
	float mDefaultDuration = -1f;

	// The duration the tween was made with (its art's, or a table's), before any script changed it: taken on first use.
	public float DefaultDuration
	{
		get
		{
			if (mDefaultDuration < 0f) mDefaultDuration = duration;
			return mDefaultDuration;
		}
	}

	public float tweenFactor
	{
		get { return mFactor; }
		set { mFactor = NGUITools.Clamp01(value); }
	}

	void Update()
	{
		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		mFactor += step * mDirection;
		bool finished = mDirection > 0f ? mFactor >= 1f : mFactor <= 0f;
		mFactor = NGUITools.Clamp01(mFactor);
		Sample(mFactor);
		if (!finished) return;
		enabled = false;
		if (onFinish != null) onFinish(this);
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished)) eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
	}

	public void PlayForward()
	{
		mDirection = 1f;
		enabled = true;
	}

	public void PlayReverse()
	{
		mDirection = -1f;
		enabled = true;
	}

	// Back to the start of the direction it plays in.
	public void ResetToBeginning()
	{
		mFactor = mDirection < 0f ? 1f : 0f;
		Sample(mFactor);
	}

	protected abstract void Sample(float factor);
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	// Back to the start position.
	public void Reset()
	{
		tweenFactor = 0f;
		Sample(0f);
	}

	protected override void Sample(float factor)
	{
		transform.localPosition = from + (to - from) * factor;
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void Sample(float factor)
	{
		UIRect rect = NGUITools.Has<UIRect>(gameObject);
		if (rect != null) rect.alpha = from + (to - from) * factor;
	}
}

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float factor)
	{
		transform.localRotation = Quaternion.Euler(from + (to - from) * factor);
	}
}
