/*
 * Shows one row of a battle lobby list, in either ranking or match-result form depending on the
 * eBattleTopMenu value. Initialize stores the data, then sets the striped background, the own-row
 * marker and the info fields. In the Rank menu the row shows the score and hides the match and
 * outcome parts. In other menus it shows the win/loss text and a score pair instead. The photo
 * uses a placeholder and can later be replaced by a downloaded profile image.
 */
using System.Collections;
using UnityEngine;

public class BattleLobbyRankSlotUI : MonoBehaviour
{
	public delegate void dgClick(BattleUserInfo nUserInfo);

	public BattleLobbyRankSlotUI.dgClick dg_LineUpBtn;

	private UISprite m_RankBackGround;

	private UILabel m_Rank;

	private UITexture m_Photo;

	private UISprite m_Country;

	private UISprite m_TeamLogo;

	private UILabel m_TeamRate;

	private UILabel m_Name;

	private GameObject m_Score;

	private GameObject m_Match;

	private BattleUserInfo m_UserInfo;

	private eBattleTopMenu m_TopMenu;

	private int m_Index;

	/// <summary>
	/// The viewing player's game ID, compared against each row's user to mark the player's own row.
	/// </summary>
	private int m_GameID;

	private void Awake() {
		m_RankBackGround = transform.Find("RankBackGround").GetComponent<UISprite>();
		m_Rank = transform.Find("Rank").GetComponent<UILabel>();
		m_Photo = transform.Find("Photo").GetComponent<UITexture>();
		m_Country = transform.Find("Flag").GetComponent<UISprite>();
		m_TeamLogo = transform.Find("Logo").GetComponent<UISprite>();
		m_TeamRate = transform.Find("Rate").GetComponent<UILabel>();
		m_Name = transform.Find("Name").GetComponent<UILabel>();
		m_Score = transform.Find("Score").gameObject;
		m_Match = transform.Find("Match").gameObject;
		m_UserInfo = new BattleUserInfo();
	}

	public void Initialize(BattleUserInfo nUserInfo, eBattleTopMenu nTopMenu, int nIndex, int nGameID) {
		m_UserInfo = nUserInfo;
		m_TopMenu = nTopMenu;
		m_Index = nIndex;
		m_GameID = nGameID;
		Control_BackGroundSprite();
		Control_RankSprite();
		Control_Info();
	}

	private void Control_Info() {
		if (m_UserInfo.m_Rank <= 0) {
			m_Rank.text = "-";
		} else {
			m_Rank.text = m_UserInfo.m_Rank.ToString("N0");
		}
		Control_Photo();
		m_Country.spriteName = Utility.GetCountrySpriteName(m_UserInfo.m_Country, true);
		m_TeamLogo.spriteName = TeamIDTBL.GetIcon((byte)m_UserInfo.m_TeamID, TEAM_ICON.SIZE_32x32);
		// "[e76c00]" is an NGUI colour tag, so the rate value that follows is drawn in that
		// colour.
		m_TeamRate.text = BCommonStringTBL.GetStringG(1170405u) + " [e76c00]" + m_UserInfo.m_TeamRate.ToString();
		m_Name.text = m_UserInfo.m_TeamName.ToString();
		// In the Rank menu only the total score shows. Other menus hide the point label and show
		// the match outcome.
		if (m_TopMenu == eBattleTopMenu.Rank) {
			m_Match.SetActive(false);
			m_Score.transform.Find("OutCome").gameObject.SetActive(false);
			m_Score.transform.Find("Point").GetComponent<UILabel>().text = m_UserInfo.m_Score.ToString("N0");
		} else {
			m_Score.transform.Find("Point").gameObject.SetActive(false);
			Transform outCome = m_Score.transform.Find("OutCome");
			// m_MatchResult chooses between string 1009045 and string 1009046.
			if (m_UserInfo.m_MatchResult) {
				outCome.Find("Result").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1009045u);
			} else {
				outCome.Find("Result").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1009046u);
			}
			// Two scores of 5 and 3 display as "5:3".
			outCome.Find("Point").GetComponent<UILabel>().text = m_UserInfo.m_MatchScore1.ToString() + ":" + m_UserInfo.m_MatchScore2.ToString();
			// The match object stays visible only for entries whose m_Match flag is set.
			if (!m_UserInfo.m_Match) {
				m_Match.SetActive(false);
			}
		}
	}

	public void Control_PhotoRefresh() {
		if (m_UserInfo.m_Photo == null) {
			StartCoroutine(GetHiveProfile());
		}
	}

	private void Control_BackGroundSprite() {
		// Ranks 1 to 3 all use com_list05. Other rows alternate by index parity, so index 4 gets
		// com_list01 and index 5 gets com_list02.
		if (m_UserInfo.m_Rank == 1) {
			GetComponent<UISprite>().spriteName = "com_list05";
		} else if (m_UserInfo.m_Rank == 2) {
			GetComponent<UISprite>().spriteName = "com_list05";
		} else if (m_UserInfo.m_Rank == 3) {
			GetComponent<UISprite>().spriteName = "com_list05";
		} else if (m_Index % 2 == 0) {
			GetComponent<UISprite>().spriteName = "com_list01";
		} else {
			GetComponent<UISprite>().spriteName = "com_list02";
		}
	}

	private void Control_RankSprite() {
		// The own-row marker appears only in the Rank menu, and only on the row whose user game ID
		// equals m_GameID. It is hidden everywhere else.
		if (m_TopMenu == eBattleTopMenu.Rank) {
			if (m_UserInfo.m_GameID == m_GameID) {
				m_RankBackGround.spriteName = "com_list03my";
			} else {
				m_RankBackGround.gameObject.SetActive(false);
			}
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
		m_Photo.gameObject.SetActive(false);
	}

	private IEnumerator GetHiveProfile() {
		WWW www = new WWW(m_UserInfo.m_HiveProfileImageUrl);
		yield return www;
		// The downloaded texture is stored on the user info, so later refresh calls skip the
		// download.
		if (www.isDone) {
			m_UserInfo.m_Photo = www.texture;
			Control_Photo();
		}
	}

	public void Key_LineUpButton() {
		if (dg_LineUpBtn != null) {
			dg_LineUpBtn(m_UserInfo);
		}
	}
}
