// Stand-in for NGUI's UISpriteAnimation, with the game's onAniEnd. The frames are the atlas's sprites,
// and there is no atlas, so a clip has no frames: once playing, it ends in the next Update and calls
// onAniEnd with its sprite.
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
	public delegate void VoidDelegate(UISprite sprite);

	public int framesPerSecond = 30;
	public VoidDelegate onAniEnd;

	bool mActive = true;

	public void Pause()
	{
		mActive = false;
	}

	public void ResetToBeginning()
	{
		mActive = true;
	}

	void Update()
	{
		if (!mActive || framesPerSecond <= 0) return;
		mActive = false;
		if (onAniEnd != null) onAniEnd(NGUITools.Has<UISprite>(gameObject));
	}
}
