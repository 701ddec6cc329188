using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void FirstLaunchSavesTheDefaultsAndAsksForAName()
	{
		// Nothing is saved, so first launch writes the defaults and, with no name, goes to the
		// name scene.
		string output = Start();
		Assert.Contains("scene 5 PlayerName", output);
		Assert.Equal(5000, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("SunnyLocks"));
		Assert.Equal(1, PlayerPrefs.GetInt("SunnyLocksLvl01"));
		Assert.Equal(10000, PlayerPrefs.GetInt("Car02"));
		Assert.Equal(5, PlayerPrefs.GetInt("LVL01Stars"));
		Assert.Equal(1, PlayerPrefs.GetInt("SelectLap"));
		Assert.Equal("On", PlayerPrefs.GetString("isSound"));
		// The -1 fallback shows the key was written as 0, not left out. The key without the s must
		// not exist.
		Assert.Equal(0, PlayerPrefs.GetInt("DesertLocks", -1));
		Assert.False(PlayerPrefs.HasKey("DesertLock"));
		Assert.Contains("DesertLocks = 0", Run("click FirstScene.DebugAllPlayerPrefebs"));
	}

	[Fact]
	public void NameScreenSavesATypedNameAndRefusesAnEmptyOne()
	{
		Start();
		// An empty name is refused: scene 5 stays and the name stays empty.
		Run("click NameSceneController.OnSaveName", "wait 2");
		AssertScene(5);
		Assert.Equal("", PlayerPrefs.GetString("PlayerName"));

		Assert.Contains("scene 1 MainScreen", Run("set NameSceneController.NameText Alice", "click NameSceneController.OnSaveName", "wait 2"));
		Assert.Equal("Alice", TextOf("MM_ChangeNameText"));
		Run("click MainSceneController.MM_ChangeNameBtnFunc", "wait 2");
		AssertScene(5);
		Assert.Equal("Alice", TextOf("NameText"));
	}

	[Fact]
	public void ASavedNameOpensTheMainMenu()
	{
		Assert.Contains("scene 1 MainScreen", Start("PlayerName=Alice", "Coins=700"));
		Assert.Equal("700", TextOf("CS_StoreText"));
		Assert.Equal("Alice", TextOf("MM_ChangeNameText"));
	}

	[Fact]
	public void MainMenuTogglesSoundPicksControlsAndOpensTheStorePage()
	{
		Start("PlayerName=Alice");
		Run("click MainSceneController.OnSound_click");
		Assert.Equal("Off", PlayerPrefs.GetString("isSound"));
		Assert.Equal("imgSoundOff", SpriteOf("BtnSound"));
		Run("click MainSceneController.OnSound_click", "click MainSceneController.OnBGSound_click");
		Assert.Equal("On", PlayerPrefs.GetString("isSound"));
		Assert.Equal("Off", PlayerPrefs.GetString("iBGSound"));

		// Index 2 is the third control, hence the control3 sprite. Its button is disabled once
		// chosen.
		Run("click MainSceneController.OnControll", "click MainSceneController.ChangeController 2");
		Assert.Equal("btn_control3_p", SpriteOf("BtnSteering"));
		Assert.False(Shown("BtnSteeringEvent").GetComponent<Button>().enabled);

		Assert.Contains("open URL https://play.google.com/store/apps/details?id=com.example.racinggame", Run("click MainSceneController.OnLike"));
		// Offline, OnMore shows the message instead of opening a link.
		string offline = Run("net off", "click MainSceneController.OnMore");
		Assert.Contains("No internet connection", offline);
		Assert.DoesNotContain("open URL", offline);

		Assert.Contains("scene 2 Carselection", Run("click MainSceneController.OnPlay", "wait 2"));
	}

	[Fact]
	public void StoreScreenShowsCoinsAndStarsFromEveryScreen()
	{
		Start("PlayerName=Alice", "AllStars=7");
		Run("click MainSceneController.StoreFunc");
		Assert.True(Shown("StoreScreen").activeSelf);
		Assert.Equal("7/45", TextOf("RS_MainStarText"));
		Run("click FirstScene.VisibleOffStoreScreenFunc");
		Assert.False(Shown("StoreScreen").activeSelf);

		Run("click MainSceneController.OnPlay", "wait 2", "click Shop.StoreFunc");
		Assert.True(Shown("StoreScreen").activeSelf);
		// No coins were saved, so 5000 is the first-launch default.
		Run("click FirstScene.AllScreenCloseFunc StoreScreen", "click Shop.ONSelect_Car", "wait 2", "click LevelScene.StoreFunc");
		Assert.True(Shown("StoreScreen").activeSelf);
		Assert.Equal("5000", TextOf("CS_StoreText"));
	}
}
