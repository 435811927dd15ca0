// Stand-in for NGUI's UIProgressBar and UISlider: keep the fill value, from 0 to 1.
using UnityEngine;

public class UIProgressBar : UIWidgetContainer
{
	float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set { mValue = NGUITools.Clamp01(value); }
	}
}

public class UISlider : UIProgressBar
{
}
