/*
 * Groups m_Obj, m_Mat and a three-slot m_Tex of strings for each slot of BStadiumAd; each m_Tex
 * stays null until Init runs.
 */
using UnityEngine;

public struct STADIUM_EXPEND
{
    public string m_Obj;
    public string m_Mat;
    public string[] m_Tex;
    
    public void Init()
    {
        m_Obj = null;
        m_Mat = null;
        m_Tex = new string[3];
    }
    
};

public class BStadiumAd
{   
    public string m_StadiumName;

    public STADIUM_DEFALUT[] m_Commercial = new STADIUM_DEFALUT[3];

	public STADIUM_EXPEND[] m_Slide = new STADIUM_EXPEND[4];

    public STADIUM_EXPEND m_Logo;

	public STADIUM_EXPEND[] m_DugOut = new STADIUM_EXPEND[2];

	public UnityEngine.Color[] m_cGroundColor = new UnityEngine.Color[3];

    public void Init()
    {
		// Calling Init through the array element changes the stored struct itself; on a copied
		// local, the new m_Tex would be lost.
		for (int i = 0; i < 4; ++i )
            m_Slide[i].Init();

        m_Logo.Init();

		for (int i = 0; i < 2; ++i)
			m_DugOut[i].Init();
    }
};
