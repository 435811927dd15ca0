// Stand-in for NGUI's UIInput: keeps the text the scripts or the host put in. onValidate is the game's
// check of each typed character; setting the value is no typing, so it is not run.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public delegate char OnValidate(string text, int charIndex, char addedChar);

	public OnValidate onValidate;
	public string value = "";

	public string text
	{
		get { return value; }
		set { this.value = value; }
	}
}
