/*
 * Drives the level-selection scene as a player would. Each test starts from saved values, goes
 * through the main menu and the car shop by clicking script methods, and then checks the saved
 * choices, the coin balance, the lock screens and which scene loads. The last test loads scene 6
 * directly to read the loading splash.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	/// <summary>
	/// Clicks Play, waits, selects the car and waits again, which leaves the host on scene 3,
	/// LevelScene.
	/// </summary>
	void ToLevels(params string[] saved)
	{
		Start(saved);
		Run("click MainSceneController.OnPlay", "wait 2", "click Shop.ONSelect_Car", "wait 2");
	}

	[Fact]
	public void LevelSelectionPicksALevelAndPlaysWhenCoinsCoverTheFee()
	{
		ToLevels("PlayerName=Alice");
		Run("click LevelScene.OnClick_BtnSnow", "click LevelScene.OnClick_BackBtn 1", "click LevelScene.OnClick_BtnSunny", "click LevelScene.OnClick_BtnSunnyLAP2 1");
		Assert.Equal(1, PlayerPrefs.GetInt("SelectAnv"));
		Assert.True(Shown("LevelBitScreen").activeSelf);
		Assert.Equal("100", TextOf("LapBitCoinsText"));
		Assert.Equal("500", TextOf("TotalBitCoinsText"));
		Assert.Equal("300", TextOf("HelpMSG02"));
		Assert.Contains("scene 4 GamePlay", Run("click LevelScene.LBS_PlayBtnFunc", "wait 2"));
		Assert.Equal(2, PlayerPrefs.GetInt("SelectLap"));
	}

	[Fact]
	public void LevelSelectionUnlocksWithCoinsOrSaysThereAreNotEnough()
	{
		ToLevels("PlayerName=Alice", "Coins=27050", "SunnyLocksLvl03=1", "LVL01Stars=2");
		Assert.False(Shown("SunnyLocksLvl03").activeSelf);
		Assert.True(Shown("SnowLocks").activeSelf);
		Assert.Equal("LevelStarSprites2", SpriteOf("Level01StarImages"));

		Run("click LevelScene.SunnyLocksLvl02Func");
		// Starting from 27050 coins, unlocking the second sunny level costs 2000 and leaves 25050.
		Assert.Equal(25050, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("SunnyLocksLvl02"));
		Assert.False(Shown("SunnyLocksLvl02").activeSelf);

		Run("click LevelScene.RequirementScreenOnFunc 50000", "click LevelScene.DesertLocksFunc");
		Assert.True(Shown("NotEnoughCoinsScreen").activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("DesertLocksLvl01"));

		// With 25000 as the requirement and 25050 coins, the snow unlock goes through and leaves
		// 50.
		Run("click LevelScene.NotEnoughCoinsScreenOffFunc", "click LevelScene.RequirementScreenOnFunc 25000", "click LevelScene.SnowLocksFunc");
		Assert.Equal(50, PlayerPrefs.GetInt("Coins"));
		Assert.False(Shown("SnowLocks").activeSelf);
		Assert.False(Shown("SnowLocksLvl01").activeSelf);

		// With 50 coins the race fee is not covered, so the not-enough screen shows and the scene
		// stays at 3.
		Run("click LevelScene.OnClick_BtnSunnyLAP1 2", "click LevelScene.LBS_PlayBtnFunc", "wait 2");
		Assert.True(Shown("NotEnoughCoinsScreen").activeSelf);
		AssertScene(3);
		Assert.Contains("scene 2 Carselection", Run("click LevelScene.OnClick_BackBtn 2", "wait 2"));
	}

	[Fact]
	public void SkyButtonSetsTheTrackAndLoadsTheChosenCarsScene()
	{
		ToLevels("PlayerName=Alice");
		Assert.Contains("scene 3 LevelScene", Run("click LevelScript.Sky2"));
		Assert.Equal(2, GlobalData.iTrack);
	}

	[Fact]
	public void SplashShowsTheProgressWhileTheRaceLoads()
	{
		Start("PlayerName=Alice");
		Run("load 6", "wait 0.1");
		// Part way through the load the splash reads 50, and a further 0.1 second of waiting
		// finishes the load into scene 4.
		Assert.Equal("50", TextOf("percText"));
		Assert.Contains("scene 4 GamePlay", Run("wait 0.1"));
	}
}
