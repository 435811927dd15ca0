// Stand-in for NGUI's TypewriterEffect: the label shows its whole text at once, so there is nothing left
// to finish.
using UnityEngine;

public class TypewriterEffect : MonoBehaviour
{
	public void Finish()
	{
	}
}
