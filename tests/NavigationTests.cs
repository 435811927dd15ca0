using Xunit;

// Every scene change goes through the game's back stack (SceneManager): only hub scenes become places to go back to.
// (In the shared game: the tutorial state it asks for needs the loaded tables.)
[Collection("Game")]
public class NavigationTests
{
	[Fact]
	public void BackStackKeepsOnlyHubScenesAndSkipsAResultUnderTheShop()
	{
		SceneManager scenes = new SceneManager();
		scenes.Initialize();
		scenes.CurrentScene = GameScene.SinglePlayMenuScene;
		scenes.PushScene(GameScene.LeagueMainScene);
		scenes.PushScene(GameScene.LoadingScene);
		scenes.PushScene(GameScene.LeagueMatchResultScene);
		scenes.PushScene(GameScene.ShopScene);

		// The loading scene was no hub, so it was never kept; back from the shop passes over the match result.
		Assert.Equal(GameScene.LeagueMainScene, scenes.PopScene(false));
		Assert.Equal(GameScene.SinglePlayMenuScene, scenes.PopScene(false));
		Assert.Equal(GameScene.None, scenes.PopScene(false));
	}

	[Fact]
	public void PushingTheCurrentSceneAgainIsIgnoredUnlessForced()
	{
		SceneManager scenes = new SceneManager();
		scenes.Initialize();
		scenes.CurrentScene = GameScene.ShopScene;
		Assert.Equal(GameScene.None, scenes.PushScene(GameScene.ShopScene));
		Assert.Equal(GameScene.ShopScene, scenes.PushScene(GameScene.ShopScene, true));
	}
}
