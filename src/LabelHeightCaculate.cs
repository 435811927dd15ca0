/*
 * Sizes a background sprite to fit a label, once, on the first Update after bSetting is false. It
 * estimates a line count from the label's natural single-line width. It then pads the sprite by 30
 * units on each axis.
 */
using UnityEngine;
using System;

public class LabelHeightCaculate : MonoBehaviour {
    public UISprite sprite;
    public UILabel label;
    public bool bSetting;
    public int size;
	// Update is called once per frame
	void Update () {
        if (!bSetting)
        {
            // Set first so the sizing runs only once unless bSetting is cleared again.
            bSetting = true;
            int tempwidth = label.width;
            label.AssumeNaturalSize();
            int tempwidth1 = label.width;
            label.width = tempwidth;
            // Integer line estimate: fixed width 200 and natural width 450 give 450 / 200 + 2 = 4,
            // so the height is 4 × fontSize.
            int width = tempwidth1 / tempwidth + 2;
            float height = width;
            String text = label.text;
            char[] tmp = text.ToCharArray();
            char temp = '\n';
            bool flag = false;
            for(int i = 0; i < tmp.Length; ++i)
            {
                if (tmp[i] == temp)
                {
                    flag = true;
                }
               
            }
            // When the text has no explicit newline, the estimate is used; otherwise the label's
            // own height is read between two overflow mode changes.
            if (flag == false)
            {
                height = height * label.fontSize;
            }
            else
            {
                label.overflowMethod = UILabel.Overflow.ClampContent;
                height = label.height;
                label.overflowMethod = UILabel.Overflow.ResizeHeight;
            }

            sprite.width = tempwidth + 30;
            sprite.height = (int)height + 30;
        }
	}
}
