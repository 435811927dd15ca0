/*
 * Shows two reward tables: per-placement rewards for the player's league level, and a five-tier
 * reward track by home run count. Awake fills both tables once from the data tables. OnEnter marks
 * the player's placement, sets the progress slider and then shows the panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class HRDerby_Lobby_RewardPanel : MonoBehaviour {

    public UILabel MyHomeRunCount;
	public UISlider HomerunCountSlider;

	public UIScrollView rewardview;

	public UITexture[] ResultItemIcon = new UITexture[4];
	public UILabel[] ResultItemName = new UILabel[4];
	public GameObject[] ResultSelect = new GameObject[4];

	public UITexture[] HomeRunItemIcon = new UITexture[5];
	public UILabel[] HomeRunCount = new UILabel[5];
	public UILabel[] HomeRunItemName = new UILabel[5];

	private int HomerunMaxCount = 25;

	void Awake() {
		List<HomeRunDerbyRoundReward> _roundReward = HomerunDerbyRoundRewardTBL.GetDataList ();
		int _type = 3;
		
		for (int i = 0; i < _roundReward.Count; i++) {
			// Only rows whose DerbyLevel equals the player's league level are used. RecordDetail
			// picks the slot: 3 goes to slot 0, 2 to 1, 1 to 2 and anything else to 3, the same
			// order OnEnter uses (slot 0 champion, slot 3 out in round 1).
			if((int)LeagueManager.LeagueInfo.GetLeagueLevel() == _roundReward[i].DerbyLevel) {
				_type = 3;
				
				if(_roundReward[i].RecordDetail == 3) {
					_type = 0;
				} else if(_roundReward[i].RecordDetail == 2) {
					_type = 1;
				} else if(_roundReward[i].RecordDetail == 1) {
					_type = 2;
				}

				for(int j=0; j<_roundReward[i].ItemUID.Length; j++) {
					ItemInfo _item = BItemTBL.GetItem((uint)_roundReward[i].ItemUID[j]);
					
					// The first item replaces the slot's text, in highlight colour with its count.
					// Later items are appended on new lines in grey, and a missing item adds
					// nothing.
					if(j == 0 && _item != null) {
						ResultItemIcon[_type].mainTexture = BItemTBL.GetItemIconTexture(_item);
						ResultItemName[_type].text = string.Format("[ffab00]{0}", BCommonStringTBL.GetStringG(_item.ItemNameIndex) + " x" + _roundReward[i].ItemCount[j].ToString());
					} else {
						if(_item == null) {
							ResultItemName[_type].text += string.Empty;
						} else {
							ResultItemName[_type].text += "\n" + string.Format("[8c8c8c]{0}", BCommonStringTBL.GetStringG(_item.ItemNameIndex) + " x" + _roundReward[i].ItemCount[j].ToString());
						}
					}
				}
			}
		}

		for(int i=0; i<ResultSelect.Length; i++) ResultSelect[i].SetActive(false);

		HomerunDerbyHomerunReward _homerunReward = HomerunDerbyHomerunRewardTBL.GetData ();
		
		for(int i=0; i<5; i++) {
			ItemInfo _item = BItemTBL.GetItem ((uint)_homerunReward.ItemUID[i] );
			// A tier whose item is not in the item table keeps whatever its widgets already show.
			if(_item == null) continue;
			
			HomeRunItemIcon[i].mainTexture = BItemTBL.GetItemIconTexture(_item);
			HomeRunCount[i].text = _homerunReward.homeruncount[i].ToString ();
			HomeRunItemName[i].text = BCommonStringTBL.GetStringG(_item.ItemNameIndex) + " x" + _homerunReward.ItemCount[i].ToString();
			HomerunMaxCount = _homerunReward.homeruncount[i];
		}

		if(Singlton<HRDerbyManager>.I.Result == HRDerby_Result.Ready) {
			rewardview.SetDragAmount(1f, 0f, false);
		}
	}

	public void OnEnter(int homerunCount, HRDerby_Result myResult) {
		
		for (int i = 0; i < ResultSelect.Length; i++) ResultSelect[i].SetActive(false);

//		1	3
//		2	2
//		3	1
//		4	0		

		switch(myResult) {
		case HRDerby_Result.Round1:		ResultSelect[3].SetActive (true);	break;
		case HRDerby_Result.Round2:		ResultSelect[2].SetActive (true);	break;
		case HRDerby_Result.Round3:		ResultSelect[1].SetActive (true);	break;
		case HRDerby_Result.Champion:	ResultSelect[0].SetActive (true);	break;
		}

		gameObject.SetActive (true);
		
		HomerunDerbyHomerunReward _homerunReward = HomerunDerbyHomerunRewardTBL.GetData ();
		float ratio = 0f;
		int maxCount = _homerunReward.homeruncount [0];

		// Each of the five tiers takes a fifth of the slider. The loop finds the first tier
		// threshold above the count and scales the count within that tier. With thresholds 5, 10,
		// 15, 20 and 25 and 12 home runs, tier 2 matches and ratio is 0.4. The count becomes
		// 12-10=2 out of 15-10=5, so the slider reads 0.4 + 0.2*0.4 = 0.48.
		for (int i = 0; i < 5; i++) {
			if(homerunCount < _homerunReward.homeruncount [i] ) {
				ratio = i * 0.2f;
				maxCount = _homerunReward.homeruncount [i];

				if(i > 0) {
					homerunCount -= _homerunReward.homeruncount[i-1];
					maxCount -= _homerunReward.homeruncount[i-1];
				}
				break;
			}
		}
		
		HomerunCountSlider.value = ratio + 0.2f * ((float)homerunCount/(float)maxCount);
		// The label shows the manager's stored total, not the homerunCount argument used for the
		// slider.
		MyHomeRunCount.text = string.Format(BCommonStringTBL.GetStringG (7001635), Singlton<HRDerbyManager>.I.m_UserTotalHomerunCount);
	}

	public void OnExit() {
		gameObject.SetActive(false);
	}
}
