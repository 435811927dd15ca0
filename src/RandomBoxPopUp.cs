/*
 * Runs a random box reveal popup with six item slots. OnEnter loads the result items; with several
 * results it calls PlayAll to reveal them at once, and with one result it shows three boxes and
 * loads a rule list so the player can pick. OnItem, OnItem2 and OnItem3 call PlaySelect, which
 * puts the real result in the picked box and random rule entries in the other two. bPlay allows
 * one reveal per OnEnter, the close button appears two seconds after a reveal, and OnClose hides
 * the popup and refreshes the mail box or inventory scene.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the node references of one slot; in each label array index 0 belongs to the Default branch
/// and index 1 to the Choice branch, as Init wires them.
/// </summary>
public class RandomBoxItem
{
    public Animation Choice;
    public Animation Default;

    public UITexture ChoiceTexture;
    public UITexture DefaultTexture;

    public UIPanel ChoicePanel;
    public UIPanel DefaultPanel;

    public GameObject Top;

    public GameObject	BoxIcon;

    public UILabel[] ItemName = new UILabel[2];
    public UILabel[] ItemCount = new UILabel[2];
    public UILabel[] ItemYearLabel = new UILabel[2];
    public UILabel[] ItemSubLabel = new UILabel[2];

    public void Init(Transform tr)
    {
        Top = tr.gameObject;

        // Every Find path must exist under the slot's transform; a missing node leaves Find
        // returning null and the following GetComponent call throws.
        Default = tr.Find("MLB14_Eff_B_Random_box_Result_All").GetComponent<Animation>();
        Choice = tr.Find("MLB14_Eff_B_Random_box_Choice").GetComponent<Animation>();

        ChoicePanel = Choice.transform.Find("MLB14_Eff_B_Random_box_Result_Icon").GetComponent<UIPanel>();
        ChoiceTexture = ChoicePanel.transform.Find("MLB14_Eff_B_Random_box_Result_Icon2").GetComponent<UITexture>();

        ItemName[1] = ChoiceTexture.transform.Find("Name").GetComponent<UILabel>();
        ItemCount[1] = ChoiceTexture.transform.Find("count").GetComponent<UILabel>();
        ItemYearLabel[1] = ChoiceTexture.transform.Find("YearLabel").GetComponent<UILabel>();
        ItemSubLabel[1] = ChoiceTexture.transform.Find("SubLabel").GetComponent<UILabel>();

        DefaultPanel = Default.transform.Find("MLB14_Eff_B_Random_box_Result_Icon").GetComponent<UIPanel>();
        DefaultTexture = DefaultPanel.transform.Find("MLB14_Eff_B_Random_box_Result_Icon2").GetComponent<UITexture>();

        BoxIcon = tr.FindChild("boxIcon").gameObject;

        ItemName[0] = DefaultTexture.transform.Find("Name").GetComponent<UILabel>();
        ItemCount[0] = DefaultTexture.transform.Find("count").GetComponent<UILabel>();
        ItemYearLabel[0] = DefaultTexture.transform.Find("YearLabel").GetComponent<UILabel>();
        ItemSubLabel[0] = DefaultTexture.transform.Find("SubLabel").GetComponent<UILabel>();
    }
}

public class RandomBoxPopUp : MonoBehaviour {
    GameObject CloseBtn;
    public UILabel Title;

    /// <summary>
    /// bPlay is set once a reveal starts and cleared only by OnEnter, so later taps on the boxes
    /// are ignored.
    /// </summary>
    bool bPlay = false;
    /// <summary>
    /// Number of result items from the last OnEnter; PlayAll shows that many slots.
    /// </summary>
    int length;

    uint GroupID;

    /// <summary>
    /// Six entries to match the six slots; results fill from index 0, and the single-pick case
    /// reads only index 0.
    /// </summary>
    ItemInfo[] resultItem = new ItemInfo[6];
    int[] m_ItemCount = new int[6];

    List<RuleItemRandom> RuleItemRandomlist = null;

    RandomBoxItem[] m_RandomBox = new RandomBoxItem[6];

    public void Awake()
    {
        CloseBtn = this.transform.Find("CloseButton").gameObject;
        CloseBtn.SetActive(false);

        Title = this.transform.Find("Title").GetComponent<UILabel>();

        // Slot i is wired to child "Item" + (i + 1), so slots 0..5 map to Item1..Item6, and every
        // box icon gets the same texture from the asset bundle.
        for (int i = 0; i < m_RandomBox.Length; ++i)
        {
            m_RandomBox[i] = new RandomBoxItem();
            m_RandomBox[i].Init(this.transform.Find("Item" + (i + 1).ToString()));
            m_RandomBox[i].BoxIcon.GetComponent<UITexture>().mainTexture =
                Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/ItemIcon/" + 5000001, false) as Texture;
        }
    }

    public void OnEnter(List<int> UIDList,List<int> CountList, uint invenUID,bool nIsInvenID = true,  uint nEffectValue = 0)
    {
        // Every slot is reset before use: icon animation stopped, panels and labels nearly
        // transparent, and year and sub labels reactivated since an earlier reveal may have hidden
        // them.
        for(int i = 0; i<m_RandomBox.Length; ++i)
        {
            m_RandomBox[i].BoxIcon.SetActive(true);
            m_RandomBox[i].BoxIcon.GetComponent<Animation>().Stop();

            m_RandomBox[i].ChoicePanel.alpha = 0.01f;
            m_RandomBox[i].DefaultPanel.alpha = 0.01f;
            for (int k = 0; k < m_RandomBox[i].ItemCount.Length; ++k)
            {
                m_RandomBox[i].ItemName[k].alpha = 0.01f;
                m_RandomBox[i].ItemCount[k].alpha = 0.01f;
                m_RandomBox[i].ItemYearLabel[k].alpha = 0.01f;
                m_RandomBox[i].ItemSubLabel[k].alpha = 0.01f;
                m_RandomBox[i].ItemYearLabel[k].gameObject.SetActive(true);
                m_RandomBox[i].ItemSubLabel[k].gameObject.SetActive(true);
            }
        }
        CloseBtn.SetActive(false);
        bPlay = false;
        this.gameObject.SetActive(true);

        length = UIDList.Count;

        // UIDList indexes six-element arrays, so it may hold at most six entries and CountList at
        // least as many. An empty UIDList skips this loop and reaches PlayAll, which hides every
        // slot.
        for (int i = 0; i < UIDList.Count; ++i)
        {
            m_ItemCount[i] = CountList[i];
            resultItem[i] = BItemTBL.GetItem((uint)UIDList[i]);

            if (resultItem[i] == null)
            {
                Debug.LogError(string.Format("UID Not exist {0}", UIDList[i].ToString()));
                // OnClose hides the popup, and nothing after it runs on the null entry.
                OnClose();
                return;
            }
        }

        // A single result becomes a pick: only the first three slots show, at y 0 with both
        // animation branches hidden, and nothing plays until a box is tapped.
        if (UIDList.Count == 1)
        {
            for (int i = 0; i < 3; ++i)
            {
                m_RandomBox[i].Choice.gameObject.SetActive(false);
                m_RandomBox[i].Default.gameObject.SetActive(false);
                m_RandomBox[i].Top.transform.localPosition = new Vector3(m_RandomBox[i].Top.transform.localPosition.x, 0, 0);
                m_RandomBox[i].Default.Stop();
                m_RandomBox[i].Top.SetActive(true);
            }
            for (int i = 3; i < m_RandomBox.Length; ++i)
            {
                m_RandomBox[i].Top.SetActive(false);
            }                
            // The rule list for the other two boxes comes from the EffectValue of the inventory
            // item's table entry, or from nEffectValue when nIsInvenID is false.
            if (nIsInvenID)
            {
                InvenData Iven;
                GlobalData.GetLevelManager().m_MyItemManager.FindInven(invenUID, out Iven);
                ItemInfo item = BItemTBL.GetItem(Iven.ItemUID);
                RuleItemRandomlist = BRuleItemRandomGetTBL.GetRuleData(item.EffectValue);
            }
            else
            {
                RuleItemRandomlist = BRuleItemRandomGetTBL.GetRuleData(nEffectValue);

            }

            // On an empty rule list OnClose hides the popup, but the method goes on and still sets
            // the title.
            if (RuleItemRandomlist.Count == 0)
            {
                Debug.LogError(string.Format("룰테이블데이터업음UID Not exist {0}", nEffectValue.ToString()));
                OnClose();
            }

            Title.text = BCommonStringTBL.GetStringG(1060349);           
        }
        else {
            Title.text = BCommonStringTBL.GetStringG(1060350);
            PlayAll();
        }
    }

    void PlayAll()
    {
        // Setting bPlay first makes OnItem taps do nothing while the full reveal runs.
        bPlay = true;

        // With more than three results the first three slots move to y 65, otherwise they stay at
        // y 0; for five results slots 0..4 show and slot 5 is hidden.
        if (length > 3)
        {
            for (int i = 0; i < 3; ++i)
            {
                m_RandomBox[i].Top.transform.localPosition = new Vector3(m_RandomBox[i].Top.transform.localPosition.x, 65, 0);
            }
        }
        else {
            for (int i = 0; i < 3; ++i)
            {
                m_RandomBox[i].Top.transform.localPosition = new Vector3(m_RandomBox[i].Top.transform.localPosition.x, 0, 0);
            }
        }

        for (int i = 0; i < m_RandomBox.Length; ++i)
        {
            if (i < length)
            {
                m_RandomBox[i].Top.SetActive(true);
                m_RandomBox[i].Choice.gameObject.SetActive(true);
                m_RandomBox[i].Choice.Play();
                m_RandomBox[i].BoxIcon.GetComponent<Animation>().Play();

                // Results use the Choice branch and the index 1 labels; year and sub labels are
                // hidden when their table index is 0 or less.
                m_RandomBox[i].ChoiceTexture.mainTexture = BItemTBL.GetItemIconTexture(resultItem[i]);
                m_RandomBox[i].Default.gameObject.SetActive(false);

                m_RandomBox[i].ItemName[1].text = BCommonStringTBL.GetStringG(resultItem[i].ItemNameIndex);
                m_RandomBox[i].ItemCount[1].text = "x" + m_ItemCount[i].ToString();
                if (resultItem[i].ItemInfoYear > 0)
                {
                    m_RandomBox[i].ItemYearLabel[1].text = BCommonStringTBL.GetStringG(resultItem[i].ItemInfoYear);
                }
                else
                {
                    m_RandomBox[i].ItemYearLabel[1].gameObject.SetActive(false);
                }
                if (resultItem[i].ItemDescIndex2 > 0)
                {
                    m_RandomBox[i].ItemSubLabel[1].text = BCommonStringTBL.GetStringG(resultItem[i].ItemDescIndex2);
                }
                else
                {
                    m_RandomBox[i].ItemSubLabel[1].gameObject.SetActive(false);
                }
            }
            else
            {
                m_RandomBox[i].Top.SetActive(false);
            }
        }
        // Invoke finds ShowCloseBtn by name after two seconds, so renaming that method stops the
        // close button from appearing.
        Invoke("ShowCloseBtn", 2.0f);
    }

    /// <summary>
    /// Each frame every label copies its panel's alpha, so whatever fades a panel in fades its
    /// labels too; labels with no panel keep their last alpha.
    /// </summary>
    void Update()
    {
        for (int i = 0; i < m_RandomBox.Length; ++i)
        {
            for (int k = 0; k < m_RandomBox[i].ItemCount.Length; ++k)
            {
                if (m_RandomBox[i].ItemName[k].panel != null)
                {
                    m_RandomBox[i].ItemName[k].alpha = m_RandomBox[i].ItemName[k].panel.alpha;
                    m_RandomBox[i].ItemCount[k].alpha = m_RandomBox[i].ItemName[k].panel.alpha;
                    m_RandomBox[i].ItemYearLabel[k].alpha = m_RandomBox[i].ItemName[k].panel.alpha;
                    m_RandomBox[i].ItemSubLabel[k].alpha = m_RandomBox[i].ItemName[k].panel.alpha;
                }
            }
        }
    }

    /// <summary>
    /// idx is the tapped box, 0..2, and it always shows resultItem[0], the single result loaded by
    /// OnEnter.
    /// </summary>
    void PlaySelect(int idx)
    {
        bPlay = true;

        m_RandomBox[idx].ChoiceTexture.mainTexture = BItemTBL.GetItemIconTexture(resultItem[0]);
        m_RandomBox[idx].Choice.gameObject.SetActive(true);
        m_RandomBox[idx].Choice.Play();
        m_RandomBox[idx].BoxIcon.GetComponent<Animation>().Play();
        
        m_RandomBox[idx].ItemName[1].text = BCommonStringTBL.GetStringG(resultItem[0].ItemNameIndex);
        m_RandomBox[idx].ItemCount[1].text = "x" + m_ItemCount[0].ToString();

        if (resultItem[0].ItemInfoYear > 0)
        {
            m_RandomBox[idx].ItemYearLabel[1].text = BCommonStringTBL.GetStringG(resultItem[0].ItemInfoYear);
        }
        else
        {
            m_RandomBox[idx].ItemYearLabel[1].gameObject.SetActive(false);
        }
        if (resultItem[0].ItemDescIndex2 > 0)
        {
            m_RandomBox[idx].ItemSubLabel[1].text = BCommonStringTBL.GetStringG(resultItem[0].ItemDescIndex2);
        }
        else
        {
            m_RandomBox[idx].ItemSubLabel[1].gameObject.SetActive(false);
        }

        ItemInfo randItem = null;

        // With no rule entries the other two boxes stay hidden and only the close button timer
        // runs.
        if (RuleItemRandomlist.Count <= 0)
        {
            Invoke("ShowCloseBtn", 2.0f);

            return;
        }
        // hasOther is true when some rule entry differs from the result in item UID or count;
        // without it the retry loop below could never end if every entry matched the result.
        bool hasOther = RuleItemRandomlist.Exists(r => r.ItemUID != resultItem[0].UID || r.count != m_ItemCount[0]);
        // Covers the first three slots except the picked one; the other two are checked only
        // against the result, not each other, so with result A x1 and rule list [A x1, B x2] both
        // show B x2.
        for (int i = 0; i < 3; ++i)
        {
            int randIdx;

            if (i == idx)
                continue;
            while (true)
            {
                // NGUITools.RandomRange includes its upper bound, so Count - 1 keeps randIdx
                // inside the list.
                randIdx = NGUITools.RandomRange(0, RuleItemRandomlist.Count - 1);
                // 중복 체크
                if (hasOther && resultItem[0].UID == RuleItemRandomlist[randIdx].ItemUID && m_ItemCount[0] == RuleItemRandomlist[randIdx].count)
                    continue;

                randItem = BItemTBL.GetItem(RuleItemRandomlist[randIdx].ItemUID);

                break;
            }

            // The other boxes use the Default branch and the index 0 labels, with the count taken
            // from the rule entry, not from CountList.
            m_RandomBox[i].Default.gameObject.SetActive(true);
            m_RandomBox[i].Default.Play();
            m_RandomBox[i].BoxIcon.GetComponent<Animation>().Play();

            m_RandomBox[i].ItemName[0].text = BCommonStringTBL.GetStringG(randItem.ItemNameIndex);
            m_RandomBox[i].ItemCount[0].text = "x" + RuleItemRandomlist[randIdx].count.ToString();
            if (randItem.ItemInfoYear > 0)
            {
                m_RandomBox[i].ItemYearLabel[0].text = BCommonStringTBL.GetStringG(randItem.ItemInfoYear);
            }
            else
            {
                m_RandomBox[i].ItemYearLabel[0].gameObject.SetActive(false);
            }
            if (randItem.ItemDescIndex2 > 0)
            {
                m_RandomBox[i].ItemSubLabel[0].text = BCommonStringTBL.GetStringG(randItem.ItemDescIndex2);
            }
            else
            {
                m_RandomBox[i].ItemSubLabel[0].gameObject.SetActive(false);
            }

            m_RandomBox[i].DefaultTexture.mainTexture = BItemTBL.GetItemIconTexture(randItem);
        }
        Invoke("ShowCloseBtn", 2.0f);
    }

    /// <summary>
    /// OnItem, OnItem2 and OnItem3 pick slots 0, 1 and 2; the bPlay guard means only the first tap
    /// after OnEnter counts.
    /// </summary>
    public void OnItem()
    {
        if (bPlay == false)
        {
            PlaySelect(0);
        }
    }

    public void OnItem2()
    {
        if (bPlay == false)
        {
            PlaySelect(1);
        }
    }

    public void OnItem3()
    {
        if (bPlay == false)
        {
            PlaySelect(2);
        }
    }

    public void OnClose()
    {        
        // Each box icon's color goes back to opaque white before the popup is hidden.
        for (int i = 0; i < m_RandomBox.Length; ++i)
        {
            m_RandomBox[i].BoxIcon.GetComponent<UITexture>().color = new Color(1, 1, 1, 1);
        }

        this.gameObject.SetActive(false);

        // The current scene decides which manager is told; the cast expects GetGameManager to
        // return that scene's manager type.
        if (GlobalData.GetLevelManager().GetCurrentScene() == GameScene.MailBoxScene)
        {
            var gameManager = (MailBoxSceneManager)GlobalData.GetGameManager();
            if (gameManager != null)
            {
                gameManager.Control_MailReceiveEnd(true);
            }
        }

        if (GlobalData.GetLevelManager().GetCurrentScene() == GameScene.InventoryScene)
        {
            var gameManager = (InventorySceneManager)GlobalData.GetGameManager();
            if (gameManager != null)
            {
                gameManager.SettingList();
            }
        }
    }

    public void ShowCloseBtn()
    {
        if (CloseBtn != null)
        {
            CloseBtn.SetActive(true);
        }
    }
}
