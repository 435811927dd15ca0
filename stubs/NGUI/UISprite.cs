// Stand-in for NGUI's UIBasicSprite, UISprite and UITexture: keep the sprite name and texture the scripts set.
using UnityEngine;

public class UIBasicSprite : UIWidget
{
}

public class UISprite : UIBasicSprite
{
	public string spriteName;
}

public class UITexture : UIBasicSprite
{
	public Texture mainTexture;
}
