/*
 * Swaps NGUI label fonts to match a language through one shared instance. A label's font name is
 * read as a language prefix, then a suffix beginning at its first underscore. FontChange keeps
 * that suffix and swaps in a new prefix. The prefix comes from the label text's script (Checklan)
 * when the label's m_LocalLanage flag is set, or otherwise from the configured language
 * (GetCurLanguage). FontChangeAll applies this to every UILabel found.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class FontChangeManger
{
    public static FontChangeManger Instance = new FontChangeManger();
    private FontChangeManger()
    {
        // Array slots are language indices; slots 0 and 4 both map to the English font prefix.
        m_FontName[0] = "ENGFont";
        m_FontName[1] = "KORFont";
        m_FontName[3] = "JPFont";
        m_FontName[2] = "CHFont";
        m_FontName[4] = "ENGFont";
    }
	private String[] m_FontName = new string[5];
    public string GetCurLanguage()
    {
        // Falls back to slot 0 when there is no config or m_Lang is 5 or more, past the array's
        // end.
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData == null ||
            GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang >= 5)
        {
            return m_FontName[0];
        }
        return m_FontName[GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang];
    }
    public void FontChangeAll()
    {
        // FindObjectsOfType returns only active loaded objects, so inactive labels keep their font
        // until this runs again.
        UILabel[] labels = UnityEngine.Object.FindObjectsOfType(typeof(UILabel)) as UILabel[];
        for (int i = 0; i < labels.Length; i++)
        {
            FontChange(labels[i], labels[i].m_LocalLanage);
        }
    }
    public void FontChange(UILabel label, bool LocalLanage)
    {
        string lan = null; 
        if (LocalLanage)
        {
            lan = Checklan(label.text);
        }
        else
        {
            lan = GetCurLanguage();
        }

        if (label.font == null)
        {
            Debug.LogError(String.Format("{0} :Font null", label.name));
            return;
        }
        string cur_name = label.font.name;
        // Keeps the part from the first underscore on: "KORFont_Big" with lan "JPFont" becomes
        // "JPFont_Big".
        int index = cur_name.IndexOf("_");
        String mat_ = cur_name.Remove(0, index);
        lan = lan + mat_;
        if (lan == cur_name)
        {
            return;
        }
        UIFont font = null;
        // Searches fonts already loaded in memory; if several share the name, the last one found
        // wins.
        UIFont[] fonts = Resources.FindObjectsOfTypeAll(typeof(UIFont)) as UIFont[];
        for (int i = 0; i < fonts.Length; i++)
        {
            if (fonts[i].name == lan)
            {
                font = fonts[i];
            }
        }

        if (font == null)
        {
            // Only if no loaded font matches, tries Resources at FontMaterial/<name>; if that
            // fails too, the label keeps its current font.
            string keyString = "FontMaterial/" + lan;
            font = Resources.Load(keyString, typeof(UIFont))as UIFont;
        }

        if (font != null)
        {
            label.font = font;
        }
		
		
    }
	public String Checklan(string text)
	{

        LANGUAGE result = LANGUAGE.ENG;
        // Empty text gets the English slot.
        if (text.Length == 0)
            return m_FontName[(int)result];
        // Returns on the first character in a recognised script range; other characters, such as
        // Latin letters, do not stop the scan, so "abc日" yields CHI.
        for (int i = 0; i < text.Length; ++i)
        {
            // Skips ASCII digits '0' to '9'.
            if ((int)text[i] >= 48 && (int)text[i] <= 57)
            {
                continue;
            }

            if ((int)text[i] >= 0x3040 && (int)text[i] <= 0x309F)//平假名
            {
                result = LANGUAGE.JP;
                break;
            }
            else if ((int)text[i] >= 0x30A0 && (int)text[i] <= 0x30FF)//片假名
            {
                result = LANGUAGE.JP;
                break;
            }
            else if ((int)text[i] >= 0x4E00 && (int)text[i] <= 0x9FBF)//CJK ideograms
            {
                result = LANGUAGE.CHI;
                break;
            }
            else if ((int)text[i] >= 0xAC00 && (int)text[i] <= 0xD7A3)//韩语
            {
                result = LANGUAGE.KOR;
                break;
            }
        }
        return m_FontName[(int)result];
	}
}
