/*
 * Places this object once, on the first Update, beside a label horizontally while keeping its own
 * y and z. A positive positin offsets from the label's right side; zero or negative offsets from
 * its left side.
 */
using UnityEngine;

public class LabelwidthCaculate : MonoBehaviour {
    public UILabel label;
    public int  positin;
    public bool bFirst = true;
    void Update()
    {
        if (bFirst)
        {
            bFirst = false;
            // Both branches place the object the same way whatever the sign of the label's x.
            if (label.transform.localPosition.x >= 0)
            {
                if (positin > 0)
                {
                    // Label x 100, width 80, positin 10: 100 + 40 + 10 = 150; width / 2 is integer
                    // division, so width 81 also adds 40.
                    transform.localPosition = new Vector3(label.transform.localPosition.x + label.width / 2 + positin, transform.localPosition.y, transform.localPosition.z);
                }
                else
                {
                    // With positin −20 and the same label: 100 − 40 − 20 = 40, left of the label's
                    // left side.
                    transform.localPosition = new Vector3(label.transform.localPosition.x - label.width/2 + positin, transform.localPosition.y, transform.localPosition.z);
                }
            }
            else
            {
                if (positin > 0)
                {
                    transform.localPosition = new Vector3(label.transform.localPosition.x + label.width / 2 + positin, transform.localPosition.y, transform.localPosition.z);
                }
                else
                {
                    transform.localPosition = new Vector3(label.transform.localPosition.x - label.width / 2 + positin, transform.localPosition.y, transform.localPosition.z);
                }
            }
            
        }
		
	}
}
