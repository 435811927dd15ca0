/*
 * Turns an enum value, given as an int and a type, into its member name without the prefix up to
 * the first underscore. It also holds a plain sprite and label pair.
 */
using System;

public class EnumUtility
{
    public static string GetToString<T>(int nNumber)
    {
        return GetToString(typeof(T), nNumber);
    }
    public static string GetToString(BPLAYER_POSITION eBPP)
    {
        return GetToString(typeof(BPLAYER_POSITION), (int)eBPP);
    }
	public static string GetToString(BPLAYER_DEF_POSITION eBPP)
	{
		return GetToString(typeof(BPLAYER_DEF_POSITION), (int)eBPP);
	}
    public static string GetToString(Type eType, int nNumber)
    {
        string sName = "";
        //제네릭타입이 Int일 경우 얻어 올수 없기 때문에 try catch
		try
		{
			sName = Enum.GetName(eType, nNumber).ToString();
		}
		catch
		{
			return sName;
		}

        // With no underscore, IndexOf gives -1, so the whole name stays. For example,
        // eBPDP_CATCHER becomes CATCHER.
        sName = sName.Substring(sName.IndexOf("_") + 1);
        return sName;
    }
}
// label
public class SpriteLabelNumberInfo
{
	public UISprite m_pUISprite = null;
	public string m_sSpriteName = "";

	public UILabel m_pUILabel = null;
	public string m_sText = "";
}
