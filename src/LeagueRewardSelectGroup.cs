/*
 * Runs a pick-one-of-four card reward after a league match. SetData stores the two real reward
 * items, and CalcShuffle fills four slots with them plus random entries from the match item table.
 * Timed Invoke calls then flip the cards face down and shuffle them. When a card is tapped,
 * PlaySelect rearranges the slots through CalcShuffleEx so the first real reward lies under that
 * card, then shows all four. After a paid OnOneMore sets bOneMore and OneMoreReward hides the
 * other cards, a second tap puts the second real reward under the new card. bLock, selectindex and
 * bOneMore carry the state between these calls.
 */
using UnityEngine;
using System.Collections.Generic;

public class LeagueRewardSelectGroup : MonoBehaviour
{
    public UITexture[] ItemIcon = new UITexture[4]; //아이템 아이콘
    public UILabel[] ItemCount = new UILabel[4]; //기본 아이템 갯수
    public UILabel[] ItemName = new UILabel[4]; //아이템 네임
    public UnityEngine.Animation[] Check = new UnityEngine.Animation[4]; //선택 표시
    public UnityEngine.Animation[] Choice = new UnityEngine.Animation[4]; //선택 표시
    public UnityEngine.Animation[] RewardItem = new UnityEngine.Animation[4];
    public UILabel Cost;
    public UILabel Title;
    public UnityEngine.GameObject RewardItemGroup;
    public UnityEngine.GameObject OneMoreBtn;
    public UnityEngine.Animation Shuffle;
    public UnityEngine.GameObject OkBtn;

    /// <summary>
    /// Four displayed slots of UID and count, where slot i drives ItemIcon[i], ItemCount[i] and
    /// ItemName[i]. CalcShuffle fills them and CalcShuffleEx rearranges them.
    /// </summary>
    private int[] nRandomItemUID = new int[4]; //보상 아이템의 UID
    private int[] nRandomItemCNT = new int[4]; //보상 아이템 갯수
    /// <summary>
    /// The two real rewards passed to SetData. CalcShuffleEx finds them in the slots by matching
    /// both UID and count.
    /// </summary>
    private int nRewardItemUID1; //실제 보상 아이템의 UID
    private int nRewardItemCount1; //실제 보상 아이템 갯수
    private int nRewardItemUID2; //실제 보상 아이템의 UID
    private int nRewardItemCount2; //실제 보상 아이템 갯수
    /// <summary>
    /// Indexes of match item table groups that CalcShuffle skips, because slots 0 and 1 take their
    /// place with the real rewards.
    /// </summary>
    private byte Group; //보상되지 않는 index
    private byte Group2; //보상되지 않는 index
    private byte winlose;
    private LeagueMatchItemData data;
    /// <summary>
    /// -1 means no card is picked. PlaySelect sets it, and OneMoreReward keeps that card shown.
    /// </summary>
    public int selectindex = -1;
    /// <summary>
    /// While true, PlaySelect ignores taps. It is set during the shuffle delay and after each pick.
    /// </summary>
    public bool bLock = false;
    /// <summary>
    /// Set once a paid OnOneMore goes through. The next pick then places reward 2 and shows
    /// EndGroup instead of the one-more button.
    /// </summary>
    private bool bOneMore = false;
    public UnityEngine.GameObject EndGroup;
    private bool IsWin = false;

    /// <summary>
    /// Loads the same icon asset into the four shuffle effect textures named Random_Reward_Eff_1 to
    /// _4. ShuffleAnim swaps in a different asset on a win.
    /// </summary>
    public void Start()
    {
        for (int i = 0; i < 4; ++i)
        {
            string ObjName = "Random_Reward_Eff_";
            ObjName += (i + 1);
            UITexture texture = Shuffle.transform.FindChild(ObjName).GetComponent<UITexture>();
            texture.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/ItemIcon/5000001") as Texture;
        }
    }

    public void SetData(int _ItemUID, int _ItemCount, int _ItemUID2, int _ItemCount2, byte _Group, byte _Group2, byte _Winlose)
    {
        if (_Winlose == 1)
        {
            IsWin = true;
        }

        // The reward fields must be stored before CalcShuffle, which reads them to build slots 0
        // and 1.
        nRewardItemUID1 = _ItemUID;
        nRewardItemUID2 = _ItemUID2;
        nRewardItemCount1 = _ItemCount;
        nRewardItemCount2 = _ItemCount2;
        Group = _Group;
        Group2 = _Group2;
        winlose = _Winlose;

        CalcShuffle(Group, Group2, winlose);

        for (int i = 0; i < 4; ++i)
        {
            // A UID missing from the item table is logged, and that slot keeps its earlier icon,
            // count and name.
            ItemInfo itemdata = BItemTBL.GetItem((uint)nRandomItemUID[i]);
            if (itemdata == null)
            {
                Debug.LogError(string.Format("{0} :: 아이템이없음", nRandomItemUID[i]));
                continue;
            }

            ItemIcon[i].mainTexture = BItemTBL.GetItemIconTexture(itemdata);
            ItemCount[i].text = nRandomItemCNT[i].ToString();
            ItemName[i].text = BCommonStringTBL.GetStringG(itemdata.ItemNameIndex);
            Check[i].gameObject.SetActive(false);
            Choice[i].gameObject.SetActive(false);
            RewardItem[i].gameObject.SetActive(true);
        }

        Shuffle.gameObject.SetActive(false);

        bLock = true;
        bOneMore = false;
        selectindex = -1;
        // Cards stay face up for 2 s, then ShuffleAnim hides them and clears bLock 2.5 s later.
        // Taps therefore work about 4.5 s after this call.
        Invoke("ShuffleAnim", 2.0f);
        EndGroup.SetActive(false);

        BLeagueCommonTBL commontbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_COMMON_TBL) as BLeagueCommonTBL;
        // The one-more price from the league common table is shown on Cost. OnOneMore reads the
        // same value before charging.
        int Price = (int)commontbl.GetGameCommonData(E_LEAGUE_COMMON_DATA.eLCD_MATCH_RANDOM_REWARD_COST_CASH);

        Cost.text = Price.ToString();

        Title.gameObject.SetActive(true);

        OneMoreBtn.SetActive(false);
        OkBtn.SetActive(false);
    }

    /// <summary>
    /// Puts the two real rewards in slots 0 and 1, then one random table entry from each group
    /// other than Group and Group2 in the slots from 2 on. The while loop then copies a source slot
    /// only while it is non-zero and zeroes it after copying, so each item is taken once. For
    /// example, random picks 2, 0, 2, 3, 1 turn [A,B,C,D] into [C,A,D,B], with the repeated 2
    /// retried.
    /// </summary>
    public void CalcShuffle(byte Group, byte Group2, byte Winlose)
    {
        int[] ShuffleItemUID = new int[4];
        int[] ShuffleItemCNT = new int[4];

        System.Array.Clear(ShuffleItemUID, 0, 4);
        System.Array.Clear(ShuffleItemCNT, 0, 4);

        ShuffleItemUID[0] = nRewardItemUID1;
        ShuffleItemCNT[0] = nRewardItemCount1;
        ShuffleItemUID[1] = nRewardItemUID2;
        ShuffleItemCNT[1] = nRewardItemCount2;

        int RemainIndex = 2;


        List<LeagueMatchItemData> datas = BLeagueMatchItemTBL.GetDataList(Winlose);
        for (int i = 0; i < datas.Count; ++i)
        {
            if (i == Group || i == Group2)
            {
                continue;
            }

            // Picks an entry at index 0 to 19 of the group's ItemUID and ItemCnt arrays; both
            // arrays are read at the same index.
            int index = NGUITools.RandomRange(0, 19);

            ShuffleItemUID[RemainIndex] = datas[i].ItemUID[index];
            ShuffleItemCNT[RemainIndex] = datas[i].ItemCnt[index];
            RemainIndex++;
        }

        //while 섞는다.
        System.Array.Clear(nRandomItemUID, 0, 4);
        System.Array.Clear(nRandomItemCNT, 0, 4);

        int j = 0;
        while (j < 4)
        {
            int Random = NGUITools.RandomRange(0, 3);
            if (ShuffleItemUID[Random] != 0 && ShuffleItemCNT[Random] != 0)
            {
                nRandomItemUID[j] = ShuffleItemUID[Random];
                nRandomItemCNT[j] = ShuffleItemCNT[Random];
                ShuffleItemUID[Random] = 0;
                ShuffleItemCNT[Random] = 0;
                j++;
            }
        }
    }

    /// <summary>
    /// Hides all four cards and plays the shuffle animation. A win first replaces the effect
    /// textures with another icon asset.
    /// </summary>
    private void ShuffleAnim()
    {
        for (int i = 0; i < Check.Length; ++i)
        {
            RewardItem[i].gameObject.SetActive(false);
        }

        Shuffle.gameObject.SetActive(true);
        if (IsWin)
        {
            for (int i = 0; i < 4; ++i)
            {
                string ObjName = "Random_Reward_Eff_";
                ObjName += (i + 1);
                UITexture texture = Shuffle.transform.FindChild(ObjName).GetComponent<UITexture>();
                texture.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/ItemIcon/5000005") as Texture;
            }
        }
        Shuffle.Play();
        Invoke("ShuffleAnimEnd", 2.5f);
    }

    /// <summary>
    /// Keeps only the picked card face up, so PlaySelect, which ignores shown cards, cannot take it
    /// again. It then unlocks the board and clears selectindex for a second pick.
    /// </summary>
    public void OneMoreReward()
    {
        bLock = false;
        for (int i = 0; i < Check.Length; ++i)
        {
            if (selectindex != i)
            {
                RewardItem[i].gameObject.SetActive(false);
            }
        }

        OneMoreBtn.SetActive(false);
        EndGroup.SetActive(false);
        OkBtn.SetActive(false);
        selectindex = -1;
        Title.gameObject.SetActive(true);
    }

    private void ShuffleAnimEnd()
    {
        bLock = false;
    }

    public void OnSelect1()
    {
        PlaySelect(0);
    }

    public void OnSelect2()
    {
        PlaySelect(1);
    }

    public void OnSelect3()
    {
        PlaySelect(2);
    }

    public void OnSelect4()
    {
        PlaySelect(3);
    }

    /// <summary>
    /// The first call shows EndGroup, hides the one-more button and returns false. Once EndGroup is
    /// active it returns true.
    /// </summary>
    public bool OnBackBtn()
    {
        if (EndGroup.activeSelf == false)
        {
            EndGroup.SetActive(true); //선택하고 원모어리워드 표시 안함
            OneMoreBtn.SetActive(false);
            return false;
        }

        return true;
    }

    private void PlaySelect(int index)
    {
        // A card whose RewardItem is already active is face up, so a tap on it does nothing.
        if (bLock || RewardItem[index].gameObject.activeSelf)
        {
            return;
        }

        selectindex = index;
        Check[index].gameObject.SetActive(true);
        Choice[index].gameObject.SetActive(true);

        Check[index].Play();
        Choice[index].Play();

        // Every card is turned face up after the pick, and bLock then blocks further taps until
        // OneMoreReward.
        for (int i = 0; i < Check.Length; ++i)
        {
            RewardItem[i].gameObject.SetActive(true);
        }

        bLock = true;
        if (bOneMore == false)
        {
            OneMoreBtn.SetActive(true); //선택하고 원모어리워드 있음
        }
        else
        {
            OneMoreBtn.SetActive(false);
            EndGroup.SetActive(true); //선택하고 원모어리워드 표시 안함
        }


        // Must run before the label loop below, because the labels show the rearranged slots.
        CalcShuffleEx(index, bOneMore);

        OkBtn.SetActive(true);
        for (int i = 0; i < ItemIcon.Length; ++i)
        {
            // As in SetData, a slot whose UID is not in the item table is skipped.
            ItemInfo itemdata = BItemTBL.GetItem((uint)nRandomItemUID[i]);
            if (itemdata == null)
            {
                Debug.LogError(string.Format("{0} :: 아이템이없음", nRandomItemUID[i]));
                continue;
            }
            ItemIcon[i].mainTexture = BItemTBL.GetItemIconTexture(itemdata);
            ItemCount[i].text = nRandomItemCNT[i].ToString();
            ItemName[i].text = BCommonStringTBL.GetStringG(itemdata.ItemNameIndex);
        }
        Title.gameObject.SetActive(false);
    }
    ///<summary>
    /// 랜덤처리된 결과에서 선택하면 결과값 재정비.
    /// ex)[1,2,3,4] 리워텀 아이템이 3번째라면 여기서 선택하면 [1,2,7,4]에서 결과를 섞는다.
    /// 7번째 예약값이 선택되고, bIsOnemore가 false라면
    /// 나머지 아이템에 7번째 값을 랜덤하게 배치후 3번째값위치를 7번으로 변경
    /// </summary>
    private void CalcShuffleEx(int CurrentSelect, bool bIsOnemore)
    {
        // On a first pick the slot holding reward 1 moves to CurrentSelect, and the other three
        // are placed at random in the empty slots. Example: [A,R1,C,D] with CurrentSelect 3 gives
        // R1 in slot 3 and A, C, D in slots 0 to 2 in random order.
        List<int> CalcItemUID = new List<int>();
        List<int> CalcItemCNT = new List<int>();
        int[] ShuffleItemUID = new int[4];
        int[] ShuffleItemCNT = new int[4];

        System.Array.Clear(ShuffleItemUID, 0, 4);
        System.Array.Clear(ShuffleItemCNT, 0, 4);

        // 원모어리워드로 다시 섞은 상황이라면 기존에 선택했던 아이템은 넣지 않는다.
        if (bIsOnemore)
        {
            // Here reward 1 keeps its own slot, the card picked first, and reward 2 moves under
            // the new card. The rest are then scattered.
            for (int i = 0; i < 4; ++i)
            {
                // 원래 아이템 보상을 골랐으면 현재 랜덤리스트에서 가져와서 현재 서버에서 넘어온 데이터로 재배치
                if (nRandomItemUID[i] == nRewardItemUID1 &&
                    nRandomItemCNT[i] == nRewardItemCount1)
                {
                    ShuffleItemUID[i] = nRewardItemUID1;
                    ShuffleItemCNT[i] = nRewardItemCount1;
                }
                else if (nRandomItemUID[i] == nRewardItemUID2 &&
                         nRandomItemCNT[i] == nRewardItemCount2)
                {
                    ShuffleItemUID[CurrentSelect] = nRewardItemUID2;
                    ShuffleItemCNT[CurrentSelect] = nRewardItemCount2;
                }
                else
                {
                    CalcItemUID.Add(nRandomItemUID[i]);
                    CalcItemCNT.Add(nRandomItemCNT[i]);
                }
            }
        }
        // 원모어리워드로 섞은 상황이 아니라면 처음선택했던 아이템은 넣지 않는다
        else
        {
            for (int i = 0; i < 4; ++i)
            {
                //선택된 아이템은 넣지 않고 나머지 3개를 다시 섞는다. 받은 값 + 나머지 1개 인덱스에 선택된 아이템 값을 추가한다.
                if (nRandomItemUID[i] == nRewardItemUID1 &&
                    nRandomItemCNT[i] == nRewardItemCount1)
                {
                    // 원래 아이템 보상을 골랐으면 현재 랜덤리스트에서 가져와서 현재 서버에서 넘어온 데이터로 재배치
                    ShuffleItemUID[CurrentSelect] = nRewardItemUID1;
                    ShuffleItemCNT[CurrentSelect] = nRewardItemCount1;
                }
                else
                {
                    CalcItemUID.Add(nRandomItemUID[i]);
                    CalcItemCNT.Add(nRandomItemCNT[i]);
                }
            }
        }

        // A slot counts as taken once its UID is above 0, so picks that land on a filled slot are
        // retried until the list is empty.
        while (0 < CalcItemUID.Count)
        {
            int Random = NGUITools.RandomRange(0, 3);
            if (0 < ShuffleItemUID[Random])
            {
                continue;
            }

            ShuffleItemUID[Random] = CalcItemUID[0];
            ShuffleItemCNT[Random] = CalcItemCNT[0];
            CalcItemUID.RemoveAt(0);
            CalcItemCNT.RemoveAt(0);
        }

        for (int i = 0; i < 4; ++i)
        {
            nRandomItemUID[i] = ShuffleItemUID[i];
            nRandomItemCNT[i] = ShuffleItemCNT[i];
        }
    }

    /// <summary>
    /// Allowed once per reward screen; a repeat call returns early.
    /// </summary>
    public void OnOneMore()
    {
        if (bOneMore)
        {
            return;
        }
        BLeagueCommonTBL commontbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_COMMON_TBL) as BLeagueCommonTBL;
        int Price = (int)commontbl.GetGameCommonData(E_LEAGUE_COMMON_DATA.eLCD_MATCH_RANDOM_REWARD_COST_CASH);

        // Without enough cash nothing is sent and bOneMore stays false, so the player can try
        // again.
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.CheckCash(Price) == false)
        {
            return;
        }

        int[] ShuffleItemUID = new int[4];
        int[] ShuffleItemCNT = new int[4];

        System.Array.Clear(ShuffleItemUID, 0, 4);
        System.Array.Clear(ShuffleItemCNT, 0, 4);

        //재화를 소모했으개 같은 아이템을 뽑을 가능성은 없앤다.
        for (int i = 0; i < 4; ++i)
        {
            if (nRandomItemUID[i] != nRewardItemUID1 || nRandomItemCNT[i] != nRewardItemCount1)
            {
                ShuffleItemUID[i] = nRandomItemUID[i];
                ShuffleItemCNT[i] = nRandomItemCNT[i];
            }
        }

        //while 섞는다.
        int j = 0;
        while (j < 4)
        {
            int Random = NGUITools.RandomRange(0, 3);
            if (ShuffleItemUID[Random] == 0)
            {
                continue;
            }

            nRandomItemUID[Random] = ShuffleItemUID[Random];
            nRandomItemCNT[Random] = ShuffleItemCNT[Random];
            j++;
        }

        // Sends the reward request with the price and sets bOneMore, which switches the next
        // PlaySelect and CalcShuffleEx to the second-reward path.
        Singlton<LeagueManager>.I.m_NetMessage.R_LEAGUE_GAME_REWARD(Price);
        bOneMore = true;
    }
}
