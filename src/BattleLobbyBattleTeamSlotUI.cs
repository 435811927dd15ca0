/*
 * Shows one opponent row in the battle lobby team list. Awake caches the row's child widgets by
 * name, so the prefab must contain every listed child or Find returns null and GetComponent
 * throws. Initialize takes the user's data and then sets the match button, the top-three rank
 * colour and the text fields, in that order. The photo shows a placeholder until
 * Control_PhotoRefresh downloads the profile image and applies it. Both buttons pass this row's
 * user info to whatever handlers the owner has assigned.
 */
using System.Collections;
using UnityEngine;

public class BattleLobbyBattleTeamSlotUI : MonoBehaviour
{
	public delegate void dgClick(BattleUserInfo nUserInfo);

	public BattleLobbyBattleTeamSlotUI.dgClick dg_MatchBtn;

	public BattleLobbyBattleTeamSlotUI.dgClick dg_LineUpBtn;

	private UISprite m_RankBackGround;

	private UILabel m_Rank;

	private UITexture m_Photo;

	private UISprite m_Country;

	private UILabel m_Name;

	private UISprite m_TeamLogo;

	private UILabel m_TeamRate;

	private UILabel m_Score;

	private UILabel m_GetScore;

	private GameObject m_MatchBtn;

	/// <summary>
	/// Awake sets an empty default here; Initialize replaces it with the caller's object.
	/// </summary>
	private BattleUserInfo m_UserInfo;

	private bool m_Continue;

	private void Awake() {
		m_RankBackGround = transform.Find("RankBackGround").GetComponent<UISprite>();
		m_Rank = transform.Find("Rank").GetComponent<UILabel>();
		m_Photo = transform.Find("Photo").GetComponent<UITexture>();
		m_Country = transform.Find("Flag").GetComponent<UISprite>();
		m_Name = transform.Find("Name").GetComponent<UILabel>();
		m_TeamLogo = transform.Find("Logo").GetComponent<UISprite>();
		m_TeamRate = transform.Find("Rate").GetComponent<UILabel>();
		m_Score = transform.Find("Score").GetComponent<UILabel>();
		m_GetScore = transform.Find("GetScore").GetComponent<UILabel>();
		m_MatchBtn = transform.Find("MatchBtn").gameObject;
		m_UserInfo = new BattleUserInfo();
	}

	public void Initialize(BattleUserInfo nUserInfo) {
		m_UserInfo = nUserInfo;
		Control_MatchButton();
		Control_RankSprite();
		Control_Info();
	}

	private void Control_MatchButton() {
		m_Continue = false;
		// When stored battle data exists, only the row whose game ID matches the stored opponent
		// keeps its button, relabelled with string 220486; every other row hides its button.
		// Without stored data, each row's button shows string 7000812.
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.Control_CheckData()) {
			if (GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserGameID == m_UserInfo.m_GameID) {
				m_Continue = true;
				m_MatchBtn.transform.Find("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220486u);
			} else {
				m_MatchBtn.SetActive(false);
			}
		} else {
			m_MatchBtn.transform.Find("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7000812u);
		}
	}

	private void Control_Info() {
		// A rank of 0 or below is shown as "-" inside the rank format string. Otherwise "N0" adds
		// digit grouping, so 1234 becomes "1,234" in cultures that use commas.
		if (m_UserInfo.m_Rank <= 0) {
			m_Rank.text = string.Format(BCommonStringTBL.GetStringG(7000868u), "-");
		} else {
			m_Rank.text = string.Format(BCommonStringTBL.GetStringG(7000868u), m_UserInfo.m_Rank.ToString("N0"));
		}
		Control_Photo();
		m_Country.spriteName = Utility.GetCountrySpriteName(m_UserInfo.m_Country, true);
		m_Name.text = m_UserInfo.m_TeamName.ToString();
		m_TeamLogo.spriteName = TeamIDTBL.GetIcon((byte)m_UserInfo.m_TeamID, TEAM_ICON.SIZE_32x32);
		m_TeamRate.text = m_UserInfo.m_TeamRate.ToString();
		m_Score.text = m_UserInfo.m_Score.ToString("N0");
		m_GetScore.text = string.Format(BCommonStringTBL.GetStringG(7000810u), m_UserInfo.m_GetWinScore.ToString("N0"));
	}

	/// <summary>
	/// The download starts only while no photo is stored. Once the texture is kept on the user
	/// info, later calls do nothing.
	/// </summary>
	public void Control_PhotoRefresh() {
		if (m_UserInfo.m_Photo == null) {
			StartCoroutine(GetHiveProfile());
		}
	}

	private void Control_RankSprite() {
		// Ranks 1, 2 and 3 each get their own background colour. Any other rank hides the
		// background sprite.
		if (m_UserInfo.m_Rank == 1) {
			m_RankBackGround.color = new Color(1f, 0f, 0f);
		} else if (m_UserInfo.m_Rank == 2) {
			m_RankBackGround.color = new Color(0f, 1f, 0.63529414f);
		} else if (m_UserInfo.m_Rank == 3) {
			m_RankBackGround.color = new Color(0f, 0.63529414f, 1f);
		} else {
			m_RankBackGround.gameObject.SetActive(false);
		}
	}

	private void Control_Photo() {
		if (m_UserInfo.m_Photo == null) {
			m_Photo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/board_FriendProfile", false) as Texture;
		} else {
			m_Photo.mainTexture = m_UserInfo.m_Photo;
		}
	}

	private IEnumerator GetHiveProfile() {
		WWW www = new WWW(m_UserInfo.m_HiveProfileImageUrl);
		yield return www;
		// The texture is written back into m_UserInfo, so later redraws reuse it instead of
		// downloading again.
		if (www.isDone) {
			m_UserInfo.m_Photo = www.texture;
			Control_Photo();
		}
	}

	public void Key_MatchButton() {
		// The null check makes a click do nothing when the owner has not assigned a handler.
		if (dg_MatchBtn != null) {
			dg_MatchBtn(m_UserInfo);
		}
	}

	public void Key_LineUpButton() {
		if (dg_LineUpBtn != null) {
			dg_LineUpBtn(m_UserInfo);
		}
	}
}
