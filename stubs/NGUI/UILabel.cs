// Stand-in for NGUI's UILabel: keeps its text and settings; the host's display reads the text.
// There are no font metrics: a character is taken as fontSize wide and a line as fontSize high.
using UnityEngine;

public class UILabel : UIWidget
{
	public enum Overflow
	{
		ClampContent,
		ResizeHeight,
	}

	public string text = "";
	public UIFont font;
	public int fontSize = 16;
	public bool applyGradient;
	public Color gradientTop = Color.white;
	public Color gradientBottom = Color.white;
	public Overflow overflowMethod = Overflow.ClampContent;

	// Set on labels whose font follows their own text's language rather than the chosen one.
	public bool m_LocalLanage;

	// The size the text takes on one line per line break.
	public void AssumeNaturalSize()
	{
		string[] lines = (text ?? "").Split('\n');
		int longest = 0;
		for (int i = 0; i < lines.Length; i++)
		{
			if (lines[i].Length > longest) longest = lines[i].Length;
		}
		width = System.Math.Max(1, longest * fontSize);
		height = lines.Length * fontSize;
	}
}
