using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LeaderboardTests : Play
{
	[Fact]
	public void LocalLeaderboardKeepsTheBestScoresFirst()
	{
		Engine.Reset();
		HighScoreManager.setMaxNoOfRecords(50);
		HighScoreManager.saveHighScore(100, "Race");
		HighScoreManager.saveHighScore(300, "Ann", "Race");
		HighScoreManager.saveHighScore(200, "Bob", "Race");

		string[] board = HighScoreManager.displayHighScore("Race");
		// A score saved without a name lists with an empty name, and rows come highest first: 300,
		// 200, 100.
		Assert.Equal("1. Ann\n2. Bob\n3. \n", board[0]);
		Assert.Equal("300\n200\n100\n", board[1]);
		Assert.Equal("300", HighScoreManager.curHighScore("Race"));

		// Lowering the cap to two and then saving 50 leaves only the top two rows, as
		// TotalPlayerRace shows.
		HighScoreManager.setMaxNoOfRecords(2);
		HighScoreManager.saveHighScore(50, "Cy", "Race");
		Assert.Equal(2, PlayerPrefs.GetInt("TotalPlayerRace"));
		Assert.Equal("300\n200\n", HighScoreManager.displayHighScore("Race")[1]);

		HighScoreManager.resetHighScore("Race");
		Assert.Null(HighScoreManager.displayHighScore("Race"));
	}

	[Fact]
	public void AnEmptyLeaderboardNameIsRefused()
	{
		Engine.Reset();
		HighScoreManager.saveHighScore(100, "Ann", "");
		Assert.Null(HighScoreManager.displayHighScore(""));
		Assert.Empty(PlayerPrefs.Lines);
	}

	[Fact]
	public void OnlineLeaderboardAndAchievementsGoThroughThePlatform()
	{
		Start("PlayerName=Alice");
		Assert.Contains("Successfully reported score 100", Run("load 7", "gui Submit Score Online"));
		Assert.True(HighScoreManager.IsUserAuthenticated());
		string shown = Run("set GUIManager.playerScore 450", "gui Submit Score Online", "gui Display Online LeaderBoard");
		// The board lists scores highest first, so the later 450 comes ahead of 100.
		Assert.Contains("leaderboard 123456: 450, 100", shown);

		HighScoreManager.submitAcheivement(50, "FirstWin");
		Assert.Contains("Got 1 achievements", Run("gui Initialize Online LeaderBoard"));
	}
}
