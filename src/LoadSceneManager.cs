/*
 * Runs the loading scene that sits between the menus and a match. Start finds the level and
 * network managers, and Initialize picks the teams, uniforms, lineups and rotations for the
 * current game mode. The mode setup methods all feed shared state through
 * SettingPitcherMotionList, SettingBatterMotionList and SettingTextureList: motion paths,
 * equipment part IDs, texture paths and uniform records. OnLoad or OnLoad_HRDerby then reads that
 * state to preload models and textures into the player cache before loading the target scene
 * asynchronously, so Initialize must finish first. A patch path compares a remote version list
 * with a saved local copy to find assets that need downloading.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Serves as the scene's registered game manager and as the INetwork interface handed to
/// NETMANAGER. Most base-class and interface hooks have empty bodies because nothing is playable
/// while loading.
/// </summary>
public class LoadSceneManager : MonoBehaviourExtend, INetwork
{
	/// <summary>
	/// Set by Initialize before the mode-specific branches run, so any later call returns true at
	/// once without clearing caches or rebuilding the lists.
	/// </summary>
	bool					m_bInitilaize;
	s_LevelManager			m_LevelManager;
	s_NetManager			NETMANAGER;
	AsyncOperation			m_AsyncLoad;
	UILabel					m_ProgressLabel;

	/// <summary>
	/// Fixed 28-slot arrays that Initialize fills with empty strings. Only the first
	/// m_CurrPitcherMotionCount or m_CurrBatterMotionCount slots hold resource paths, each path at
	/// most once, and the loaders skip empty slots. A 29th distinct path would index past the end
	/// and throw.
	/// </summary>
	string[]				m_PitcherSpecialMotionList;
	string[]				m_BatterSpecialMotionList;
	/// <summary>
	/// Number of filled slots in the matching motion array, and the index where the next distinct
	/// path is written.
	/// </summary>
	uint					m_CurrPitcherMotionCount;
	uint					m_CurrBatterMotionCount;

	/// <summary>
	/// Uniform records whose 19 mesh IDs decide which part meshes OnLoad caches. For each slot, a
	/// zero ID in the main record falls back to the _Default record. Any of these can stay null
	/// when a table lookup fails or a mode never assigns it.
	/// </summary>
	BPlayerTeamUniform		m_bMyTeamUniform;
	BPlayerTeamUniform		m_bMyTeamUniform_Default;
	BPlayerTeamUniform		m_bCpuTeamUniform;
	BPlayerTeamUniform		m_bCpuTeamUniform_Default;

	/// <summary>
	/// Found by name in Start. The slider is null-checked wherever it is used, but AllStarLoading
	/// is dereferenced in Start when no loading data exists.
	/// </summary>
	GameObject				m_LoadingSlider;
	GameObject				AllStarLoading;
	/// <summary>
	/// Set to true when the player accepts the patch popup, just before OnLoad is started.
	/// </summary>
	bool					m_bPatchConfirm;
	GameObject				PatchPopupUI;
	/// <summary>
	/// True only when the derby batter's card reports a left-handed hand and not a switch hand. It
	/// picks the left-handed derby batter model in OnLoad_HRDerby.
	/// </summary>
	bool					m_bHRDerbyLeftHit;

	/// <summary>
	/// Distinct part item IDs gathered from the 17 attack and 17 defence equipment slots of every
	/// processed player, with -1 slots skipped. Both loaders resolve them through the parts item
	/// table.
	/// </summary>
	List<int>				m_EquipList				= new List<int>();
	/// <summary>
	/// Seeded with one default texture in Initialize. SettingTextureList then adds each player's
	/// name texture and back-number digit textures, never the same path twice.
	/// </summary>
	List<string>			m_BackNameTexture		= new List<string>();
	/// <summary>
	/// Seeded with four card template paths in Initialize, plus each processed player's photo path.
	/// </summary>
	List<string>			m_PlayerPhotoTexture	= new List<string>();
	LoadSceneUI				m_LoadSceneUI			= new LoadSceneUI();
	/// <summary>
	/// Uniform IDs for an all-star game, collected while lineups are processed. OnLoad turns each
	/// ID into cached meshes.
	/// </summary>
	List<uint>				m_AllStarUniform		= new List<uint>();

	/// <summary>
	/// m_TotalLists holds the remote version list, m_CurrentLists the locally saved one, and
	/// m_PatchNeedDataLists the remote entries whose name and version pair is missing locally.
	/// </summary>
	List<PatchDataList>		m_CurrentLists			= new List<PatchDataList>();
	List<PatchDataList>		m_TotalLists			= new List<PatchDataList>();
	List<PatchDataList>		m_PatchNeedDataLists	= new List<PatchDataList>();

	/// <summary>
	/// -1 means no download is running. Update reports patch progress only when both are set;
	/// m_CurDownStep 0 is the download half of an item and 1 is the unzip half.
	/// </summary>
	int						m_CurDownCount			= -1;
	int						m_CurDownStep			= -1;

	public override void SceneChangeSetting()
	{
	}

	public override int GetClassType()
	{
		return 16;
	}

	// Use this for initialization
	void Start()
	{
		// This runs outside the try block, so a missing ProgressLabel object throws here without
		// the per-mode cleanup in the catch.
		m_ProgressLabel = GameObject.Find ("ProgressLabel").GetComponent<UILabel>();
		m_ProgressLabel.text = "LOADING 0%";

		m_LoadSceneUI.Initialize ();		
		// Must run before Initialize, which reads m_LevelManager for the target scene name and
		// saved game data. It also registers this object as NETMANAGER's interface.
		AttachingLevelManager ();

        // 다른 Scene이 Load 되면 null로 넣어줍니다.
        GlobalData.SetGameManager(this);
		
		// Any exception from initialization, loading-UI setup or starting the coroutine is handled
		// by the catch below. The catch shows an error popup that leads back to
		// SinglePlayMenuScene and discards the saved state of the current mode.
		try
		{
			// The result is checked only after the loading objects are found, so the slider is
			// reset to 0 even when setup fails.
			bool bInitialize = Initialize();

			AllStarLoading			= GameObject.Find("AllStarLoading");
			m_LoadingSlider			= GameObject.Find("LoadingBar");
			m_LoadingSlider.GetComponent<UISlider>().value = 0;

			// Initialize returns false only after a failed match-day setup, which has already
			// shown its own popup and cleared its data. No loading coroutine is started in that
			// case.
			if( bInitialize == false )
				return;
			
			// All-star and home run derby league games clear the shared loading data instead of
			// building the standard loading UI.
			if( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE &&
				( LeagueManager.LeagueInfo.IsAllStarGame() || LeagueManager.LeagueInfo.IsHRDerbyGame() ) )
			{
				// 홈런 더비의 경우 - 로딩 UI를 짝게 사용중입니다.
				GameLoadingUI.Control_SetLoadingData( null );
			}
			else
			{
				// When the created UI has no loading data, the background under AllStarLoading is
				// hidden.
				GameLoadingUI.CreateGameLoadingUI( GameScene.LoadingScene );
				if( GameLoadingUI.Control_GetLoadingData() == null )
				{
					AllStarLoading.transform.Find("bg").gameObject.SetActive( false );
				}
			}
			
			// The derby loader is chosen only for a derby game in league mode. Every other case,
			// including tutorials, uses OnLoad.
			if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE && LeagueManager.LeagueInfo.IsHRDerbyGame() )
				StartCoroutine( OnLoad_HRDerby() );
			else
				StartCoroutine(OnLoad());
		}
		catch (Exception inException)
		{
			// League failures reset the league through NETMANAGER. Match-day failures delete both
			// saved match-day records. Battle failures send a reset packet and delete the battle
			// record. Any other mode gets no popup and no cleanup.
			switch( GlobalData.g_eGameMode )
			{
			case (int)GAMEMODE.GAMEMODE_LEAGUE:
				// 로그를 남겨준다.
				LogManager.ShowErrorLogPopup(220927, GameScene.SinglePlayMenuScene, inException);
				Singlton<LeagueManager>.I.ReagueReset(NETMANAGER);
				break;
			case (int)GAMEMODE.GAMEMODE_MATCHDAY:
				// 로그를 남겨준다.
				LogManager.ShowErrorLogPopup(220927, GameScene.SinglePlayMenuScene, inException);
				m_LevelManager.m_GameDataStorage.m_OnMatchDayGameDataDB.DeleteData();
				m_LevelManager.m_GameDataStorage.m_OnMatchdayGameLinupDB.DeleteData();
				break;
			case (int)GAMEMODE.GAMEMODE_BATTLE:
				// 네트워크를 끊어준다.
				LogManager.ShowErrorLogPopup(7000333, GameScene.SinglePlayMenuScene, inException);
				// SerializeStart and SerializeEnd bracket one R_BATTLE_GAME_RESET packet with no
				// payload.
				NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_BATTLE_GAME_RESET);
				NETMANAGER.Write.SerializeEnd();
				m_LevelManager.m_GameDataStorage.m_OnBattleModeGameDataDB.DeleteData();
				break;
			}
		}
	}

    /// <summary>
    /// Takes a percentage from 0 to 100. For example, 35 gives the label "LOADING 35.00%", the
    /// slider 0.35 and the shared gauge 0.35.
    /// </summary>
    void UpdateProgress( float value )
    {
        m_ProgressLabel.text = "LOADING " + string.Format("{0:F2}%", value);
		if( m_LoadingSlider != null)
			m_LoadingSlider.GetComponent<UISlider>().value = value / 100f;

		GameLoadingUI.Control_SetGage( value / 100f );
    }
	
	/// <summary>
	/// Preloads the derby assets: the fixed derby pitcher, batter motions, one handed derby batter
	/// model, my uniform meshes, equipment and hand items. It then loads the derby scene
	/// asynchronously. Progress moves from 5 to 90 in steps, with one frame yielded between steps.
	/// </summary>
	IEnumerator OnLoad_HRDerby()
	{
		// The first yield lets the loading screen draw once before the heavy unloading starts.
		yield return null;

		// Stacked bundles are dropped first. After one more frame, unused assets are unloaded and
		// a collection runs to free memory before the cache fills.
		Singlton<AssetBundleManager>.I.UnLoad_Stacked_Bundle();
		yield return null;
		Resources.UnloadUnusedAssets();
		GC.Collect();
	
		// Caching runs on devices, and in the editor only under the patch editor test. Otherwise
		// the coroutine skips straight to the scene load and caches nothing.
		if( !Application.isEditor || GlobalData.GetAssetPatchManager().isPatchEditorTest() )
		{		
			for (int i = 0; i < m_BackNameTexture.Count; i++)
			{
				if (m_BackNameTexture[i] != string.Empty)
					GlobalData.GetPlayerCacheManager().AddObj_Texture(m_BackNameTexture[i]);
			}
	
			UpdateProgress (5);
			yield return null;
	
			// 더비 게임이니.. Player/ 폴더에서 찾아야 한다.
			GlobalData.GetPlayerCacheManager().AddObj("Player/" + "Homerunderby_Pitcher");
			UpdateProgress (10);
			yield return null;
				
			// All 28 slots are scanned and empty ones are skipped. Pitcher motion paths are not
			// cached here.
			for (int i = 0; i < m_BatterSpecialMotionList.Length; i++)
			{
				if (m_BatterSpecialMotionList[i] != string.Empty)
					GlobalData.GetPlayerCacheManager().AddObj(m_BatterSpecialMotionList[i]);
			}
	
			UpdateProgress (20);
			yield return null;
	
			// 왼손, 오른손 잡이는 카드 정보에 있지 않음...
			if( m_bHRDerbyLeftHit == true )
				GlobalData.GetPlayerCacheManager().AddObj("Player/" + "Homerunderby_Batter_L");
			else
				GlobalData.GetPlayerCacheManager().AddObj("Player/" + "Homerunderby_Batter_R");
	
			UpdateProgress (30);
			yield return null;
	
			// Fetched with as, so a table of another type gives null.
			BPlayerPartsItemTBL BpartsItemTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTSITEM_TBL) as BPlayerPartsItemTBL;
			
			BPlayerPartsItem BpartsItem = null;
			
			// Walks the 19 uniform mesh slots for my team only. For example, if my uniform has 0
			// in slot 3 and the default uniform has 500 there, mesh 500 is cached; if both are 0,
			// the slot is skipped.
			for (int i = 0; i < 19; i++)
			{
				// Reset on every pass so that a failed lookup cannot reuse the previous slot's
				// item.
				BpartsItem = null;
	
				uint	meshID	= 0;
				
				if( m_bMyTeamUniform != null )
					meshID = (uint)(m_bMyTeamUniform.m_Mesh[i]);
				if( meshID == 0 && m_bMyTeamUniform_Default != null )
					meshID = (uint)(m_bMyTeamUniform_Default.m_Mesh[i]);
	
				if (meshID > 0)
				{
					// The empty body means a failed lookup just leaves BpartsItem null, and the
					// null check below skips that slot.
					if (BpartsItemTBL.FindFromTBL(meshID, out BpartsItem) == false)
					{
					}
	
					if (BpartsItem != null)
					{
						GlobalData.GetPlayerCacheManager().AddObj(BpartsItem.m_MeshName);
					}
				}				
			}
					
			UpdateProgress (50);
			yield return null;
	
			// Equipment meshes are cached only in high quality. IDs that are missing from the
			// table are logged in every quality setting.
			for (int i = 0; i < m_EquipList.Count; i++)
			{
				BPlayerPartsItem BpartsEquipItem = null;
				if (BpartsItemTBL.FindFromTBL((uint)m_EquipList[i], out BpartsEquipItem) == true)
				{
					if (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_LowQuality == false)
					{
						GlobalData.GetPlayerCacheManager().AddObj(BpartsEquipItem.m_MeshName);
					}
				}
				else
				{
					Debug.LogError(" BPlayerPartsItemTBL, NO UID : " + m_EquipList[i]);
				}
			}
			
			UpdateProgress (70);
			yield return null;
			
			// Hand items are cached here in every quality setting. Low quality adds a fixed set of
			// face, uniform, glove and bat items.
			GlobalData.GetPlayerCacheManager().AddObj("Item/MHND/IT_MHND01001");
			GlobalData.GetPlayerCacheManager().AddObj("Item/MHND/IT_MHND02001");
			
			GlobalData.GetPlayerCacheManager().AddObj("Item/MHND/IT_MHND01101");
			GlobalData.GetPlayerCacheManager().AddObj("Item/MHND/IT_MHND01102");
			GlobalData.GetPlayerCacheManager().AddObj("Item/MHND/IT_MHND01103");
			GlobalData.GetPlayerCacheManager().AddObj("Item/MHND/IT_MHND01104");
	
			GlobalData.GetPlayerCacheManager().AddObj("Item/MHND/IT_MHND02101");		
			GlobalData.GetPlayerCacheManager().AddObj("Item/MHND/IT_MHND02102");
			GlobalData.GetPlayerCacheManager().AddObj("Item/MHND/IT_MHND02103");
			GlobalData.GetPlayerCacheManager().AddObj("Item/MHND/IT_MHND02104");
	
			if (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_LowQuality == true)
			{
				GlobalData.GetPlayerCacheManager().AddObj("Item/MFAC00/IT_MFAC00101");
				GlobalData.GetPlayerCacheManager().AddObj("Item/MFAC00/IT_MFAC00102");
				GlobalData.GetPlayerCacheManager().AddObj("Item/MFAC00/IT_MFAC00103");
				GlobalData.GetPlayerCacheManager().AddObj("Item/MFAC00/IT_MFAC00104");
				
				GlobalData.GetPlayerCacheManager().AddObj("Item/MUSA/IT_MUSA00101");		
				GlobalData.GetPlayerCacheManager().AddObj("Item/MUSA/IT_MUSA00102");
				GlobalData.GetPlayerCacheManager().AddObj("Item/MUSA/IT_MUSA00103");
				GlobalData.GetPlayerCacheManager().AddObj("Item/MUSA/IT_MUSA00104");				
	
				GlobalData.GetPlayerCacheManager().AddObj("Item/MGLV/IT_MGLV01001");
				GlobalData.GetPlayerCacheManager().AddObj("Item/MGLV/IT_MGLV02001");
				
				GlobalData.GetPlayerCacheManager().AddObj("Item/MBAT/IT_MBAT01003");
				GlobalData.GetPlayerCacheManager().AddObj("Item/MBAT/IT_MBAT02003");				
			}
	
			UpdateProgress (90);
			yield return null;
	
			// Runs after every add, so the cached instances stay inactive until the game scene
			// uses them.
			GlobalData.GetPlayerCacheManager().DeactiveObjAll ();	
		}

		// This second unload and collection runs after caching and also on the editor path that
		// cached nothing.
		Resources.UnloadUnusedAssets();
		GC.Collect();
	
		yield return null;
	
		// The target scene name comes from the level manager. Yielding the operation suspends this
		// coroutine until the scene finishes loading.
		m_AsyncLoad = Application.LoadLevelAsync(m_LevelManager.GetLoadSceneName());
		yield return m_AsyncLoad;
	}
	
	/// <summary>
	/// Preloads everything a normal match needs: textures, fielder models and, in the hit-defence
	/// scene, the extra roles. It also caches pitcher and batter motions, CPU, own and all-star
	/// uniform meshes, equipment, and fixed hand and low-quality items. It then loads the target
	/// scene asynchronously. ReportLogFile checkpoints mark the 80, 85, 90 and 100 stages.
	/// </summary>
	IEnumerator OnLoad()
	{
		yield return null;

		Singlton<AssetBundleManager>.I.UnLoad_Stacked_Bundle();
		yield return null;
		Resources.UnloadUnusedAssets();
		GC.Collect();

		// 10% is shown before the editor check, so the editor path without caching still shows it.
		UpdateProgress (10);
		yield return null;

		if( !Application.isEditor || GlobalData.GetAssetPatchManager().isPatchEditorTest() )
		{
			for (int i = 0; i < m_BackNameTexture.Count; i++)
			{
				if (m_BackNameTexture[i] != string.Empty)
					GlobalData.GetPlayerCacheManager().AddObj_Texture(m_BackNameTexture[i]);
			}
			
			for (int i = 0; i < m_PlayerPhotoTexture.Count; i++)
			{
				if (m_PlayerPhotoTexture[i] != string.Empty)
					GlobalData.GetPlayerCacheManager().AddObj_Texture(m_PlayerPhotoTexture[i]);
			}

			// Both fielder models are cached for every scene that reaches this loader.
			GlobalData.GetPlayerCacheManager().AddObj ("Player/PRDefender_L");
			GlobalData.GetPlayerCacheManager().AddObj ("Player/PRDefender_R");

			UpdateProgress (35);
			yield return null;

			// Only HitDefenceLocalScene caches the judgment, catcher, batter, runner and default
			// pitcher models, moving progress from 40 to 65. Other scenes jump from 35 to 70.
			if( m_LevelManager.GetLoadSceneName() == "HitDefenceLocalScene" )
			{
				GlobalData.GetPlayerCacheManager().AddObj ("Player_ETC/Judgment/Judgment_A_01");
				GlobalData.GetPlayerCacheManager().AddObj ("Player_ETC/Judgment/Judgment_B_01");

				UpdateProgress (40);
				yield return null;

				GlobalData.GetPlayerCacheManager().AddObj ("Player/PRCatcher");

				UpdateProgress (45);
				yield return null;

				GlobalData.GetPlayerCacheManager().AddObj ("Player/PRBatter_L");

				UpdateProgress (50);
				yield return null;

				GlobalData.GetPlayerCacheManager().AddObj ("Player/PRBatter_R");

				UpdateProgress (55);
				yield return null;

				GlobalData.GetPlayerCacheManager().AddObj ("Player/PRBatter_Run");

				UpdateProgress (60);
				yield return null;

				GlobalData.GetPlayerCacheManager().AddObj ("Player/" + "Pitcher/P_RIGHT_DEFAULT");
				yield return null;
				GlobalData.GetPlayerCacheManager().AddObj ("Player/" + "Pitcher/P_LEFT_DEFAULT");
				
				UpdateProgress (65);
				yield return null;
			}

			// Pitcher motions are cached in any quality setting. Batter motions are cached only in
			// high quality.
			for (int i = 0; i < m_PitcherSpecialMotionList.Length; i++)
			{
				if (m_PitcherSpecialMotionList[i] != string.Empty)
					GlobalData.GetPlayerCacheManager().AddObj(m_PitcherSpecialMotionList[i]);
			}

			UpdateProgress (70);
			yield return null;

			if (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_LowQuality == false)
			{
				for (int i = 0; i < m_BatterSpecialMotionList.Length; i++)
				{
					if (m_BatterSpecialMotionList[i] != string.Empty)
						GlobalData.GetPlayerCacheManager().AddObj(m_BatterSpecialMotionList[i]);
				}
			}

			UpdateProgress (75);
			yield return null;

			BPlayerPartsItemTBL BpartsItemTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTSITEM_TBL) as BPlayerPartsItemTBL;

			BPlayerPartsItem BpartsItem = null;

			// The CPU loop runs only when a CPU uniform was found, and it falls back to the CPU
			// default record slot by slot.
			if (m_bCpuTeamUniform != null)
			{
				for (int i = 0; i < 19; i++)
				{
					BpartsItem = null;

					uint	meshID	=(uint)(m_bCpuTeamUniform.m_Mesh[i]);
		
					if( meshID == 0 && m_bCpuTeamUniform_Default != null )
						meshID = (uint)(m_bCpuTeamUniform_Default.m_Mesh[i]);

					if (meshID > 0)
					{
						if (BpartsItemTBL.FindFromTBL(meshID, out BpartsItem) == false)
						{
						}

						if (BpartsItem != null)
						{
							GlobalData.GetPlayerCacheManager().AddObj(BpartsItem.m_MeshName);
						}
					}
				}
			}

			GlobalData.GetLevelManager().ReportLogFile("LoadSceneManager 80");
			UpdateProgress (80);
			yield return null;

			for (int i = 0; i < 19; i++)
			{
				BpartsItem = null;

				// Unlike the CPU loop, this runs even when my uniform was not set, and then only
				// the default uniform is used.
				uint	meshID	= 0;
				if( m_bMyTeamUniform != null )
					meshID = (uint)(m_bMyTeamUniform.m_Mesh[i]);
		
				if( meshID == 0 && m_bMyTeamUniform_Default != null )
					meshID = (uint)(m_bMyTeamUniform_Default.m_Mesh[i]);

				if (meshID > 0)
				{
					if (BpartsItemTBL.FindFromTBL(meshID, out BpartsItem) == false)
					{
					}

					if (BpartsItem != null)
					{
						GlobalData.GetPlayerCacheManager().AddObj(BpartsItem.m_MeshName);
					}
				}
			}

			// For an all-star league game, each collected uniform ID is looked up again and IDs
			// missing from the table are skipped. Every nonzero mesh slot is cached with no
			// default fallback. Duplicate IDs in the list cache the same meshes again.
			if( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE && 
				LeagueManager.LeagueInfo.IsAllStarGame() == true )
			{
				for (int k = 0; k < m_AllStarUniform.Count; k++)
				{
					BplayerTeamUniformTBL			TeamUniformTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;
					BPlayerTeamUniform	UniformData = null;
					if (TeamUniformTBL.FindFromTBL(m_AllStarUniform[k],out UniformData) == false)
					{
						continue;
					}
					for (int i = 0; i < 19; i++)
					{
						BpartsItem = null;
						uint meshID = (uint)(UniformData.m_Mesh[i]);
						if (meshID > 0)
						{
							if (BpartsItemTBL.FindFromTBL(meshID, out BpartsItem) == false)
							{
								// Not exist message
							}
							if (BpartsItem != null)
							{
								GlobalData.GetPlayerCacheManager().AddObj(BpartsItem.m_MeshName);
							}
						}
					}
				}
			}
			GlobalData.GetLevelManager().ReportLogFile("LoadSceneManager 85");
			UpdateProgress (85);
			yield return null;
			
			// Same rule as the derby loader: equipment meshes are cached in high quality only, and
			// unknown IDs are logged.
			for (int i = 0; i < m_EquipList.Count; i++)
			{
				BPlayerPartsItem BpartsEquipItem = null;
				if (BpartsItemTBL.FindFromTBL((uint)m_EquipList[i], out BpartsEquipItem) == true)
				{
					if (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_LowQuality == false)
					{
						GlobalData.GetPlayerCacheManager().AddObj(BpartsEquipItem.m_MeshName);
					}
				}
				else
				{
					Debug.LogError(" BPlayerPartsItemTBL, NO UID : " + m_EquipList[i]);
				}
			}

			// Low quality swaps equipment meshes for a fixed item set. Unlike the derby loader,
			// these hand items are cached only in this branch.
			if (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_LowQuality == true)
			{
				GlobalData.GetPlayerCacheManager().AddObj("Item/MFAC00/IT_MFAC00101");
				GlobalData.GetPlayerCacheManager().AddObj("Item/MFAC00/IT_MFAC00102");
				GlobalData.GetPlayerCacheManager().AddObj("Item/MFAC00/IT_MFAC00103");
				GlobalData.GetPlayerCacheManager().AddObj("Item/MFAC00/IT_MFAC00104");
				
				GlobalData.GetPlayerCacheManager().AddObj("Item/MUSA/IT_MUSA00101");		
				GlobalData.GetPlayerCacheManager().AddObj("Item/MUSA/IT_MUSA00102");
				GlobalData.GetPlayerCacheManager().AddObj("Item/MUSA/IT_MUSA00103");
				GlobalData.GetPlayerCacheManager().AddObj("Item/MUSA/IT_MUSA00104");
				
				GlobalData.GetPlayerCacheManager().AddObj("Item/MHND/IT_MHND01001");
				GlobalData.GetPlayerCacheManager().AddObj("Item/MHND/IT_MHND02001");
				
				GlobalData.GetPlayerCacheManager().AddObj("Item/MHND/IT_MHND01101");
				GlobalData.GetPlayerCacheManager().AddObj("Item/MHND/IT_MHND01102");
				GlobalData.GetPlayerCacheManager().AddObj("Item/MHND/IT_MHND01103");
				GlobalData.GetPlayerCacheManager().AddObj("Item/MHND/IT_MHND01104");

				GlobalData.GetPlayerCacheManager().AddObj("Item/MHND/IT_MHND02101");		
				GlobalData.GetPlayerCacheManager().AddObj("Item/MHND/IT_MHND02102");
				GlobalData.GetPlayerCacheManager().AddObj("Item/MHND/IT_MHND02103");
				GlobalData.GetPlayerCacheManager().AddObj("Item/MHND/IT_MHND02104");

				GlobalData.GetPlayerCacheManager().AddObj("Item/MGLV/IT_MGLV01001");
				GlobalData.GetPlayerCacheManager().AddObj("Item/MGLV/IT_MGLV02001");
				
				GlobalData.GetPlayerCacheManager().AddObj("Item/MBAT/IT_MBAT01003");
				GlobalData.GetPlayerCacheManager().AddObj("Item/MBAT/IT_MBAT02003");				
			}

			// Four fixed hand part IDs are looked up in every quality setting. Each one is cached
			// only if the table has it, and misses are skipped silently.
			BPlayerPartsItem	BHandItem	= null;
			
			if( BpartsItemTBL.FindFromTBL( 30060001, out BHandItem ) )
				GlobalData.GetPlayerCacheManager().AddObj(BHandItem.m_MeshName);	
			if( BpartsItemTBL.FindFromTBL( 30060002, out BHandItem ) )
				GlobalData.GetPlayerCacheManager().AddObj(BHandItem.m_MeshName);	
			if( BpartsItemTBL.FindFromTBL( 30060003, out BHandItem ) )
				GlobalData.GetPlayerCacheManager().AddObj(BHandItem.m_MeshName);	
			if( BpartsItemTBL.FindFromTBL( 30060004, out BHandItem ) )
				GlobalData.GetPlayerCacheManager().AddObj(BHandItem.m_MeshName);
				
			GlobalData.GetLevelManager().ReportLogFile("LoadSceneManager 90");
			UpdateProgress (90);
			yield return null;

			// Hides every cached object so that nothing appears in the loading scene before the
			// switch.
			GlobalData.GetPlayerCacheManager().DeactiveObjAll ();
		}

		Resources.UnloadUnusedAssets();
		GC.Collect();

		yield return null;

		GlobalData.GetLevelManager().ReportLogFile("LoadSceneManager 100");
		m_AsyncLoad = Application.LoadLevelAsync(m_LevelManager.GetLoadSceneName());
		yield return m_AsyncLoad;
	}

	/// <summary>
	/// Returns true at once if the level manager is already set. Otherwise it looks up both
	/// managers by object name. The result depends only on finding NetManager, so true can come
	/// back with m_LevelManager still null. Start ignores the result.
	/// </summary>
	bool AttachingLevelManager()
	{
		if (m_LevelManager != null)
			return true;

		GameObject obj = GameObject.Find("LevelManager");
		if (obj)
		{
			m_LevelManager = obj.GetComponent<s_LevelManager>();
		}

		GameObject obj2 = GameObject.Find("NetManager");
		if (obj2)
		{
			NETMANAGER = obj2.GetComponent<s_NetManager>();
			// From here on, NETMANAGER calls this object's INetwork methods, which have empty
			// bodies.
			NETMANAGER.SetInterface(this);
			return true;
		}

		return false;
	}

    /// <summary>
    /// Undoes the SetGameManager(this) registration made in Start.
    /// </summary>
    public override void Destroy()
    {
        GlobalData.SetGameManager(null);
    }
	/// <summary>
	/// Sets the team UIDs, clears the player cache and bundles, sizes and seeds the motion and
	/// texture lists, then runs one mode-specific setup. The choice goes: tutorial first, then by
	/// mode in HitDefenceLocalScene, then the derby scene. Any other scene gets no lineup setup, so
	/// the loaders see only the seeded entries. It returns false only for a failed match-day setup.
	/// </summary>
	bool Initialize()
	{
		if (m_bInitilaize == true)
			return true;

		// Tutorials take both team UIDs from tutorial entries 0 and 1, cast to byte. All-star
		// league games set both teams to 17. Battle mode keeps the preset UIDs. Every other mode
		// takes my team from the saved team data and leaves the opponent as it is.
		if (Singlton<TutoManager>.I.GetActive() == true)
		{
			GlobalData.g_MyTeamUID		= (byte)BTutorialTBL.GetBTutorialInGame(0).m_Val;
			GlobalData.g_OtherTeamUID	= (byte)BTutorialTBL.GetBTutorialInGame(1).m_Val;
		}
		else if( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE &&
				LeagueManager.LeagueInfo.IsAllStarGame() )
		{
			GlobalData.g_MyTeamUID		= 17;
			GlobalData.g_OtherTeamUID	= 17;
		}
		// 배틀모드는 추가 작업을 하지 않는다.
		else if ( GlobalData.g_eGameMode != (int)GAMEMODE.GAMEMODE_BATTLE )
		{
			GlobalData.g_MyTeamUID		= m_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID;
		}

		// The cache is cleared before new lists are built, so objects cached for an earlier scene
		// are not kept.
		GlobalData.GetPlayerCacheManager().ClearAll();
		Singlton<AssetBundleManager>.I.UnLoad_Stacked_Bundle();

        Resources.UnloadUnusedAssets();
        GC.Collect();

		// Keeps the screen awake for the rest of the session while loading runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		m_bInitilaize = true;

		m_PitcherSpecialMotionList	= new string[28];
		for( int i = 0; i < 28; i++ )
		{
			m_PitcherSpecialMotionList[i] = string.Empty;
		}

		m_BatterSpecialMotionList	= new string[28];
		for( int i = 0; i < 28; i++ )
		{
			m_BatterSpecialMotionList[i] = string.Empty;
		}

		// Seed entries, so the loaders always cache at least one name texture and four photo
		// templates.
		m_BackNameTexture.Add("BTexture/MNAM99999");
		m_PlayerPhotoTexture.Add("Texture/PlayerPhoto_Normal/card_normal_batter");
		m_PlayerPhotoTexture.Add("Texture/PlayerPhoto_SE/card_SE_batter");
		m_PlayerPhotoTexture.Add("Texture/PlayerPhoto_Normal/card_normal_pitcher");
		m_PlayerPhotoTexture.Add("Texture/PlayerPhoto_SE/card_SE_pitcher");

		if ( Singlton<TutoManager>.I.GetActive() == true )
		{
			InitializeTutorialMode();
		}
		else if( m_LevelManager.GetLoadSceneName() == "HitDefenceLocalScene" )
		{
			// In the hit-defence scene, battle uses the network setup and league uses the all-star
			// or normal setup. Any other mode goes to match day, and only that branch can return
			// false.
			if( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_BATTLE )
			{
				return InitializeNetworkMode();
			}
			else if( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE )
			{
				if( LeagueManager.LeagueInfo.IsAllStarGame() )
				{
					InitilizeAllStarMode();
				}
				else
				{
					InitializeGameMode();
				}
			}
			else 
			{
				return InitializeMatchDayMode();
			}
		}
		else if( m_LevelManager.GetLoadSceneName() == "HRDerby_InGame" ) 
		{
			InitilizeHomerunDerby();
		}
		return true;
	}

	/// <summary>
	/// Prepares a derby game for my team. It sets the uniform and its default, the first starting
	/// pitcher's motions, the derby participant's batter data, and the batting hand.
	/// </summary>
	void InitilizeHomerunDerby()
	{
		BTeamTBL baseballTeamTBL	= GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_TEAM_TBL ) as BTeamTBL;
		BTeam	BteamData			= null;
		// A missing team row returns before anything is collected, so the uniforms stay null and
		// m_bHRDerbyLeftHit stays false.
		if( baseballTeamTBL.FindFromTBL ( GlobalData.g_MyTeamUID, out BteamData ) == false )
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + GlobalData.g_MyTeamUID);		return;
		}

		BplayerTeamUniformTBL uniformTBL	= GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;
		// The main uniform comes from GameRule and the default from my team's home uniform. A
		// failed lookup is only logged and leaves that record null.
		if ( uniformTBL.FindFromTBL(GameRule.GetUniformID(true), out m_bMyTeamUniform) == false )
		{
			Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + GameRule.GetUniformID(true)  );
		}
		if ( uniformTBL.FindFromTBL(BteamData.m_HomeUniform, out m_bMyTeamUniform_Default) == false )
		{
			Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + BteamData.m_HomeUniform );
		}

			uint[]	PitcherList;
			
		//선발투수만
		m_LevelManager.m_MyTeamPlayerCardManager.GetStartingPitcherList (out PitcherList);	
		SettingPitcherMotionList( PitcherList[0] );
		
		// FirstBaseMan
		uint[] BatterList = new uint[1] { Singlton<HRDerbyManager>.I.GetUserParticipant().GetCardID() };
		SettingBatterMotionList(BatterList);		

		BPlayerCardBaseInfo pBaseInfo = new BPlayerCardBaseInfo();
		pBaseInfo.initialize(Singlton<HRDerbyManager>.I.GetUserParticipant().GetCardID());

		// A switch hitter uses the right-handed model, a left-handed card uses the left-handed
		// model, and every other hand uses the right-handed one.
		m_bHRDerbyLeftHit		= false;
		if( GameRule.IsSwitchHit(pBaseInfo.GetHand()) == true )
			m_bHRDerbyLeftHit		= false;
		else if( GameRule.IsLeftHit(pBaseInfo.GetHand()) == true )
			m_bHRDerbyLeftHit		= true;
		else
			m_bHRDerbyLeftHit		= false;
	}
	
	/// <summary>
	/// Battle setup. Uniforms come from the saved battle data, with team fallbacks. Lineups come
	/// from the network simulation when it is running, or else from the two battle card managers.
	/// It always returns true.
	/// </summary>
	bool InitializeNetworkMode()
	{
		bool	bGameManager	= false;
		BTeam	homeTeam		= null;
		BTeam	awayTeam		= null;
		uint	MyUniform		= 0;
		uint	UserUniform		= 0;
		
        homeTeam						= BTeamTBL.GetTeam(GlobalData.g_MyTeamUID);
        awayTeam						= BTeamTBL.GetTeam(GlobalData.g_OtherTeamUID);

		// The saved fields are stored from the home side's view. At home, my uniform is
		// m_MyUniform; away, the two are swapped, so my uniform is the stored m_UserUniform.
		if( GlobalData.IsMyHomeGround() )
        {
            MyUniform                       = (uint)GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyUniform;
            UserUniform                     = (uint)GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserUniform;
        }
        else
        {
            UserUniform                     = (uint)GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyUniform;
            MyUniform                       = (uint)GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserUniform;
        }

		m_bMyTeamUniform = BplayerTeamUniformTBL.GetTeamUniform( MyUniform );

		// If the saved ID has no uniform record, my team's home or away uniform is used, depending
		// on ground.
		if( m_bMyTeamUniform == null )
		{
			if( GlobalData.IsMyHomeGround() )
				MyUniform = homeTeam.m_HomeUniform;
			else
				MyUniform = homeTeam.m_AwayUniform;
			
			m_bMyTeamUniform = BplayerTeamUniformTBL.GetTeamUniform( MyUniform );
		}

		// CPU 팀도 설정.
		m_bCpuTeamUniform = BplayerTeamUniformTBL.GetTeamUniform( UserUniform );
		if( m_bCpuTeamUniform == null )
		{
			if( GlobalData.IsMyHomeGround() )
				UserUniform = awayTeam.m_AwayUniform;
			else
				UserUniform = awayTeam.m_HomeUniform;

			m_bCpuTeamUniform = BplayerTeamUniformTBL.GetTeamUniform( UserUniform );
		}
			
        // When the network simulation is running, lineups come from its two teams. Otherwise they
        // come from the battle card managers.
        bGameManager                    = GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager.m_IsGameOn;

		if( bGameManager == true )
		{
			uint cardID_Pitcher_Home		= 0;
			uint cardID_Pitcher_Away		= 0;
			
			// Only this path clears the equipment list before collecting.
			m_EquipList.Clear ();
	
			// At home, the home starter is taken from simulation team 1 and the away starter from
			// team 0. When away, the two are swapped.
			if( GlobalData.IsMyHomeGround() == true )
			{
                cardID_Pitcher_Home		    = GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[1].m_Pitcher.GetPlayerCardInfo().GetCardID();
                cardID_Pitcher_Away		    = GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[0].m_Pitcher.GetPlayerCardInfo().GetCardID();
			}
			else
			{
                cardID_Pitcher_Away		    = GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[1].m_Pitcher.GetPlayerCardInfo().GetCardID();
                cardID_Pitcher_Home		    = GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[0].m_Pitcher.GetPlayerCardInfo().GetCardID();
			}
	
			
			//-------------------------	선발투수
			
			SettingPitcherMotionList( cardID_Pitcher_Home );
	
            SettingPitcherMotionList( GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[GlobalData.IsMyHomeGround() ? 1 : 0].m_PitcherSub );
	
            SettingBatterMotionList( GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[GlobalData.IsMyHomeGround() ? 1 : 0].m_BatterLineup );
	
            SettingBatterMotionList( GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[GlobalData.IsMyHomeGround() ? 1 : 0].m_BatterSub, true );
	
			SettingPitcherMotionList( cardID_Pitcher_Away );
	
            SettingPitcherMotionList(GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[GlobalData.IsMyHomeGround() ? 0 : 1].m_PitcherSub );
	
            SettingBatterMotionList(GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[GlobalData.IsMyHomeGround() ? 0 : 1].m_BatterLineup );
            
            SettingBatterMotionList(GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[GlobalData.IsMyHomeGround() ? 0 : 1].m_BatterSub, true );
	
		}
		else
		{
			// Without a running simulation, each side's starter is picked by rotation. At home my
			// side uses g_HomeRotation and the user side g_AwayRotation; away, the two are
			// swapped.
			uint[] pitcherList;
			
			//선발투수만
			GlobalData.GetLevelManager().m_BattleModeMyTeamPlayerCardManager.GetStartingPitcherList (out pitcherList);
			SettingPitcherMotionList( pitcherList[(GlobalData.IsMyHomeGround() == true) ? GlobalData.g_HomeRotation : GlobalData.g_AwayRotation] );
			
			//서브투수
			GlobalData.GetLevelManager().m_BattleModeMyTeamPlayerCardManager.GetSubPitcherList (out pitcherList);	//서브투수
			SettingPitcherMotionList( pitcherList );
		
			//타자
			GlobalData.GetLevelManager().m_BattleModeMyTeamPlayerCardManager.GetStartingBatterList (out pitcherList);	//타자라인업
			SettingBatterMotionList( pitcherList );
			
			//서브타자
			GlobalData.GetLevelManager().m_BattleModeMyTeamPlayerCardManager.GetSubBatterList (out pitcherList);	//서브타자
			// The same out variable is reused for all four lists, including the batter lists.
			SettingBatterMotionList( pitcherList, true );
			
			uint[] pitcherList2;
			
			//선발투수만
			GlobalData.GetLevelManager().m_BattleModeUserTeamPlayerCardManager.GetStartingPitcherList (out pitcherList2);
			SettingPitcherMotionList( pitcherList2[(GlobalData.IsMyHomeGround() == true) ? GlobalData.g_AwayRotation : GlobalData.g_HomeRotation] );
			
			//서브투수
			GlobalData.GetLevelManager().m_BattleModeUserTeamPlayerCardManager.GetSubPitcherList (out pitcherList2);	//서브투수
			SettingPitcherMotionList( pitcherList2 );
		
			//타자
			GlobalData.GetLevelManager().m_BattleModeUserTeamPlayerCardManager.GetStartingBatterList (out pitcherList2);	//타자라인업
			SettingBatterMotionList( pitcherList2 );
			
			//서브타자
			GlobalData.GetLevelManager().m_BattleModeUserTeamPlayerCardManager.GetSubBatterList (out pitcherList2);	//서브타자
			SettingBatterMotionList( pitcherList2, true );
		}
		return true;
	}
	
	/// <summary>
	/// Match-day setup against an AI team. It fixes rotations, rolls an alternate AI uniform, fills
	/// both lineups and finds both uniform records. Any exception, including the deliberate ones
	/// for missing team rows, shows an error popup, deletes both saved match-day records and
	/// returns false.
	/// </summary>
	bool InitializeMatchDayMode()
	{
		try
		{
			int					homeRot		= 0;
			int					awayRot		= 0;
			uint				myUID		= 0;
			uint				otherUID	= 0;
			
			BTeam				ATeamData	= null;
			BTeamTBL tmpTable	= m_LevelManager.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
			// A missing AI team row throws, so the catch below handles it.
			if( tmpTable.FindFromTBL ( (uint)Singlton<MatchDayManager>.I.AITeam, out ATeamData ) == false )
				throw new InvalidOperationException("BTeamTBL ID not Exist!! ID : " + GlobalData.g_OtherTeamUID);
			
			// Both rotations take the manager's rot on either ground. My uniform ID comes from
			// GameRule for my ground, and the AI uses its own away or home uniform.
			if( GlobalData.IsMyHomeGround() == true )
			{
				awayRot			= Singlton<MatchDayManager>.I.rot;
				homeRot			= Singlton<MatchDayManager>.I.rot;
				
				myUID			= GameRule.GetUniformID(true);
				otherUID   	    = ATeamData.m_AwayUniform;
			}
			else
			{
				homeRot			= Singlton<MatchDayManager>.I.rot;
				awayRot			= Singlton<MatchDayManager>.I.rot;
				
				myUID			= GameRule.GetUniformID(false);
				otherUID   		= ATeamData.m_HomeUniform;
			}
			
			// 가끔씩 플래이어와 Ai의 유니폼을 다르게 합니다.
			int	Temp	= UnityEngine.Random.Range(0, 10) ;
			if( Temp == 1 )
			{
				GlobalData.nAltUniform	= 1;
				otherUID	+= 60;
			}
			else if( Temp == 2 )
			{
				GlobalData.nAltUniform	= 2;
				otherUID	+= 120;
			}
			else
			{
				GlobalData.nAltUniform	= 0;
			}
			
			// The logo uses the global team UIDs, not the AI team looked up above.
			m_LoadSceneUI.SetLogo(GlobalData.g_MyTeamUID, GlobalData.g_OtherTeamUID);
			
			// BaseballPitcherInfo&Rotation By MatchDay
			
			BTeam MyTeamBTeam	= null;
			// This only checks that my team row exists; a missing row throws into the catch.
			if( tmpTable.FindFromTBL ( GlobalData.g_MyTeamUID, out MyTeamBTeam ) == false )
				throw new InvalidOperationException("BTeamTBL ID not Exist!! ID : " + GlobalData.g_MyTeamUID);

			// When the match-day simulation is running, the starter is index 0. Otherwise it is
			// the entry at the rotation.
			if( GlobalData.GetLevelManager().m_GameDataStorage.m_AIMatchDaySimulationManager.m_IsGameOn == true )
			{
				SettingPitcherMotionList( Singlton<MatchDayManager>.I.m_StartingPitcherList[0].GetCardID() );
			}
			else
			{
				SettingPitcherMotionList( Singlton<MatchDayManager>.I.m_StartingPitcherList[awayRot].GetCardID() );
			}
			
			// Fixed counts are read from the manager: 6 sub pitchers, 9 starting batters, and 5
			// sub batters with DH or 6 without. Shorter arrays throw into the catch.
			uint[] oPitcherList2 = new uint[6];
			for (int i = 0; i < oPitcherList2.Length; i++)
				oPitcherList2[i] = Singlton<MatchDayManager>.I.m_SubPitcherList[i].GetCardID();
			SettingPitcherMotionList(oPitcherList2);
			
			uint[] oPitcherList = new uint [9];
			for (int i = 0; i < 9; i++)
				oPitcherList[i] = Singlton<MatchDayManager>.I.m_StartingBatterList[i].GetCardID();
			SettingBatterMotionList(oPitcherList);
			
			uint[] oPitcherList3;
			if (Singlton<MatchDayManager>.I.bDH == true)
			{
				oPitcherList3	= new uint [5];
				for (int i = 0; i < 5; i++)
					oPitcherList3[i] = Singlton<MatchDayManager>.I.m_SubBatterList[i].GetCardID();
			}
			else
			{
				oPitcherList3	= new uint [6];
				for (int i = 0; i < 6; i++)
					oPitcherList3[i] = Singlton<MatchDayManager>.I.m_SubBatterList[i].GetCardID();
			}
			SettingBatterMotionList(oPitcherList3, true);
			
			uint[] pitcherList;
			
			//선발투수만
			m_LevelManager.m_MyTeamPlayerCardManager.GetStartingPitcherList (out pitcherList);
			SettingPitcherMotionList( pitcherList[homeRot] );
			
			m_LevelManager.m_MyTeamPlayerCardManager.GetSubPitcherList (out pitcherList);	//서브투수
			SettingPitcherMotionList( pitcherList );
		
			m_LevelManager.m_MyTeamPlayerCardManager.GetStartingBatterList (out pitcherList);	//타자라인업
			SettingBatterMotionList( pitcherList );
			
			m_LevelManager.m_MyTeamPlayerCardManager.GetSubBatterList (out pitcherList);	//서브타자
			SettingBatterMotionList( pitcherList, true );
		
		
			// Failed lookups are only logged. Neither default record is set here, so OnLoad has no
			// per-slot fallback for either team in match day.
			BplayerTeamUniformTBL teamUniformTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;
			if (teamUniformTBL.FindFromTBL(otherUID, out m_bCpuTeamUniform) == false)
			{
				Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + otherUID);
			}
			if (teamUniformTBL.FindFromTBL(myUID, out m_bMyTeamUniform) == false)
			{
				Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + myUID);
			}
			return true;
		}
		catch(Exception inException)
		{
			LogManager.ShowErrorLogPopup(220927, GameScene.SinglePlayMenuScene, inException);
			m_LevelManager.m_GameDataStorage.m_OnMatchDayGameDataDB.DeleteData();
			m_LevelManager.m_GameDataStorage.m_OnMatchdayGameLinupDB.DeleteData();
			return false;
		}
	}
	
	/// <summary>
	/// All-star setup. It works out whether my side is home, sets my uniform and its default, and
	/// feeds both all-star squads into the lists. Each SettingPitcherMotionList or
	/// SettingBatterMotionList call also collects uniforms into m_AllStarUniform.
	/// </summary>
	void InitilizeAllStarMode()
	{
		uint		myUID		= 0;
		uint		otherUID	= 0;
		bool bAllStarHome;
		// && binds tighter than ||. My side is home when the AL is home and my team is in the AL,
		// or when the NL is home and my team is in the NL. For example, an NL team with the AL
		// home is away.
		if( Singlton<AllStarManager>.I.bALHome == true && Utility.GetLeague(m_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID) == TEAM_LEAGUE.AL ||
			Singlton<AllStarManager>.I.bALHome == false && Utility.GetLeague(m_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID) == TEAM_LEAGUE.NL )
			
		{
			bAllStarHome	= true;
		}
		else
		{
			bAllStarHome	= false;
		}
		
		// BaseballPitcherInfo&Rotation By AllStar
		
		BTeam BlueTeamBTeam	= null;
		
		BTeamTBL tmpTable		= m_LevelManager.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		// A missing team row returns before any uniform or lineup is set, so the loaders get only
		// the seeded entries.
		if( tmpTable.FindFromTBL ( m_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID, out BlueTeamBTeam) == false )
		{
			return;
		}

		// The default is my real team's home or away uniform. No CPU uniform is set, so OnLoad
		// skips the CPU loop and relies on m_AllStarUniform for the other players.
		myUID     = GameRule.GetUniformID(bAllStarHome);
		if( bAllStarHome == true )
		{
			otherUID	= BlueTeamBTeam.m_HomeUniform;
		}
		else
		{
			otherUID	= BlueTeamBTeam.m_AwayUniform;
		}

		BplayerTeamUniformTBL teamUniformTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;
		if( teamUniformTBL.FindFromTBL ( myUID, out m_bMyTeamUniform) == false )
		{
			Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + myUID  );
		}

		if( teamUniformTBL.FindFromTBL ( otherUID, out m_bMyTeamUniform_Default) == false )
		{
			Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + otherUID );
		}

		m_LoadSceneUI.SetLogo(GlobalData.g_MyTeamUID, GlobalData.g_OtherTeamUID);
		
		
		// The all-star arrays are indexed by side first ([0, i] and [1, i]). Each side has two
		// starters, 6 sub pitchers, 9 starting batters and 5 sub batters.
		SettingPitcherMotionList( Singlton<AllStarManager>.I.m_StartingPitcherList[0].GetCardID() );
		SettingPitcherMotionList( Singlton<AllStarManager>.I.m_StartingPitcherList[1].GetCardID() );
		
		uint[] pitcherList = new uint[6];
		for (int i = 0; i < pitcherList.Length; i++)
			pitcherList[i] = Singlton<AllStarManager>.I.m_SubPitcherList[0, i].GetCardID();
		SettingPitcherMotionList(pitcherList);
		
		// The same array is refilled for the second side after the first call has finished reading
		// it.
		for (int i = 0; i < pitcherList.Length; i++)
			pitcherList[i] = Singlton<AllStarManager>.I.m_SubPitcherList[1, i].GetCardID();
		SettingPitcherMotionList(pitcherList);
		
		uint[] batterList = new uint [9];
		for (int i = 0; i < batterList.Length; i++)
			batterList[i] = Singlton<AllStarManager>.I.m_StartingBatterList[0, i].GetCardID();
		SettingBatterMotionList(batterList);
		
		for (int i = 0; i < batterList.Length; i++)
			batterList[i] = Singlton<AllStarManager>.I.m_StartingBatterList[1, i].GetCardID();
		SettingBatterMotionList(batterList);
		
		LEAGUE_START_TYPE	leagueType	= BLeagueStartTBL.GetLeagueType(LeagueManager.LeagueInfo.GetLeagueTotalCount());
		uint[] batterList2 = new uint[5];
		for (int i = 0; i < batterList2.Length; i++)
			batterList2[i] = Singlton<AllStarManager>.I.m_SubBatterList[0, i].GetCardID();						
		SettingBatterMotionList(batterList2, true);
		
		for (int i = 0; i < batterList2.Length; i++)
			batterList2[i] = Singlton<AllStarManager>.I.m_SubBatterList[1, i].GetCardID();						
		SettingBatterMotionList(batterList2, true);
	}

	/// <summary>
	/// Tutorial setup. The DEFENCE type reads tutorial entries 0 and 1 as home and away teams, and
	/// any other type reads 12 and 13. Both teams' table lineups are then fed into the lists.
	/// </summary>
	void InitializeTutorialMode()
	{
		BTeam HomeTeam = null;
		BTeam AwayTeam = null;
		uint myUID = 0;
		uint otherUID = 0;

		BTeamTBL tmpTable = m_LevelManager.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

		if (Singlton<TutoManager>.I.GetTutoType() == eTutoType.DEFENCE)
		{
			// A missing home team ends setup early. The away lookup result is not checked before
			// its uniforms are read.
			if( tmpTable.FindFromTBL ( (uint)BTutorialTBL.GetBTutorialInGame(0).m_Val, out HomeTeam ) == false )	return;		
			tmpTable.FindFromTBL ( (uint)BTutorialTBL.GetBTutorialInGame(1).m_Val, out AwayTeam );

			otherUID		= AwayTeam.m_AwayUniform;
			myUID			= HomeTeam.m_HomeUniform;
		}
		else
		{
			if( tmpTable.FindFromTBL ( (uint)BTutorialTBL.GetBTutorialInGame(12).m_Val, out HomeTeam ) == false )	return;		
			tmpTable.FindFromTBL ( (uint)BTutorialTBL.GetBTutorialInGame(13).m_Val, out AwayTeam );

			otherUID		= AwayTeam.m_HomeUniform;
			myUID			= HomeTeam.m_AwayUniform;
		}


		BplayerTeamUniformTBL teamUniformTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;
		if (teamUniformTBL.FindFromTBL(otherUID, out m_bCpuTeamUniform) == false)
		{
			Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + otherUID);
		}
		if (teamUniformTBL.FindFromTBL(myUID, out m_bMyTeamUniform) == false)
		{
			Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + myUID);
		}

		// Both teams use their first starting pitcher and non-DH sub batters from the team table.
		SettingPitcherMotionList   ( HomeTeam.m_StartingPitcher[0]          );
		SettingPitcherMotionList   ( HomeTeam.m_SubPitcher                  );
		SettingBatterMotionList    ( HomeTeam.m_StartingBatterLineUp        );
		SettingBatterMotionList    ( HomeTeam.m_NDHSubBatter, true            );


		SettingPitcherMotionList   ( AwayTeam.m_StartingPitcher[0]       );
		SettingPitcherMotionList   ( AwayTeam.m_SubPitcher               );
		SettingBatterMotionList    ( AwayTeam.m_StartingBatterLineUp     );
		SettingBatterMotionList    ( AwayTeam.m_NDHSubBatter, true   );
	}

	
		/// <summary>
		/// Normal league or other setup outside the special modes. It resets the motion counts,
		/// finds the opponent UID for the logo and uniforms, and picks starters by simulation or
		/// rotation. It fills both lineups, then looks up three uniform records. A missing team row
		/// returns early, leaving the uniforms unset.
		/// </summary>
		void InitializeGameMode()
		{			
			bool	bGameManager	= false;

			uint	awayUID		    = 0;
			// Resetting the counts reuses the motion arrays from slot 0. Stale paths after the new
			// count are then overwritten or ignored by the duplicate checks, but the loaders still
			// read every non-empty slot.
			m_CurrPitcherMotionCount    = 0;
			m_CurrBatterMotionCount     = 0;
			uint	myPitcherIndex	= 0;
			uint	otherPitcherIndex	= 0;
			int		homeRot = 0;
			int		awayRot = 0;
			uint	MyUniformID = 0;
			uint	MyDefaultUniformID = 0;
			uint	OtherUniformID = 0;
			
			BTeamTBL tmpTable		= m_LevelManager.m_TBLManager.GetTable( TBL_NAME.eTN_TEAM_TBL ) as BTeamTBL;
			
			// This first pass finds the opponent UID only for the logo. The pass below repeats it
			// and also sets starters and uniforms.
			if( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE )
			{
				bGameManager    = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_IsGameOn;
				
				if( bGameManager ==  true )
				{
                    if( GlobalData.IsMyHomeGround() )
                        awayUID = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_UID;
                    else
                        awayUID = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_UID;
                }
				else
				{
					awayUID	= GlobalData.g_OtherTeamUID;
				}
			}
			else
			{
				awayUID	= GlobalData.g_OtherTeamUID;
			}

			m_LoadSceneUI.SetLogo(GlobalData.g_MyTeamUID, awayUID);

			if( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE )
			{
				bGameManager    = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_IsGameOn;
				
				if( bGameManager ==  true )
				{
					// A running league simulation supplies its own alternate-uniform choice, which
					// later offsets the opponent uniform ID.
					GlobalData.nAltUniform = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_nAltUniform;
					
					// At home, the opponent UID and myPitcherIndex both come from simulation team
					// 0, and otherPitcherIndex from team 1. Away, the teams swap. The lineup
					// blocks below use the same index mapping.
					if( GlobalData.IsMyHomeGround() == true )
					{
                        awayUID	        = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_UID;
                        myPitcherIndex	= m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_Pitcher.GetPlayerCardInfo().GetCardID();
                        otherPitcherIndex = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_Pitcher.GetPlayerCardInfo().GetCardID();
						MyUniformID	= GameRule.GetUniformID(true);
					}
					else
					{
                        awayUID		= m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_UID;
                        myPitcherIndex = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_Pitcher.GetPlayerCardInfo().GetCardID();
                        otherPitcherIndex	= m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_Pitcher.GetPlayerCardInfo().GetCardID();
						MyUniformID	= GameRule.GetUniformID(false);
					}
				}
				else
				{		
					// Without a simulation, the opponent is g_OtherTeamUID and rotations come from
					// the schedule. tmpTeamUID is the home side's team, which is only checked for
					// existence here.
					awayUID				= GlobalData.g_OtherTeamUID;
					
					uint	tmpTeamUID	= 0;
					
					if( GlobalData.IsMyHomeGround() == true )
					{
						tmpTeamUID	= GlobalData.g_MyTeamUID;
						MyUniformID	= GameRule.GetUniformID(true);
					}
					else
					{
						tmpTeamUID	= GlobalData.g_OtherTeamUID;
						MyUniformID	= GameRule.GetUniformID(false);
					}
					
					BTeam	teamData	= null;	
					
					if( tmpTable.FindFromTBL ( tmpTeamUID, out teamData ) == false )
						{ Debug.LogError("BTeamTBL ID not Exist!! ID : " + tmpTeamUID);		return; }
					else
					{
						if( LeagueManager.LeagueInfo.IsLeaguePostseason() == true )
						{
							TeamRoundInfo	roundInfo	= LeagueManager.LeagueInfo.GetMyTeamRoundInfo();

							if( GlobalData.IsMyHomeGround() == true )
							{
								homeRot		= roundInfo.m_homeTeamPitcherRot;
								awayRot		= roundInfo.m_awayTeamPitcherRot;
							}
							else
							{
								homeRot		= roundInfo.m_awayTeamPitcherRot;
								awayRot		= roundInfo.m_homeTeamPitcherRot;
							}
						}
						else
						{
							// The regular season reads the daily match list at the league's total
							// round and takes the first match that includes my team. If none does,
							// both rotations stay 0.
							byte maxRound = LeagueManager.LeagueInfo.GetLeagueTotalRound();
							List<TeamRoundInfo> roundInfo = LeagueManager.LeagueInfo.GetPennantraceSchedule().GetDailyMatchList (maxRound);
							foreach( TeamRoundInfo team in roundInfo)
							{
								if( GlobalData.g_MyTeamUID == team.m_homeTeam )
								{
									homeRot	= team.m_homeTeamPitcherRot;
									awayRot	= team.m_awayTeamPitcherRot;
									break;
								}
								else if( GlobalData.g_MyTeamUID == team.m_awayTeam )
								{
									awayRot	= team.m_homeTeamPitcherRot;
									homeRot	= team.m_awayTeamPitcherRot;
									break;
								}
							}
						}
					}
				}
			}

			// The error message prints g_OtherTeamUID even when awayUID came from the simulation.
			BTeam OtherTeamBTeam	= null;
			if( tmpTable.FindFromTBL ( awayUID, out OtherTeamBTeam ) == false )
				{ Debug.LogError("BTeamTBL ID not Exist!! ID : " + GlobalData.g_OtherTeamUID);		return; }
			
			if( GlobalData.IsMyHomeGround() == true )
				OtherUniformID		= OtherTeamBTeam.m_AwayUniform;
			else
				OtherUniformID		= OtherTeamBTeam.m_HomeUniform;
			
			if (GlobalData.nAltUniform == 1)
				OtherUniformID	+= 60;
			else if (GlobalData.nAltUniform == 2)
				OtherUniformID	+= 120;
			
			BTeam myTeamBTeam	    = null;	
			if( tmpTable.FindFromTBL ( GlobalData.g_MyTeamUID, out myTeamBTeam ) == false )
				{ Debug.LogError("BTeamTBL ID not Exist!! ID : " + GlobalData.g_MyTeamUID);		return; }
			
			if( GlobalData.IsMyHomeGround() == true )
				MyDefaultUniformID	= myTeamBTeam.m_HomeUniform;
			else
				MyDefaultUniformID	= myTeamBTeam.m_AwayUniform;					
			
			// The first block is team 0 when at home; the second block below is the other team.
			// bGameManager can only be true in league mode, because it is set only there.
			if( bGameManager ==  true )
			{
				//선발투수만
				SettingPitcherMotionList( myPitcherIndex );

				if( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE )
				{
					SettingPitcherMotionList( m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[GlobalData.IsMyHomeGround() ? 0 : 1].m_PitcherSub );
				
					SettingBatterMotionList( m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[GlobalData.IsMyHomeGround() ? 0 : 1].m_BatterLineup );
	
					SettingBatterMotionList( m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[GlobalData.IsMyHomeGround() ? 0 : 1].m_BatterSub, true );
				}
				else
				{
					SettingPitcherMotionList( m_LevelManager.m_GameDataStorage.m_AIMatchDaySimulationManager.m_Team[GlobalData.IsMyHomeGround() ? 0 : 1].m_PitcherSub );
				
					SettingBatterMotionList( m_LevelManager.m_GameDataStorage.m_AIMatchDaySimulationManager.m_Team[GlobalData.IsMyHomeGround() ? 0 : 1].m_BatterLineup );
	
					SettingBatterMotionList( m_LevelManager.m_GameDataStorage.m_AIMatchDaySimulationManager.m_Team[GlobalData.IsMyHomeGround() ? 0 : 1].m_BatterSub, true );
				}
			}
			else
			{
				// The opponent without a simulation uses team-table data, with its starter picked
				// at awayRot.
				SettingPitcherMotionList( OtherTeamBTeam.m_StartingPitcher[awayRot]);
				SettingPitcherMotionList( OtherTeamBTeam.m_SubPitcher                 );
				SettingBatterMotionList( OtherTeamBTeam.m_StartingBatterLineUp       );
				SettingBatterMotionList(  OtherTeamBTeam.m_NDHSubBatter, true         );
			}

			if( bGameManager ==  true )
			{
				//선발투수만
				SettingPitcherMotionList( otherPitcherIndex );

				if( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE )
				{
					SettingPitcherMotionList( m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[GlobalData.IsMyHomeGround() ? 1 : 0].m_PitcherSub );
				
					SettingBatterMotionList( m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[GlobalData.IsMyHomeGround() ? 1 : 0].m_BatterLineup );
	
					SettingBatterMotionList( m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[GlobalData.IsMyHomeGround() ? 1 : 0].m_BatterSub, true );
				}
				else
				{
					SettingPitcherMotionList( m_LevelManager.m_GameDataStorage.m_AIMatchDaySimulationManager.m_Team[GlobalData.IsMyHomeGround() ? 1 : 0].m_PitcherSub );
				
					SettingBatterMotionList( m_LevelManager.m_GameDataStorage.m_AIMatchDaySimulationManager.m_Team[GlobalData.IsMyHomeGround() ? 1 : 0].m_BatterLineup );
	
					SettingBatterMotionList( m_LevelManager.m_GameDataStorage.m_AIMatchDaySimulationManager.m_Team[GlobalData.IsMyHomeGround() ? 1 : 0].m_BatterSub, true );
				}			
			}
			else
			{
				uint[] pitcherList2;
				
				//선발투수만
				m_LevelManager.m_MyTeamPlayerCardManager.GetStartingPitcherList (out pitcherList2);
				// My starter is picked from my card manager at homeRot, which is my rotation on
				// either ground.
				SettingPitcherMotionList( pitcherList2[homeRot]);

				//서브투수
				m_LevelManager.m_MyTeamPlayerCardManager.GetSubPitcherList (out pitcherList2);	//서브투수
				SettingPitcherMotionList( pitcherList2 );
			
				//타자
				m_LevelManager.m_MyTeamPlayerCardManager.GetStartingBatterList (out pitcherList2);	//타자라인업
				SettingBatterMotionList( pitcherList2 );
				
				//서브타자
				m_LevelManager.m_MyTeamPlayerCardManager.GetSubBatterList (out pitcherList2);	//서브타자
				SettingBatterMotionList( pitcherList2, true );
			}

			// Outside league mode MyUniformID stays 0 when it reaches this lookup. Each failure is
			// only logged and leaves that record null.
			BplayerTeamUniformTBL teamUniformTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;

			if( teamUniformTBL.FindFromTBL(OtherUniformID, out m_bCpuTeamUniform) == false ) 
			{
				Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + OtherUniformID  );
			}
			
			if( teamUniformTBL.FindFromTBL(MyUniformID, out m_bMyTeamUniform) == false )
			{
				Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + MyUniformID  );
			}

			if( teamUniformTBL.FindFromTBL(MyDefaultUniformID, out m_bMyTeamUniform_Default) == false )
			{
				Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + MyDefaultUniformID  );
			}
		}
	
	/// <summary>
	/// The joystick, UI, motion and report callbacks required by the base class have empty bodies,
	/// so input during loading does nothing here.
	/// </summary>
	public override void RJoystickOnPress(RJoyStick stick)
	{
	}
	public override void RJoyStickOnRelease(RJoyStick stick)
	{
	}
	public override void RJoyStickOnChange(RJoyStick stick)
	{
	}
	public override void OnUIEvent(GameObject go, POINTER_INFO pInfo)
	{
	}

	/// <summary>
	/// Mirrors the async scene load progress onto the label, slider and gauge while the load runs.
	/// For example, progress 0.9 shows "90 %" and sets the slider to 0.9.
	/// </summary>
	void	CheckLoadComplete()
	{
		if ((m_AsyncLoad != null) && !m_AsyncLoad.isDone)
		{
			int		iLoadIndex	= (int)(m_AsyncLoad.progress * 100.0f);

			m_ProgressLabel.text	= iLoadIndex + " %";
			if( m_LoadingSlider != null)
				m_LoadingSlider.GetComponent<UISlider>().value = ( m_AsyncLoad.progress >= 1 ) ? 1f : m_AsyncLoad.progress;
			
			GameLoadingUI.Control_SetGage( m_AsyncLoad.progress );
		}
	}
	
	// Update is called once per frame
	void Update()
	{
		// Each patch item gets an equal share of the 10 to 30 percent range, half for download and
		// half for unzip. For example, with 4 items, item index 1 and download progress 0.5 gives
		// 10 + 1.25/4*20 = 16.25. Unzip progress 0.5 for the same item gives 10 + 1.75/4*20 =
		// 18.75.
		if( m_CurDownCount != -1 && m_CurDownStep != -1 )
		{
			switch( m_CurDownStep )
			{
			case 0:
				UpdateProgress(10 + (m_CurDownCount + 0.5f * Singlton<AssetBundleManager>.I.GetCurDownloadProgress()) / m_PatchNeedDataLists.Count * 20f);
				break;
			case 1:
				UpdateProgress(10 + (m_CurDownCount + 0.5f + 0.5f * Singlton<AssetBundleManager>.I.GetUnZipProgress() ) / m_PatchNeedDataLists.Count * 20f );
				break;
			}
		}
	}

	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
	{
	}	
	
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
	{
	}

	public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go)
	{
	}

	/// <summary>
	/// The back, exit and progress button hooks all return false during loading.
	/// </summary>
	public override bool OnBackButton()
	{
        return false;
	}
	
	public override bool OnExitButton()
	{
		return false;
	}

	public override bool OnProgressButton()
	{
        return false;
	}

	void	OnGUI()
	{
		// Forwards every GUI pass to the shared Utility drawing.
		Utility.OnGUI();
	}

	/// <summary>
	/// Records one pitcher card. It adds its textures, equipment IDs, special and default motion
	/// paths without duplicates, and in an all-star league game its uniforms. If the card's parts
	/// row is missing, the error is logged and nothing is recorded.
	/// </summary>
	void    SettingPitcherMotionList(uint cardID)
	{
		// 투수 모션 파일 리스트 넣어주기.
		//파츠 캐쉬에 파츠 번호로 접근해서 파일명 가져오기.
		
		BPlayerPartsTBL BpartsTBL	= GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL) as BPlayerPartsTBL;
		
		BPlayerCardBaseInfo bBaseInfo	= new BPlayerCardBaseInfo();
		bBaseInfo.initialize(cardID);
		
		BPlayerParts BpartsData	= null;
		if (BpartsTBL.FindFromTBL(bBaseInfo.GetPartsID(), out BpartsData) == false)
		{
			Debug.LogError("BPlayerPartsTBL ID Find Error!!, ID : " + bBaseInfo.GetPartsID() );
			return;
		}
		
		SettingTextureList(BpartsData, bBaseInfo);
			
		// Both equipment arrays are read at 17 slots. -1 marks an empty slot, and IDs already in
		// the list are not added again.
		for (int i = 0; i < 17; i++)
		{			
			if (BpartsData.m_AtkEquip[i] != -1)
			{
				//공격장비여부
				if( m_EquipList.Contains(BpartsData.m_AtkEquip[i]) == false )
					m_EquipList.Add(BpartsData.m_AtkEquip[i]);
			}
			if (BpartsData.m_defEquip[i] != -1)
			{
				//수비장비여부
				if( m_EquipList.Contains(BpartsData.m_defEquip[i]) == false )
					m_EquipList.Add(BpartsData.m_defEquip[i]);
			}
		}
		
		string fileName;

		// The special motion is added only when non-empty and the default motion only when
		// non-null. Each is compared against the filled slots first, so one path never takes two
		// slots.
		fileName    = GameRule.GetPitcherMotionFileName( bBaseInfo, BpartsData );
		if (fileName != string.Empty)
		{
			// 중복 체크
			bool bCheckSameFileName = false;
			for (int i = 0; i < m_CurrPitcherMotionCount; i++)
			{
				if (m_PitcherSpecialMotionList[i] == fileName)
				{
					bCheckSameFileName = true;
				}
			}
			
			if (bCheckSameFileName == false)
			{
				m_PitcherSpecialMotionList[m_CurrPitcherMotionCount] = fileName;
				m_CurrPitcherMotionCount ++;
			}
		}
		
		fileName    = GameRule.GetPitcherDefaultMotionFileName( bBaseInfo, BpartsData );
		if (fileName != null)
		{
			bool bCheckSameFileName = false;
			for (int i = 0; i < m_CurrPitcherMotionCount; i++)
			{
				if (m_PitcherSpecialMotionList[i] == fileName)
				{
					bCheckSameFileName = true;
				}
			}
			
			if (bCheckSameFileName == false)
			{
				m_PitcherSpecialMotionList[m_CurrPitcherMotionCount] = fileName;
				m_CurrPitcherMotionCount ++;
			}
		}
		
		// With the shared all-star uniform flag set, IDs 1001 to 1004 are appended without a
		// presence check, so every processed player adds all four again.
		if( LeagueManager.LeagueInfo.IsAllStarGame() == true && GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE )
		{
			if (Singlton<AllStarManager>.I.bAllStarUniform == true)
			{
				m_AllStarUniform.Add(1001);
				m_AllStarUniform.Add(1002);
				m_AllStarUniform.Add(1003);
				m_AllStarUniform.Add(1004);
			}
			else
			{
				uint						uniformUID		= 0;
				BTeam						playerTeamInfo	= null;
				BTeamTBL					teamTBL			= GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

				if( teamTBL.FindFromTBL ( bBaseInfo.GetTeamNo(), out playerTeamInfo ) == false )
				{
					Debug.LogError("BTeamTBL ID not Exist!! ID : " + bBaseInfo.GetTeamNo());
				}

				// && binds tighter than ||. A player whose league is the home league gets his
				// team's home uniform, and any other player the away uniform. For example, with
				// the AL home, an NL player gets the away uniform; the ID is added only if not
				// already listed.
				if (Singlton<AllStarManager>.I.bALHome == true && Utility.GetLeague((byte)bBaseInfo.GetTeamNo() ) == TEAM_LEAGUE.AL ||
					Singlton<AllStarManager>.I.bALHome == false && Utility.GetLeague((byte)bBaseInfo.GetTeamNo() ) == TEAM_LEAGUE.NL )
					uniformUID	= playerTeamInfo.m_HomeUniform;
				else
					uniformUID	= playerTeamInfo.m_AwayUniform;

				bool bTemp	= false;
				for( int i = 0; i < m_AllStarUniform.Count; i++ )
				{
					if( m_AllStarUniform[i] == uniformUID )
					{
						bTemp	= true;
					}
				}

				if( bTemp == false )
					m_AllStarUniform.Add(uniformUID);		
			}
		}
	}
	
	/// <summary>
	/// Same recording as the single-card version, for each simulation player. Players with card ID
	/// 0 are skipped. A missing parts row returns from the whole method, so the rest of the array
	/// is not processed.
	/// </summary>
	void SettingPitcherMotionList(AISimulationPlayer[] LineUp)
	{
		// 투수 모션 파일 리스트 넣어주기.
		//파츠 캐쉬에 파츠 번호로 접근해서 파일명 가져오기.
		
		BPlayerPartsTBL BpartsTBL	= GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL) as BPlayerPartsTBL;
		
		for (int j = 0; j < LineUp.Length; j++)
		{
			if (LineUp[j].GetPlayerCardInfo().GetCardID() == 0) continue;

			BPlayerParts BpartsData	= null;
			if (BpartsTBL.FindFromTBL(LineUp[j].GetPlayerCardBaseInfo().GetPartsID(), out BpartsData) == false)
			{
				Debug.LogError("BPlayerPartsTBL ID Find Error!!, ID : " + LineUp[j].GetPlayerCardBaseInfo().GetPartsID() );
				return;
			}
			
			//photo
			SettingTextureList(BpartsData, LineUp[j].GetPlayerCardBaseInfo());
			for (int i = 0; i < 17; i++)
			{
				if (BpartsData.m_AtkEquip[i] != -1)
				{
					//공격장비여부
					if( m_EquipList.Contains(BpartsData.m_AtkEquip[i]) == false )
						m_EquipList.Add(BpartsData.m_AtkEquip[i]);
				}
				if (BpartsData.m_defEquip[i] != -1)
				{
					//수비장비여부
					if( m_EquipList.Contains(BpartsData.m_defEquip[i]) == false )
						m_EquipList.Add(BpartsData.m_defEquip[i]);
				}
			}
			
			string fileName;

			fileName    = GameRule.GetPitcherMotionFileName( LineUp[j].GetPlayerCardBaseInfo(), BpartsData );
			if (fileName != string.Empty)
			{
				// 중복 체크
				bool bCheckSameFileName = false;
				for (int i = 0; i < m_CurrPitcherMotionCount; i++)
				{
					if (m_PitcherSpecialMotionList[i] == fileName)
					{
						bCheckSameFileName = true;
					}
				}
				
				if (bCheckSameFileName == false)
				{
					m_PitcherSpecialMotionList[m_CurrPitcherMotionCount] = fileName;
					m_CurrPitcherMotionCount ++;
				}
			}
		
			fileName    = GameRule.GetPitcherDefaultMotionFileName( LineUp[j].GetPlayerCardBaseInfo(), BpartsData );
			if (fileName != null)
			{
				bool bCheckSameFileName = false;
				for (int i = 0; i < m_CurrPitcherMotionCount; i++)
				{
					if (m_PitcherSpecialMotionList[i] == fileName)
					{
						bCheckSameFileName = true;
					}
				}
				
				if (bCheckSameFileName == false)
				{
					m_PitcherSpecialMotionList[m_CurrPitcherMotionCount] = fileName;
					m_CurrPitcherMotionCount ++;
				}
			}
			if( LeagueManager.LeagueInfo.IsAllStarGame() == true && GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE )
			{
				if (Singlton<AllStarManager>.I.bAllStarUniform == true)
				{
					m_AllStarUniform.Add(1001);
					m_AllStarUniform.Add(1002);
					m_AllStarUniform.Add(1003);
					m_AllStarUniform.Add(1004);
				}
				else
				{
					uint						uniformUID		= 0;
					BTeam						playerTeamInfo	= null;
					BTeamTBL					teamTBL			= GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

					if( teamTBL.FindFromTBL ( LineUp[j].GetPlayerCardBaseInfo().GetTeamNo(), out playerTeamInfo ) == false )
					{
						Debug.LogError("BTeamTBL ID not Exist!! ID : " + LineUp[j].GetPlayerCardBaseInfo().GetTeamNo());
					}

					if (Singlton<AllStarManager>.I.bALHome == true && Utility.GetLeague((byte)LineUp[j].GetPlayerCardBaseInfo().GetTeamNo() ) == TEAM_LEAGUE.AL ||
						Singlton<AllStarManager>.I.bALHome == false && Utility.GetLeague((byte)LineUp[j].GetPlayerCardBaseInfo().GetTeamNo() ) == TEAM_LEAGUE.NL )
						uniformUID	= playerTeamInfo.m_HomeUniform;
					else
						uniformUID	= playerTeamInfo.m_AwayUniform;

					bool bTemp	= false;
					for( int i = 0; i < m_AllStarUniform.Count; i++ )
					{
						if( m_AllStarUniform[i] == uniformUID )
						{
							bTemp	= true;
						}
					}

					if( bTemp == false )
						m_AllStarUniform.Add(uniformUID);		
				}
			}
		}
	}
	
	/// <summary>
	/// Same as the simulation overload for raw card IDs, except that zero IDs are not skipped. A
	/// parts lookup failure on any entry ends processing of the rest of the array.
	/// </summary>
	void SettingPitcherMotionList(uint[] LineUp)
	{
		// 투수 모션 파일 리스트 넣어주기.
		//파츠 캐쉬에 파츠 번호로 접근해서 파일명 가져오기.
		
		BPlayerPartsTBL BpartsTBL	= GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL) as BPlayerPartsTBL;
		
		for (int j = 0; j < LineUp.Length; j++)
		{
			BPlayerCardBaseInfo bBaseInfo	= new BPlayerCardBaseInfo();
			bBaseInfo.initialize(LineUp[j]);
			
			BPlayerParts BpartsData	= null;
			if (BpartsTBL.FindFromTBL(bBaseInfo.GetPartsID(), out BpartsData) == false)
			{
				Debug.LogError("BPlayerPartsTBL ID Find Error!!, ID : " + bBaseInfo.GetPartsID() );
				return;
			}
			
			//photo
			SettingTextureList(BpartsData, bBaseInfo);
			for (int i = 0; i < 17; i++)
			{			
				if (BpartsData.m_AtkEquip[i] != -1)
				{
					//공격장비여부
					if( m_EquipList.Contains(BpartsData.m_AtkEquip[i]) == false )
						m_EquipList.Add(BpartsData.m_AtkEquip[i]);
				}
				if (BpartsData.m_defEquip[i] != -1)
				{
					//수비장비여부
					if( m_EquipList.Contains(BpartsData.m_defEquip[i]) == false )
						m_EquipList.Add(BpartsData.m_defEquip[i]);
				}
			}
			
			string fileName;

			fileName    = GameRule.GetPitcherMotionFileName( bBaseInfo, BpartsData );
			if (fileName != string.Empty)
			{
				// 중복 체크
				bool bCheckSameFileName = false;
				for (int i = 0; i < m_CurrPitcherMotionCount; i++)
				{
					if (m_PitcherSpecialMotionList[i] == fileName)
					{
						bCheckSameFileName = true;
					}
				}
				
				if (bCheckSameFileName == false)
				{
					m_PitcherSpecialMotionList[m_CurrPitcherMotionCount] = fileName;
					m_CurrPitcherMotionCount ++;
				}
			}
		
			fileName    = GameRule.GetPitcherDefaultMotionFileName( bBaseInfo, BpartsData );
			if (fileName != null)
			{
				bool bCheckSameFileName = false;
				for (int i = 0; i < m_CurrPitcherMotionCount; i++)
				{
					if (m_PitcherSpecialMotionList[i] == fileName)
					{
						bCheckSameFileName = true;
					}
				}
				
				if (bCheckSameFileName == false)
				{
					m_PitcherSpecialMotionList[m_CurrPitcherMotionCount] = fileName;
					m_CurrPitcherMotionCount ++;
				}
			}

			if( LeagueManager.LeagueInfo.IsAllStarGame() == true && GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE )
			{
				if (Singlton<AllStarManager>.I.bAllStarUniform == true)
				{
					m_AllStarUniform.Add(1001);
					m_AllStarUniform.Add(1002);
					m_AllStarUniform.Add(1003);
					m_AllStarUniform.Add(1004);
				}
				else
				{
					uint						uniformUID		= 0;
					BTeam						playerTeamInfo	= null;
					BTeamTBL					teamTBL			= GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

					if( teamTBL.FindFromTBL ( bBaseInfo.GetTeamNo(), out playerTeamInfo ) == false )
					{
						Debug.LogError("BTeamTBL ID not Exist!! ID : " + bBaseInfo.GetTeamNo());
					}

					if (Singlton<AllStarManager>.I.bALHome == true && Utility.GetLeague((byte)bBaseInfo.GetTeamNo() ) == TEAM_LEAGUE.AL ||
						Singlton<AllStarManager>.I.bALHome == false && Utility.GetLeague((byte)bBaseInfo.GetTeamNo() ) == TEAM_LEAGUE.NL )
						uniformUID	= playerTeamInfo.m_HomeUniform;
					else
						uniformUID	= playerTeamInfo.m_AwayUniform;

					bool bTemp	= false;
					for( int i = 0; i < m_AllStarUniform.Count; i++ )
					{
						if( m_AllStarUniform[i] == uniformUID )
						{
							bTemp	= true;
						}
					}

					if( bTemp == false )
						m_AllStarUniform.Add(uniformUID);		
				}
			}
		}
	}
	
	/// <summary>
	/// Records simulation batters: textures, equipment, the parts motion file and all-star
	/// uniforms. Zero card IDs are skipped. A missing parts row ends the method and skips the later
	/// batters.
	/// </summary>
	void SettingBatterMotionList(AISimulationPlayer[] LineUp, bool bSub = false)
	{
		// 타자 모션 파일 리스트 넣어주기.
		//파츠 캐쉬에 파츠 번호로 접근해서 파일명 가져오기.
		
		BPlayerPartsTBL BpartsTBL	= GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL) as BPlayerPartsTBL;
		
		for (int j = 0; j < LineUp.Length; j++)
		{
			if (LineUp[j].GetPlayerCardInfo().GetCardID() == 0) continue;
			BPlayerCardBaseInfo bBaseInfo	= new BPlayerCardBaseInfo();
			bBaseInfo.initialize(LineUp[j].GetPlayerCardInfo().GetCardID());

			BPlayerParts BpartsData	= null;
			if (BpartsTBL.FindFromTBL(bBaseInfo.GetPartsID(), out BpartsData) == false)
			{
				Debug.LogError("BPlayerPartsTBL ID Find Error!!, ID : " + bBaseInfo.GetPartsID() );
				return;
			}
			
			//photo
			SettingTextureList(BpartsData, bBaseInfo);
			for (int i = 0; i < 17; i++)
			{
				if (BpartsData.m_AtkEquip[i] != -1)
				{
					//공격장비여부
					if( m_EquipList.Contains(BpartsData.m_AtkEquip[i]) == false )
						m_EquipList.Add(BpartsData.m_AtkEquip[i]);
				}
				if (BpartsData.m_defEquip[i] != -1)
				{
					//수비장비여부
					if( m_EquipList.Contains(BpartsData.m_defEquip[i]) == false )
						m_EquipList.Add(BpartsData.m_defEquip[i]);
				}
			}
			// Batter motion names are stored with the "Player/Batter/" prefix. Duplicates are
			// found by comparing the prefixed path, so a name X is stored once as
			// "Player/Batter/X".
			if (BpartsData.m_MotionFileNmae != string.Empty)
			{
				string fileName = BpartsData.m_MotionFileNmae;

				bool bCheckSameFileName = false;
				for (int i = 0; i < m_CurrBatterMotionCount; i++)
				{
					if (m_BatterSpecialMotionList[i] == "Player/Batter/" + fileName)
					{
						bCheckSameFileName = true;
					}
				}
				
				if (bCheckSameFileName == false)
				{
					m_BatterSpecialMotionList[m_CurrBatterMotionCount] = "Player/Batter/" + fileName;
					m_CurrBatterMotionCount    = m_CurrBatterMotionCount + 1;
				}
			}
			if( LeagueManager.LeagueInfo.IsAllStarGame() == true && GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE )
			{
				if (Singlton<AllStarManager>.I.bAllStarUniform == true)
				{
					m_AllStarUniform.Add(1001);
					m_AllStarUniform.Add(1002);
					m_AllStarUniform.Add(1003);
					m_AllStarUniform.Add(1004);
				}
				else
				{
					uint						uniformUID		= 0;
					BTeam						playerTeamInfo	= null;
					BTeamTBL					teamTBL			= GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

					if( teamTBL.FindFromTBL ( LineUp[j].GetPlayerCardBaseInfo().GetTeamNo(), out playerTeamInfo ) == false )
					{
						Debug.LogError("BTeamTBL ID not Exist!! ID : " + LineUp[j].GetPlayerCardBaseInfo().GetTeamNo());
					}

					if (Singlton<AllStarManager>.I.bALHome == true && Utility.GetLeague((byte)LineUp[j].GetPlayerCardBaseInfo().GetTeamNo() ) == TEAM_LEAGUE.AL ||
						Singlton<AllStarManager>.I.bALHome == false && Utility.GetLeague((byte)LineUp[j].GetPlayerCardBaseInfo().GetTeamNo() ) == TEAM_LEAGUE.NL )
						uniformUID	= playerTeamInfo.m_HomeUniform;
					else
						uniformUID	= playerTeamInfo.m_AwayUniform;

					bool bTemp	= false;
					for( int i = 0; i < m_AllStarUniform.Count; i++ )
					{
						if( m_AllStarUniform[i] == uniformUID )
						{
							bTemp	= true;
						}
					}

					if( bTemp == false )
						m_AllStarUniform.Add(uniformUID);		
				}
			}
		}
	}	
	
	/// <summary>
	/// Batter version for raw card IDs, with the same rules as the simulation overload except that
	/// zero IDs are not skipped.
	/// </summary>
	void SettingBatterMotionList(uint[] LineUp, bool bSub = false)
	{
		// 타자 모션 파일 리스트 넣어주기.
		//파츠 캐쉬에 파츠 번호로 접근해서 파일명 가져오기.
		
		BPlayerPartsTBL BpartsTBL	= GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL) as BPlayerPartsTBL;
		
		for (int j = 0; j < LineUp.Length; j++)
		{
			BPlayerCardBaseInfo bBaseInfo	= new BPlayerCardBaseInfo();
			bBaseInfo.initialize(LineUp[j]);
			
			BPlayerParts BpartsData	= null;
			if (BpartsTBL.FindFromTBL(bBaseInfo.GetPartsID(), out BpartsData) == false)
			{
				Debug.LogError("BPlayerPartsTBL ID Find Error!!, ID : " + bBaseInfo.GetPartsID() );
				return;
			}
			
			//photo
			SettingTextureList(BpartsData, bBaseInfo);
			for (int i = 0; i < 17; i++)
			{			
				if (BpartsData.m_AtkEquip[i] != -1)
				{
					//공격장비여부
					if( m_EquipList.Contains(BpartsData.m_AtkEquip[i]) == false )
						m_EquipList.Add(BpartsData.m_AtkEquip[i]);
				}
				if (BpartsData.m_defEquip[i] != -1)
				{
					//수비장비여부
					if( m_EquipList.Contains(BpartsData.m_defEquip[i]) == false )
						m_EquipList.Add(BpartsData.m_defEquip[i]);
				}
			}
			if (BpartsData.m_MotionFileNmae != string.Empty)
			{
				string fileName = BpartsData.m_MotionFileNmae;

				bool bCheckSameFileName = false;
				for (int i = 0; i < m_CurrBatterMotionCount; i++)
				{
					if (m_BatterSpecialMotionList[i] == "Player/Batter/" + fileName)
					{
						bCheckSameFileName = true;
					}
				}
				
				if (bCheckSameFileName == false)
				{
					m_BatterSpecialMotionList[m_CurrBatterMotionCount] = "Player/Batter/" + fileName;
					m_CurrBatterMotionCount    = m_CurrBatterMotionCount + 1;
				}
			}

			if( LeagueManager.LeagueInfo.IsAllStarGame() == true && GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE )
			{
				if (Singlton<AllStarManager>.I.bAllStarUniform == true)
				{
					m_AllStarUniform.Add(1001);
					m_AllStarUniform.Add(1002);
					m_AllStarUniform.Add(1003);
					m_AllStarUniform.Add(1004);
				}
				else
				{
					uint						uniformUID		= 0;
					BTeam						playerTeamInfo	= null;
					BTeamTBL					teamTBL			= GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

					if( teamTBL.FindFromTBL ( bBaseInfo.GetTeamNo(), out playerTeamInfo ) == false )
					{
						Debug.LogError("BTeamTBL ID not Exist!! ID : " + bBaseInfo.GetTeamNo());
					}

					if (Singlton<AllStarManager>.I.bALHome == true && Utility.GetLeague((byte)bBaseInfo.GetTeamNo() ) == TEAM_LEAGUE.AL ||
						Singlton<AllStarManager>.I.bALHome == false && Utility.GetLeague((byte)bBaseInfo.GetTeamNo() ) == TEAM_LEAGUE.NL )
						uniformUID	= playerTeamInfo.m_HomeUniform;
					else
						uniformUID	= playerTeamInfo.m_AwayUniform;

					bool bTemp	= false;
					for( int i = 0; i < m_AllStarUniform.Count; i++ )
					{
						if( m_AllStarUniform[i] == uniformUID )
						{
							bTemp	= true;
						}
					}

					if( bTemp == false )
						m_AllStarUniform.Add(uniformUID);		
				}
			}
		}
	}
	
	/// <summary>
	/// Adds one player's name texture, two back-number digit textures and photo path, skipping any
	/// path already listed.
	/// </summary>
	void    SettingTextureList(BPlayerParts BPartsData, BPlayerCardBaseInfo BaseInfo)
	{
		bool	bCheck		= false;
		for (int i = 0; i < m_BackNameTexture.Count; i++)
		{
			if (m_BackNameTexture[i] == BPartsData.m_PartsNameTexture)
			{
				bCheck	= true;
			}
		}
		
		if (bCheck == false)
			m_BackNameTexture.Add(BPartsData.m_PartsNameTexture);
				

		string fileName	= null;
		string fileName2	= null;
		
		// Numbers over 99 use digit 0 twice. Two-digit numbers split into tens and units; for
		// example, 27 gives "BTexture/MBNM22002" and "BTexture/MBNM22007". One-digit numbers use
		// two separate prefixes; for example, 4 gives "BTexture/MBNM11004" and
		// "BTexture/MBNM12004".
		int	backNo	= BaseInfo.GetBackNo();
			
		if (backNo > 99)
		{
			fileName	= "BTexture/MBNM2200" + 0;
			fileName2	= "BTexture/MBNM2200" + 0;
		}
		else if( backNo > 9 )
		{
			int FirstNum	= backNo / 10 ;
			int SecondNum	= backNo % 10;
				
			fileName	= "BTexture/MBNM2200" + FirstNum;
			fileName2	= "BTexture/MBNM2200" + SecondNum;
		}
		else
		{
			fileName	= "BTexture/MBNM1100" + backNo;
			fileName2	= "BTexture/MBNM1200" + backNo;
		}
		
		bCheck	= false;
		for (int i = 0; i < m_BackNameTexture.Count; i++)
		{
			if (m_BackNameTexture[i] == fileName)
			{
				bCheck	= true;
			}
		}
		if (bCheck == false)
			m_BackNameTexture.Add(fileName );
		
		bCheck	= false;
		for (int i = 0; i < m_BackNameTexture.Count; i++)
		{
			if (m_BackNameTexture[i] == fileName2)
			{
				bCheck	= true;
			}
		}
		if (bCheck == false)
			m_BackNameTexture.Add(fileName2 );
		
		// The photo path is added here only if absent. The two repeated checks below find it
		// already present, so they add nothing.
		bCheck	= false;
		for (int i = 0; i < m_PlayerPhotoTexture.Count; i++)
		{
			if (m_PlayerPhotoTexture[i] == BaseInfo.GetPhotoFileName())
			{
				bCheck	= true;
			}
		}
		if (bCheck == false)
			m_PlayerPhotoTexture.Add(BaseInfo.GetPhotoFileName() );
		bCheck	= false;
		for (int i = 0; i < m_PlayerPhotoTexture.Count; i++)
		{
			if (m_PlayerPhotoTexture[i] == BaseInfo.GetPhotoFileName())
			{
				bCheck	= true;
			}
		}
		if (bCheck == false)
			m_PlayerPhotoTexture.Add(BaseInfo.GetPhotoFileName() );
		bCheck	= false;
		for (int i = 0; i < m_PlayerPhotoTexture.Count; i++)
		{
			if (m_PlayerPhotoTexture[i] == BaseInfo.GetPhotoFileName())
			{
				bCheck	= true;
			}
		}
		if (bCheck == false)
			m_PlayerPhotoTexture.Add(BaseInfo.GetPhotoFileName() );	
	}
			
	/// <summary>
	/// Fetches the remote version list. A request error opens a popup whose callback returns to the
	/// menu. Otherwise, when no needed list exists yet, it parses the list and compares it with the
	/// local copy.
	/// </summary>
	IEnumerator DownloadPatchList()
	{
		WWW	PatchListData = new WWW(GlobalData.g_AssetPatchManager.GetPatchURL () +  "NewPatchData_InGame.txt");
		yield return PatchListData;
		if( PatchListData.error != null )
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok("", BCommonStringTBL.GetStringG((int)220508), false, PatchDownCancel, null, ""));
		}
        else if( m_PatchNeedDataLists.Count == 0 )
		{
			// The text is a comma-separated count followed by version and name pairs. For example,
			// "2,3,a,5,b" gives the entries (3, a) and (5, b). Stray carriage returns and line
			// feeds are stripped from each token separately.
			string[]	temp = PatchListData.text.Split(","[0]);
			int DataCount = 0;

			uint	AssetCount	= uint.Parse(temp[DataCount++]);
			Debug.LogError(AssetCount);
			for (int i = 0; i < AssetCount; i++)
			{
				PatchDataList	Data = new PatchDataList();
				Data.verNum		= uint.Parse(temp[DataCount++].Replace("\r", string.Empty).Replace("\n", string.Empty));
				Data.strName	= temp[DataCount++].Replace ("\r", string.Empty).Replace("\n", string.Empty);
				m_TotalLists.Add(Data);
			}

			PatchListData.Dispose ();
			PatchListData	= null;

			ParseLocalPatchList();
		}
	}

	/// <summary>
	/// Creates the PatchData folder when needed and reads the saved list, if one exists, into
	/// m_CurrentLists. It then puts every remote entry that is missing locally into
	/// m_PatchNeedDataLists.
	/// </summary>
	void ParseLocalPatchList()
	{
		if( !System.IO.Directory.Exists (Application.persistentDataPath + "/PatchData/") )
			System.IO.Directory.CreateDirectory (Application.persistentDataPath + "/PatchData/");

		// 패치 리스트 파일이 있는지 체크한다.
		bool bExistPatchFile = System.IO.File.Exists (Application.persistentDataPath + "/PatchData/NewPatchData_InGame.txt");
		if( bExistPatchFile == true ) // 패치 리스트 파일이 있으면, 기존 파일과 비교한다.
		{
			System.IO.Stream bFileStream = new System.IO.FileStream(Application.persistentDataPath + "/PatchData/NewPatchData_InGame.txt", System.IO.FileMode.Open);
			if( bFileStream != null )
			{
				// The file is read whole into memory before the streams are closed. The text uses
				// the same count-then-pairs format as the remote list.
				byte[]	fileBuffer = new byte[(int)bFileStream.Length];
				bFileStream.Read(fileBuffer, 0, (int)bFileStream.Length);
				System.IO.MemoryStream	fileMemory = new System.IO.MemoryStream(fileBuffer);
				System.IO.StreamReader	fileStream = new System.IO.StreamReader( fileMemory);
				string	strTemp = fileStream.ReadToEnd();
				fileStream.Close();
				fileMemory.Close();
				bFileStream.Close();

				string[] tempArray = strTemp.Split(","[0]);

				int idx = 0;
				// 첫 자료는 몇개의 한 set 인지 알려준다.
				uint	AssetCount	= uint.Parse(tempArray[idx++]);
				for (int i = 0; i < AssetCount; i++)
				{
					PatchDataList	Data = new PatchDataList();
					// Only the two-character "\r\n" sequence is removed here, unlike the remote
					// parse, which removes each character on its own.
					Data.verNum		= uint.Parse(tempArray[idx++].Replace("\r\n", string.Empty));
					Data.strName	= tempArray[idx++].Replace("\r\n", string.Empty);
					m_CurrentLists.Add(Data);
				}
			}
		}

		// A remote entry counts as present only when a local entry has the same name and the same
		// version. For example, remote (5, a) against local (4, a) is added to the needed list.
		for (int i = 0; i < m_TotalLists.Count; i++)
			{
				bool bPatchCheck = false;
				for (int j = 0; j < m_CurrentLists.Count; j++)
				{
					if (m_TotalLists[i].strName == m_CurrentLists[j].strName)
					{
						if (m_TotalLists[i].verNum == m_CurrentLists[j].verNum)
						{
							bPatchCheck = true;
						}
					}
				}
				if (bPatchCheck == false)
				{
					m_PatchNeedDataLists.Add (m_TotalLists[i]);
				}
			}
	}

	/// <summary>
	/// Overwrites the saved list from m_CurrentLists in the format ParseLocalPatchList reads back.
	/// For example, two entries give the lines "2,", "3,a," and "5,b,".
	/// </summary>
	void    WritePatchDataTxt()
	{
		string	path	= Application.persistentDataPath + "/PatchData/" + "NewPatchData_InGame.txt";
		System.IO.FileInfo t = new System.IO.FileInfo(path);
		System.IO.StreamWriter sw = null;
		sw = t.CreateText();
		
		// 첫 번호는 몇개가 있는지 적어놓는다.
		sw.WriteLine(m_CurrentLists.Count.ToString() + ",");
		
		for (int i = 0; i < m_CurrentLists.Count; i++)
		{
			sw.WriteLine( m_CurrentLists[i].verNum.ToString() + "," + m_CurrentLists[i].strName + ","); // 한줄 쓰고 다음줄로 내림(개행문자 필요없음)
		}
		sw.Close();
	}

	/// <summary>
	/// Closes the popup and starts OnLoad on acceptance. Nothing here changes the download fields
	/// that Update watches.
	/// </summary>
	void    PatchDownOk(GameObject go)
	{
        m_bPatchConfirm			= true;
		if( PatchPopupUI != null )
            GameObject.Destroy(PatchPopupUI);

		StartCoroutine(OnLoad());
	}

	/// <summary>
	/// Closes the popup and pushes the single-play menu scene instead of loading the match.
	/// </summary>
	void    PatchDownCancel(GameObject go)
	{
		if( PatchPopupUI != null )
			GameObject.Destroy(PatchPopupUI);

		m_LevelManager.PushScene(GameScene.SinglePlayMenuScene, true);		
	}		
	
	/// <summary>
	/// Builds the patch confirm popup from a resource prefab and fills its titles and button
	/// captions from the string table. OK is wired to PatchDownOk and Cancel to PatchDownCancel.
	/// </summary>
	void    ActivePatchConfirmPopup()
	{
		PatchPopupUI	= Instantiate(Resources.Load("UI/PatchConfirmPopup")) as GameObject;

		Transform	popupFrame = PatchPopupUI.transform.Find("PatchConfirmPopup_Frame");
		popupFrame.FindChild("Title").gameObject.GetComponent<UILabel>().text	= BCommonStringTBL.GetStringG((int)1015104);
		popupFrame.FindChild("Title2").gameObject.GetComponent<UILabel>().text		= BCommonStringTBL.GetStringG((int)7000245);
		popupFrame.FindChild("Desc").gameObject.GetComponent<UILabel>().text	= "";

		UIButton	okBtn = popupFrame.Find("OK").gameObject.GetComponent<UIButton>();
		UIButton	cancelBtn = popupFrame.Find("Cancel").gameObject.GetComponent<UIButton>();

		okBtn.onClickEx	= PatchDownOk;
		cancelBtn.onClickEx	= PatchDownCancel;

		okBtn.Text		= BCommonStringTBL.GetStringG((int)220340);
		cancelBtn.Text	= BCommonStringTBL.GetStringG((int)220341);
		
		okBtn.DefaultClickSound			= E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CONFIRM;
		cancelBtn.DefaultClickSound		= E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;

		// The popup is reparented under the Anchor object with unit scale when one exists.
		// Otherwise it stays where Instantiate put it.
		GameObject 	PopupGrandParents =	GameObject.Find ("Anchor");
		if( PopupGrandParents != null )
		{
			PatchPopupUI.transform.parent = PopupGrandParents.transform;
			PatchPopupUI.transform.localScale = Vector3.one;
		}
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_POPUP_OPEN);
	}



		/// <summary>
		/// These INetwork callbacks receive NETMANAGER events after AttachingLevelManager registers
		/// this object, and they have empty bodies.
		/// </summary>
		public void OnConnectServer(){}
		public void OnDisconnectServer(){}
		public void OnReceiveServerMessage(PROTOCAL_TYPE pType){}
	
}
