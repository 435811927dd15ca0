// Stand-in for NGUI's TypewriterEffect: the label shows its whole text at once; Finish (a tap while it types) ends the
// effect and calls onFinished, the callback the scene gives it.
using UnityEngine;

public class TypewriterEffect : MonoBehaviour
{
	public EventDelegate onFinished;

	public void Finish()
	{
		if (onFinished != null)
		{
			onFinished.Execute();
		}
	}
}
