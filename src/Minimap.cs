/*
 * Places player markers on a baseball-field minimap and drives the defensive-formation toggle
 * menu. Initialize must run first: it finds the scene objects, derives world-to-minimap scale
 * factors from the base positions, and fills a pool of five hidden markers. AddPlayer takes a
 * marker from that pool, and DeletePlayer and ClearAllPlayer return markers to it. UpdatePosition
 * projects each tracked player's world position onto the board. The formation buttons tell the
 * scene manager which formation to use and then update the toggles and the seven position markers
 * through SelectDefenceFormationList.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Minimap
{
	Vector3 m_Center = Vector3.zero;
	GameObject m_MinimapGroup;
	UISprite m_BaseBackBoard;
	GameObject m_FormaitionMinimap;

	/// <summary>
	/// Markers that are shown and tracked; each one is also parented under m_BaseBackBoard.
	/// </summary>
	List<MinimapItem> m_PlayerList;

	// fromation
	GameObject m_FormationGroup;
	UIToggle m_FormationDefault;
	UIToggle m_FormationBunt;
	UIToggle m_FormationInfield;
	UIToggle m_FormationOutField;

	GameObject m_MininmapFormationGroup;

	float m_fHalfWidth;
	float m_fXRatio;
	float m_fYRatio;

	//For Base 
	private float m_BaseWidth;
	private float m_BaseHeight;

	/// <summary>
	/// Pool of hidden markers. Queue.Dequeue throws when the queue is empty, so at most five
	/// markers can be in use at once.
	/// </summary>
	Queue<MinimapItem>			m_MinimapCacheList;
	
	public Minimap()
	{
		m_PlayerList = new List<MinimapItem>();
	}


	~Minimap(){}

	/// <summary>
	/// Must run after m_BaseBackBoard is assigned, because each new marker is parented to it and
	/// then parked inactive in the pool.
	/// </summary>
	private void CreateMinimapItemCache()
	{
		m_MinimapCacheList = new Queue<MinimapItem>();
		MinimapItem			item = null;

		for(int i = 0; i < 5; ++i)
		{

			item = new MinimapItem();
			item.m_MM_BaseGroup = Object.Instantiate(Resources.Load("UI/MLB/MM_BaseGroup")) as GameObject;				
			item.m_MM_BaseGroup.transform.parent = m_BaseBackBoard.transform;
			item.m_MM_BaseGroup.transform.localScale = Vector3.one;


			
			if(i == 0) //이 부분은 한 번만 호출해도 마찬가지이다...를 위한 코딩
			{
				m_BaseWidth = item.m_MM_BaseGroup.transform.FindChild("MM_Base").gameObject.GetComponent<UISprite>().width;			
				m_BaseHeight = item.m_MM_BaseGroup.transform.FindChild("MM_Base").gameObject.GetComponent<UISprite>().height;


			}

			PushMinimapItem2Cache(item);
		}
	}

	/// <summary>
	/// The do-while dequeues before it checks Count, so the pool must hold at least one marker.
	/// Only pooled markers are destroyed; markers still in m_PlayerList are left alone.
	/// </summary>
	private void DestroyMinimapItemCache()
	{
		MinimapItem			item = null;
		
		do
		{
			item = m_MinimapCacheList.Dequeue();
			item.m_AIPlayer = null;

			Object.Destroy(item.m_MM_BaseGroup);			
			item = null;
		}while(m_MinimapCacheList.Count != 0);
		
		m_MinimapCacheList.Clear();
	}


	/// <summary>
	/// Returns a visible marker with no player set; the caller must assign m_AIPlayer before
	/// UpdatePosition runs.
	/// </summary>
	private MinimapItem PopMinimapItemFromCache()
	{
		MinimapItem item = m_MinimapCacheList.Dequeue();
		item.m_AIPlayer = null;
		item.m_MM_BaseGroup.SetActive(true);

		return item;

	}


	private void PushMinimapItem2Cache(MinimapItem item)
	{
		item.m_AIPlayer = null;
		item.m_MM_BaseGroup.SetActive(false);

		m_MinimapCacheList.Enqueue(item);
	}
		
	/// <summary>
	/// Order matters here: the board sprite must be found before CreateMinimapItemCache, and the
	/// scale ratios must be set before any UpdatePosition call.
	/// </summary>
	public void Initialize()
	{
		m_MinimapGroup = GameObject.Find("UIMinimap");
		m_BaseBackBoard = GameObject.Find("MM_Minimap").GetComponent<UISprite>();
		
		//fromation
		m_FormationGroup = GameObject.Find("FromationGroup");
		m_FormaitionMinimap = GameObject.Find("MM_FromationMinimap");
		m_FormationDefault = GameObject.Find("FormationDefault").GetComponent<UIToggle>();
		m_FormationBunt = GameObject.Find("FormationBunt").GetComponent<UIToggle>();
		m_FormationInfield = GameObject.Find("FormationInfield").GetComponent<UIToggle>();
		m_FormationOutField = GameObject.Find("FormationOutField").GetComponent<UIToggle>();


		// OutField is wired to handler 3 and Infield to handler 4, so the handler number does not
		// follow the order of the finds above.
		GameObject.Find("FormationDefault").GetComponent<UIButton>().ClickDelegate = new ClickDelegate(OnDefenceFormation1Button);
		GameObject.Find("FormationBunt").GetComponent<UIButton>().ClickDelegate = new ClickDelegate(OnDefenceFormation2Button);
		GameObject.Find("FormationOutField").GetComponent<UIButton>().ClickDelegate = new ClickDelegate(OnDefenceFormation3Button);
		GameObject.Find("FormationInfield").GetComponent<UIButton>().ClickDelegate = new ClickDelegate(OnDefenceFormation4Button);
				
		m_MininmapFormationGroup = GameObject.Find("MinimapFormationGroup");

		// The minimap origin is (0, 0, halfWidth), taking the 1st base x as half the field width.
		// Example: 1stBase x = 20 and 2stBase z = 40 give m_fXRatio = 62/40 = 1.55 and m_fYRatio =
		// 58/40 = 1.45.
		GameObject temp = GameObject.Find("1stBase");
		m_fHalfWidth = temp.transform.position.x;
		float ftotalWidth = m_fHalfWidth + m_fHalfWidth;

		temp = GameObject.Find("2stBase");
		float ftotalHeight = temp.transform.position.z;	

		m_fXRatio = 62f / ftotalWidth;
		m_fYRatio = 58f / ftotalHeight;

		m_Center.z = m_fHalfWidth;

		CreateMinimapItemCache();

		m_FormationGroup.SetActive(false);
		m_MinimapGroup.SetActive(false);
	}

	public void ShowDefenceFormationList(bool show)
	{		
		m_FormationGroup.SetActive(show);
	}

	public bool IsFormationMenuOpen()
	{
		return m_FormationGroup.activeSelf;
	}

	/// <summary>
	/// When the formation menu is open, this refreshes only the toggle that matches the defense
	/// team's current shift ID.
	/// </summary>
	void OnFormation(GameObject go)
	{
		HDLSceneManager gameManager = (HDLSceneManager)GlobalData.GetGameManager();

		if (m_FormationGroup.activeSelf) {
			switch ((DEF_FORMATION)gameManager.GetAIPlayerManager ().m_DefenseTeam.GetDefenseShiftID ()) {
			case DEF_FORMATION.eMMDF_NORMAL:
				m_FormationDefault.Refresh();
				break;

			case DEF_FORMATION.eMMDF_BUNT:
				m_FormationBunt.Refresh();
				break;

			case DEF_FORMATION.eMMDF_INFIELD:
				m_FormationInfield.Refresh();
				break;

			case DEF_FORMATION.eMMDF_OUTFIELD:
				m_FormationOutField.Refresh ();
				break;
			}
			
		}
	}

	/// <summary>
	/// Checks the chosen toggle and moves the seven children named "1" to "7" to a layout index.
	/// The index does not follow the case order: normal is 0, bunt is 1, outfield is 2 and infield
	/// is 3.
	/// </summary>
	public void SelectDefenceFormationList(DEF_FORMATION def)
	{
		switch(def)
		{
			case DEF_FORMATION.eMMDF_NORMAL:
				m_FormationDefault.value = true;
				for (int i = 1; i < 8; i++) {
					GameObject position = m_FormaitionMinimap.transform.FindChild (i.ToString ()).gameObject;
					position.GetComponent<UIPosition> ().SetChangePosition (0);
				}
				break;
				
			case DEF_FORMATION.eMMDF_BUNT:
				m_FormationBunt.value = true;
				for (int i = 1; i < 8; i++) {
					GameObject position = m_FormaitionMinimap.transform.FindChild (i.ToString ()).gameObject;
					position.GetComponent<UIPosition> ().SetChangePosition (1);
				}
				break;
				
			case DEF_FORMATION.eMMDF_INFIELD:
				m_FormationInfield.value = true;
				for (int i = 1; i < 8; i++) {
					GameObject position = m_FormaitionMinimap.transform.FindChild (i.ToString ()).gameObject;
					position.GetComponent<UIPosition> ().SetChangePosition (3);
				}
				break;
				
			case DEF_FORMATION.eMMDF_OUTFIELD:
				m_FormationOutField.value = true;
				for (int i = 1; i < 8; i++) {
					GameObject position = m_FormaitionMinimap.transform.FindChild (i.ToString ()).gameObject;
					position.GetComponent<UIPosition> ().SetChangePosition (2);
				}
				break;
		}
		
	}

	void OnDefenceFormation1Button(){
		HDLSceneManager gameManager = (HDLSceneManager)GlobalData.GetGameManager();
		gameManager.SetDefenceFormation( DEF_FORMATION.eMMDF_NORMAL);

		SelectDefenceFormationList(DEF_FORMATION.eMMDF_NORMAL);
	}
	
	/// <summary>
	/// Bunt, outfield and infield changes count toward the formation-change mission in league mode;
	/// the default button does not.
	/// </summary>
	void OnDefenceFormation2Button(){
		HDLSceneManager gameManager = (HDLSceneManager)GlobalData.GetGameManager();
		gameManager.SetDefenceFormation( DEF_FORMATION.eMMDF_BUNT);

		if(GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE) {
			GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission ( eMissionValue.IS_CHANGED_FORMATION, 1 );
		}

		SelectDefenceFormationList(DEF_FORMATION.eMMDF_BUNT);
	}
	
	void OnDefenceFormation3Button()
	{
		HDLSceneManager gameManager = (HDLSceneManager)GlobalData.GetGameManager();
		gameManager.SetDefenceFormation( DEF_FORMATION.eMMDF_OUTFIELD);
				
		if(GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE) {
			GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission ( eMissionValue.IS_CHANGED_FORMATION, 1 );
		}

		SelectDefenceFormationList(DEF_FORMATION.eMMDF_OUTFIELD);
	}

	void OnDefenceFormation4Button()
	{
		HDLSceneManager gameManager = (HDLSceneManager)GlobalData.GetGameManager();
		gameManager.SetDefenceFormation( DEF_FORMATION.eMMDF_INFIELD);
		
		SelectDefenceFormationList(DEF_FORMATION.eMMDF_INFIELD);
		
		if(GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE) {
			GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission ( eMissionValue.IS_CHANGED_FORMATION, 1 );
		}
	}

	/// <summary>
	/// Cached markers are not in m_PlayerList, so they stay hidden whatever bShow is.
	/// </summary>
	public void ShowMinimapGroup(bool bShow)
	{
		m_MinimapGroup.SetActive(bShow);
		ShowMinimapItem(bShow);
	}

	private void ShowMinimapItem(bool bShow)
	{
		foreach(MinimapItem item in m_PlayerList)
		{
			item.m_MM_BaseGroup.SetActive(bShow);
		}
	}
	
	public void AddPlayer(AIPlayer player)
	{
		MinimapItem item = PopMinimapItemFromCache();
		item.m_AIPlayer = player;
		
		UISprite sprit = item.m_MM_BaseGroup.transform.FindChild("MM_Base").gameObject.GetComponent<UISprite>();
		sprit.width = (int)m_BaseWidth;
		sprit.height = (int)m_BaseHeight;
				
		// The label shows the attack-side speed, truncated to an int.
		int iAtkRank = (int)player.m_AIPlayerData.CommonSpeed(player.GetAIRole(), true);
		int iDefRank = player.GetCardBaseInfo().GetCommonSpeed();

		item.m_MM_BaseGroup.transform.FindChild("SPEED").gameObject.GetComponent<UILabel>().text = iAtkRank.ToString();
		
		m_PlayerList.Add(item);
		
		// Repositions every tracked marker, not just the new one.
		UpdatePosition();
	}

	/// <summary>
	/// Only the first marker holding player is rebound. Its position is not refreshed until the
	/// next UpdatePosition.
	/// </summary>
	public void ChangePlayer(AIPlayer player, AIPlayer newPlayer)
	{
		foreach( MinimapItem item in m_PlayerList )
		{
			if( item.m_AIPlayer == player ){
				item.m_AIPlayer = newPlayer;
				
				int iAtkRank = (int)item.m_AIPlayer.m_AIPlayerData.CommonSpeed(item.m_AIPlayer.GetAIRole(), true);
				
				item.m_MM_BaseGroup.transform.FindChild("SPEED").gameObject.GetComponent<UILabel>().text = iAtkRank.ToString();
								
				return;
			}
		}
	}

	/// <summary>
	/// Skips markers without a player and rewrites each speed label from the player's current role.
	/// </summary>
	public void UpdatePlayerInfo()
	{
		foreach( MinimapItem item in m_PlayerList )
		{
			if(item.m_AIPlayer != null)
			{								
				int iAtkRank = (int)item.m_AIPlayer.m_AIPlayerData.CommonSpeed(item.m_AIPlayer.GetAIRole(), true);

				item.m_MM_BaseGroup.transform.FindChild("SPEED").gameObject.GetComponent<UILabel>().text = iAtkRank.ToString();
			}
		}
	}

	/// <summary>
	/// Returning right after Remove keeps the foreach from advancing over the list it has just
	/// changed. If no marker matches, nothing happens.
	/// </summary>
	public void DeletePlayer(AIPlayer aiPlayer)
	{		
		foreach( MinimapItem item in m_PlayerList )
		{
			if( item.m_AIPlayer == aiPlayer){
				PushMinimapItem2Cache(item);
				m_PlayerList.Remove(item);
				return;
			}
		}
	}

	public void SetStealSign( AIATK_PLAYER_ROLE baseRole)
	{
		switch( baseRole )
		{
		case AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER:
			{
			}break;
		case AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER:
			{
			}break;
		}
	}

	public void ClearAllPlayer()
	{		
		foreach( MinimapItem item in m_PlayerList )
		{
			item.m_AIPlayer = null;
			// These markers are returned to the cache, so later AddPlayer calls can reuse them.
			PushMinimapItem2Cache(item);
		}
		
		// The list is cleared after the loop, because removing items inside the foreach would
		// throw.
		m_PlayerList.Clear();
	}
	
	/// <summary>
	/// Each player's world position is offset from m_Center, scaled by 0.85, then scaled per axis;
	/// world z becomes the board's y. Example with the ratios above: a player at (20, 0, 20) gives
	/// (20, 0, 0) after the offset, (17, 0, 0) after the 0.85 scale, and a final board position of
	/// (26.35, 0).
	/// </summary>
	public void UpdatePosition()
	{
		Vector3 pos = Vector3.zero;
		Vector3 miniPos = Vector3.zero;
		int count = 0;
		MinimapItem item = null;
		for(count = 0; count < m_PlayerList.Count; ++count )
		{
			item = m_PlayerList[count];
			pos = item.m_AIPlayer.GetObjectRootDummyPos();
			miniPos = (pos - m_Center) * 0.85f;
			miniPos.x *= m_fXRatio;
			miniPos.z *= m_fYRatio;

			// Runners on 2nd and 3rd get fixed extra offsets on the board after scaling.
			if( item.m_AIPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_3ST_RUNNER ) //3st
			{
				miniPos.z -= 5.0f;
			}

			if( item.m_AIPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_2ST_RUNNER ) //2st
			{
				miniPos.x -= 3f;
				miniPos.z -= 4.0f;				
			}
						
			item.m_MM_BaseGroup.transform.localPosition = new Vector3(miniPos.x, miniPos.z, 0.0f);
		}
	}

	/// <summary>
	/// Turns the formation overlay off when broadcast mode is on, and back on when it is off.
	/// </summary>
	public void ActiveBroadCastMinimap( bool active ){
		if (active) {
			m_MininmapFormationGroup.SetActive (false);
		} else {
			m_MininmapFormationGroup.SetActive(true);
		}
	}
}
