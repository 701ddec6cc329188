using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LeaderboardTests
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
		Assert.Equal("1. Ann\n2. Bob\n3. \n", board[0]);
		Assert.Equal("300\n200\n100\n", board[1]);
		Assert.Equal("300", HighScoreManager.curHighScore("Race"));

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
}
