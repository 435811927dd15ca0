/*
 * Holds a helper that resamples a texture to a new size with bilinear sampling; the Unity
 * lifecycle methods are empty.
 */
using UnityEngine;



public class Function : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
	}//end Update()

	Texture2D ScaleTexture(Texture2D source,int targetWidth,int targetHeight) 
	{
		Texture2D result=new Texture2D(targetWidth,targetHeight,source.format,true);
		Color[] rpixels=result.GetPixels(0);
		// incX reduces to 1/targetWidth, one UV step per target pixel; a target width of 4 samples
		// u at 0, 0.25, 0.5 and 0.75.
		float incX=(1.0f / (float)source.width)*((float)source.width/(float)targetWidth);
		float incY=(1.0f / (float)source.height)*((float)source.height/(float)targetHeight);
		for(int px=0; px<rpixels.Length; px++) {
			// px is a flat index into mip 0: px % targetWidth gives the column and px /
			// targetWidth gives the row.
			rpixels[px] = source.GetPixelBilinear(incX*((float)px%targetWidth),incY*((float)Mathf.Floor(px/targetWidth)));
		}
		result.SetPixels(rpixels,0);
		result.Apply();
		return result;
	}
	
}//end Function
