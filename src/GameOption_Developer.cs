/*
 * Builds the credits list. Awake finds CreditTable, reads the BCreditTBL text asset into
 * creditItem entries, and creates one label per entry in file order. Init resets the table's
 * auto-scroll.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameOption_Developer : Mono_UI
{
    List<creditItem> m_StrList = new List<creditItem>();
    GameObject CreditTable;
    UITableAutoScroll TableAutoScroll;

    public UILabel DescLabel;

    void Awake()
    {
        CreditTable = GameObject.Find("CreditTable");
        TableAutoScroll = CreditTable.GetComponent<UITableAutoScroll>();
        LoadData("TBL/BCreditTBL");
        CreateItem();
    }

    public override void Init()
    {
        TableAutoScroll.Reset();
    }

    public void SetString()
    {

    }

    void CreateItem()
    {
        for (int i = 0; i < m_StrList.Count; ++i)
        {
            // Each label's x and y scale is set to the entry's size, for example 1.5 gives (1.5,
            // 1.5, 1).
            UILabel shopitem = ICreate.Create<UILabel>("CreditTable", "UI/Option/CreditItem");
            shopitem.text = m_StrList[i].desc;
            shopitem.transform.localScale = new Vector3(m_StrList[i].size, m_StrList[i].size, 1f);
            if (m_StrList[i].m_Bold == 1)
            {
                string FontMaterialName = "ENGFont_B16";
                UIFont font = null;
                // Searches the loaded UIFont objects for ENGFont_B16, and the last match wins. If
                // none is found, it loads the font from Resources under FontMaterial. If that also
                // fails, the label keeps its prefab font.
                UIFont[] FontArray = Resources.FindObjectsOfTypeAll(typeof(UIFont)) as UIFont[];
                for (int j = 0; j < FontArray.Length; ++j)
                {
                    if (FontArray[j].name == FontMaterialName)
                    {
                        font = FontArray[j];
                    }
                }

                if (font == null)
                {
                    string path = "FontMaterial/" + FontMaterialName;
                    font = Resources.Load(path, typeof(UIFont)) as UIFont;
                }

                if (font != null)
                {
                    shopitem.font = font;
                }
            }
            
            // Align 0 uses a top-left pivot and 2 a top-right pivot, both at the local origin.
            // Align 1, the default, and any other value keep the prefab's pivot and position.
            if (m_StrList[i].Align == 0)
            {
                shopitem.pivot = UIWidget.Pivot.TopLeft;
                shopitem.transform.localPosition = new Vector3(0, 0, 0);
            }
            else if (m_StrList[i].Align == 2)
            {
                shopitem.pivot = UIWidget.Pivot.TopRight;
                shopitem.transform.localPosition = new Vector3(0, 0, 0);
            }
        }
    }

    bool LoadData(string tblName)
    {
        TextAsset asset = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
        if (asset == null)
        {
            Debug.LogError(" Credit LoadData Resource Error!! : " + tblName);
            return false;
        }

        System.IO.MemoryStream stream = new System.IO.MemoryStream(asset.bytes);
        System.IO.StreamReader sr = new System.IO.StreamReader(stream, System.Text.Encoding.UTF8);
        string fileText = null;
        char[] delMark = { '(' };

        while (!sr.EndOfStream)
        {
            // ReadToEnd consumes the whole stream, so the loop body runs once.
            fileText = sr.ReadToEnd();

            // Entries have the form "(size,bold,align)text". For "(1.2,1,0)Staff", splitting at
            // '(' gives "" and "1.2,1,0)Staff". The empty piece is skipped, and the second gives
            // size 1.2, bold 1, align 0 and the text "Staff".
            string[] lines = fileText.Split(delMark);
            for (int i = 0; i < lines.Length; ++i)
            {
                creditItem item = new creditItem();
                string[] data = lines[i].Split(')');
                if (data[0].Length > 0)
                {
                    string[] setting = data[0].Split(',');
                    // float.Parse uses the invariant culture, and a malformed size throws and
                    // stops the table from loading.
                    item.size = float.Parse(setting[0], System.Globalization.CultureInfo.InvariantCulture);
                    item.desc = data[1];

                    // A missing bold field means 0, and a missing align field means 1.
                    if (setting.Length > 1)
                        item.m_Bold = int.Parse(setting[1]);
                    else
                        item.m_Bold = 0;

                    if (setting.Length > 2)
                        item.Align = int.Parse(setting[2]);
                    else // 기본 가운데정렬
                        item.Align = 1;

                    m_StrList.Add(item);
                }
            }
        }
        sr.Close();
        stream.Close();
        return true;
    }
}
