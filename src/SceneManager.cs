/*
 * Tracks the current game scene and a back stack of earlier scenes; only the listed menu scenes
 * enter the stack, at the moment they are left. Initialize must run before any stack call, because
 * the list is created there.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneManager
{
	public SceneManager()
	{
		currScene = GameScene.PressKeyScene;
	}

	List<GameScene> SceneStack;
	GameScene currScene;
	public GameScene CurrentScene
	{
		get
		{
			return currScene;
		}
		set
		{
			currScene = value;
		}
	}

	public bool Initialize()
	{
		SceneStack = new List<GameScene>();
		return true;
	}

	public GameScene PushScene( GameScene Scene, bool force=false )
	{
		// Pushing the scene that is already current is refused with None, unless force is set or
		// the tutorial is active.
		if( !Singlton<TutoManager>.I.GetActive() && currScene == Scene && !force )
		{
			return GameScene.None;
		}

		// Leaving the options scene saves the config data before switching.
		if(currScene == GameScene.OptionScene)
		{
			GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigDataDB.WriteData();
		}

		// Only the first stack entry matching the destination is removed, so the destination does
		// not stay buried below itself.
		for(int i=0; i<SceneStack.Count; ++i)
		{
			if(SceneStack[i] == Scene)
			{
				SceneStack.RemoveAt(i);
				break;
			}
		}

		// The scene being left is stored only if it is a listed menu and is not already stacked.
		// For example, with current Shop and stack [SinglePlayMenu], pushing Inventory gives stack
		// [SinglePlayMenu, Shop] and current Inventory.
		if(!SceneStack.Contains(currScene))
		{
			switch( currScene )
			{
			case GameScene.SinglePlayMenuScene:
			case GameScene.ShopScene:
			case GameScene.MailBoxScene:
			case GameScene.LeagueMainScene:
			case GameScene.LeagueMatchResultScene:
			case GameScene.InventoryScene:
			case GameScene.AllStarScene:
			case GameScene.OptionScene:
			case GameScene.TeamManagementScene:
			case GameScene.BattleMode_LobbyScene:
			case GameScene.HRDerby_Lobby:
				SceneStack.Add( currScene );
				break;
			}
		}
		
		currScene = Scene;
		return Scene;
	}

	public GameScene PopScene( bool bAndroid )
	{
		if( SceneStack.Count < 1 ) return GameScene.None;
		
		// Backing out of the shop skips a league match result entry on top. If nothing remains
		// after that, None is returned and the current scene stays.
		if( currScene == GameScene.ShopScene && SceneStack[SceneStack.Count-1] == GameScene.LeagueMatchResultScene )
		{
			SceneStack.RemoveAt( SceneStack.Count-1 );
			if( SceneStack.Count < 1 ) return GameScene.None;
		} 

		currScene = SceneStack[SceneStack.Count-1];
		SceneStack.RemoveAt( SceneStack.Count-1 );
		return currScene;
	}

	public bool IsPrevScene_MainMenu()
	{
		if( SceneStack.Count < 1 )
			return false;

		if( SceneStack[SceneStack.Count-1] == GameScene.SinglePlayMenuScene )
			return true;

		return false;
	}

	public void DeleteScene( GameScene Scene )
	{
		if ( SceneStack.Count < 1 ) return;
		
		for(int i=0;i<SceneStack.Count;i++)
		{
			if( SceneStack[i] == Scene ) 
			{
				SceneStack.RemoveAt(i);
				break;
			}
		}
		// After removal the current scene becomes the top of the stack; a stack left empty keeps
		// the current scene.
		if ( SceneStack.Count < 1 ) return;
		currScene = SceneStack[SceneStack.Count-1];	
	}

	public void ClearSceneStack()
	{
		SceneStack.Clear();
	}
	public void AddSceneStack( GameScene nGameScene )
	{
		SceneStack.Add( nGameScene );
	}
}
