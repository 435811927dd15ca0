/*
 * Each frame, mirrors whether ButtonGroup is active onto an arrow sprite: tinted and turned 180
 * degrees while the group is active, white and unrotated while it is not. Awake falls back to this
 * object and to its child named "Sprite" when the fields are unset.
 */
using UnityEngine;

public class UIButtonSort : MonoBehaviour {

    public UISprite ArrowSprite;
    public GameObject SortButton;
    public GameObject ButtonGroup;
    private Color spriteColor = Color.white;
	// Use this for initialization
	void Awake () {
        if (SortButton == null)
        {
            SortButton = this.gameObject;
        }

        if (ArrowSprite == null)
        {
            ArrowSprite = SortButton.transform.FindChild("Sprite").GetComponent<UISprite>();      
        }
	}

    private void changeSpriteColor()
    {
       // spriteColor records the look last applied, so each branch fires once per transition. For
       // example, when the group opens while the colour is white, the arrow is tinted and flipped,
       // and later frames skip because it is no longer white.
       if (ButtonGroup.activeSelf && spriteColor == Color.white) 
       {
           spriteColor = new Color(0, 0.7764706f, 1);
           ArrowSprite.color = spriteColor;
           ArrowSprite.transform.localRotation = Quaternion.Euler(0, 0, -180);
       }
       // Compares against the same tint built in the first branch, so a colour set any other way
       // never resets.
       if (!ButtonGroup.activeSelf && spriteColor == new Color(0, 0.7764706f, 1))
       {
           spriteColor = Color.white;
           ArrowSprite.color = spriteColor;
           ArrowSprite.transform.localRotation = Quaternion.Euler(0, 0, 0);
       }
    }
	
	// Update is called once per frame
	void Update () {
       changeSpriteColor();
	}
}
