/*
 * Plays races from level selection to the finish. ToRace reaches scene 4 with the given lap count,
 * and commands then move cars through trigger colliders and advance time. The tests check the
 * start delay, boosters, lap counting, finishing order and payout, the wrong-way reset, pause and
 * restart, AI speed and the moving decorations.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests : Play
{
	/// <summary>
	/// Adds the player name after any saved values, then picks the first sunny level with the given
	/// lap count and plays it.
	/// </summary>
	void ToRace(int laps = 1, params string[] saved)
	{
		Start(saved.Append("PlayerName=Alice").ToArray());
		Run("click MainSceneController.OnPlay", "wait 2", "click Shop.ONSelect_Car", "wait 2", "click LevelScene.OnClick_BtnSunny",
			"click LevelScene.OnClick_BtnSunnyLAP" + laps + " 1", "click LevelScene.LBS_PlayBtnFunc", "wait 2");
		AssertScene(4);
	}

	static Car Racer(int index)
	{
		return RaceManager.Instance.allCars[index];
	}

	/// <summary>
	/// Sends car 0 through the start collider, both waypoints and the end collider, which makes one
	/// full lap.
	/// </summary>
	const string Lap0 = "pass 0 StartWaypointCollider Waypoint1 Waypoint2 EndWaypointCollider";

	[Fact]
	public void RaceStartsAfterTheLightsAndAWinPaysAndOpensTheNextLevel()
	{
		ToRace();
		Run("pass 0 StartWaypointCollider");
		// Before the start delay has passed, the start collider does not count, so cpt_waypoint
		// stays 0. After seven seconds the race is running.
		Assert.Equal(0, Racer(0).cpt_waypoint);
		Run("wait 7");
		string[] names = Enumerable.Range(0, 5).Select(i => TextOf("GP_TMPRankNameList" + i)).OrderBy(n => n).ToArray();
		Assert.Equal(new[] { "A J Foyt", "Alice", "Ayrton Senna", "Mario Andretti", "Mark Donohue" }, names);
		Assert.Equal(FirstScene.Instance.CarTopSpeed[0], Racer(0).GetComponent<RCC_CarControllerV3>().maxspeed);
		// The booster bar begins at 0.4. One booster pickup raises it by 0.3 to 0.7 and hides that
		// booster.
		Assert.Equal(0.4f, Shown("BoosterBar").GetComponent<Image>().fillAmount, 3);
		Run("pass 0 Booster1");
		Assert.Equal(0.7f, Shown("BoosterBar").GetComponent<Image>().fillAmount, 3);
		Assert.False(Shown("Booster1").activeSelf);

		Run(Lap0, "wait 4");
		Assert.Equal("1", TextOf("txtCompletePosition"));
		Assert.Equal("st", TextOf("CS_PositionTxtST"));
		Assert.Equal("Alice", TextOf("CS_Names0"));
		Assert.All(Enumerable.Range(0, 5), i => Assert.NotEqual("", TextOf("CS_Times" + i)));
		// From the starting 5000 coins, a win ends at 5500, while last place in the next test ends
		// at 4900, 100 below the start. The win also unlocks the second sunny level and leaves
		// LVL01Stars at 0 and AllStars at 5.
		Assert.Equal(0, PlayerPrefs.GetInt("LVL01Stars"));
		Assert.Equal(5, PlayerPrefs.GetInt("AllStars"));
		Assert.Equal(1, PlayerPrefs.GetInt("SunnyLocksLvl02"));
		Assert.Equal(5500, PlayerPrefs.GetInt("Coins"));
		Assert.True(Shown("NextBtn").GetComponent<Button>().interactable);

		Assert.Contains("scene 3 LevelScene", Run("click PlaySceneController.OnNext", "wait 2"));
		Assert.Equal(2, GlobalData.iLevelNo);
		Assert.True(Shown("SunnyLap").activeSelf);
	}

	[Fact]
	public void LastPlaceLosesTheFee()
	{
		ToRace();
		// Cars 1 to 4 each finish their lap before car 0, so the player places fifth.
		Run("wait 7", Lap0.Replace(" 0 ", " 1 "), Lap0.Replace(" 0 ", " 2 "), Lap0.Replace(" 0 ", " 3 "), Lap0.Replace(" 0 ", " 4 "), Lap0, "wait 4");
		Assert.Equal("5", TextOf("txtCompletePosition"));
		Assert.Equal(4900, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(4, PlayerPrefs.GetInt("LVL01Stars"));
		Assert.False(Shown("NextBtn").GetComponent<Button>().interactable);
	}

	[Fact]
	public void LapsAreCountedAndTheRaceEndsAtTheLastOne()
	{
		ToRace(2);
		Run("wait 7", Lap0);
		Assert.Equal("2 / 2", TextOf("txtLapNo"));
		Assert.False(GlobalData.iGameOver);
		// After the first lap the counter reads 2 / 2 and the race goes on. The second lap, which
		// also crosses Col_Right, ends it.
		Run(Lap0.Replace("EndWaypointCollider", "Col_Right EndWaypointCollider"));
		Assert.True(GlobalData.iGameOver);
	}

	[Fact]
	public void DrivingTheWrongWayPutsTheCarBackAtTheLastWaypoint()
	{
		ToRace();
		// The move command puts car 0 at x 0, z 230, facing yaw 180, past its last waypoint and
		// turned around. The game puts it back at x 0, z 200, facing yaw 0.
		Run("wait 7", "pass 0 StartWaypointCollider Waypoint1", "move 0 0 230 180");
		Transform car = Racer(0).transform;
		Assert.Equal(0, car.position.x, 3);
		Assert.Equal(200, car.position.z, 3);
		Assert.Equal(0, car.eulerAngles.y, 3);
	}

	[Fact]
	public void PauseHoldsTheFeeAndFreezesTheCarsUntilContinue()
	{
		ToRace();
		Run("wait 7", "click PlaySceneController.OnPause");
		// While paused the fee is held back, leaving 4900 of 5000, and every car's Rigidbody is
		// frozen. Continue returns the 100 and frees car 0.
		Assert.Equal(4900, PlayerPrefs.GetInt("Coins"));
		Assert.True(Shown("CanvasPause").activeSelf);
		Assert.All(RaceManager.Instance.allCars, car => Assert.Equal(RigidbodyConstraints.FreezeAll, car.GetComponent<Rigidbody>().constraints));
		Run("click PlaySceneController.OnContinue");
		Assert.Equal(5000, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(RigidbodyConstraints.None, Racer(0).GetComponent<Rigidbody>().constraints);

		// Restart reloads GamePlay, so Booster1 is there to take again and a single lap ends the
		// race once more.
		Assert.Contains("scene 4 GamePlay", Run(Lap0, "click PlaySceneController.OnRestart", "wait 2"));
		Run("wait 7", "pass 0 Booster1");
		Assert.False(Shown("Booster1").activeSelf);
		Run(Lap0);
		Assert.True(GlobalData.iGameOver);
		Assert.Contains("scene 1 MainScreen", Run("click PlaySceneController.OnMenu", "wait 2"));
	}

	[Fact]
	public void AiCarsFollowThePlayersProgressAndStopAtTheEnd()
	{
		ToRace();
		RCC_AICarController ai = Racer(1).GetComponent<RCC_AICarController>();
		// The AI car runs at OtherCarMinSpeed while it is ahead of the player and at
		// OtherCarMaxSpeed once the player has passed more waypoints. Finishing turns its
		// controller off.
		Run("wait 7", "pass 1 StartWaypointCollider", "wait 1");
		Assert.Equal(FirstScene.Instance.OtherCarMinSpeed[0], ai.maximumSpeed);
		Run("pass 0 StartWaypointCollider Waypoint1", "wait 1");
		Assert.Equal(FirstScene.Instance.OtherCarMaxSpeed[0], ai.maximumSpeed);
		Run("pass 1 Waypoint1 Waypoint2 EndWaypointCollider");
		Assert.False(ai.enabled);
		Assert.False(Racer(1).GamePlayFlag);
	}

	[Fact]
	public void DecorationsRun()
	{
		Start("PlayerName=Alice");
		float line = Shown("Line").transform.position.x;
		Run("wait 1");
		Assert.NotEqual(line, Shown("Line").transform.position.x);
		ToRace();
		Material light = Racer(0).GetComponent<CarsLight>().LeftLightMat.material;
		Transform booster = Shown("Booster2").transform;
		float yaw = booster.eulerAngles.y;
		Run("wait 7", "move 0 4 50 10");
		// Each of sixty 0.034-second steps records the host's output together with the headlight's
		// alpha. More than one distinct result shows that the light changes over time.
		Assert.True(Enumerable.Range(0, 60).Select(frame => Run("wait 0.034") + light.color.a).Distinct().Count() > 1);
		Assert.NotEqual(yaw, booster.eulerAngles.y);
		Transform arrow = Shown("MapPoint0").transform;
		// Car 0's map arrow matches the car's position and heading, compared after rounding to
		// three places.
		Assert.Equal(new[] { 4f, 50f, 10f }, new[] { arrow.position.x, arrow.position.z, arrow.eulerAngles.y }.Select(v => (float)System.Math.Round(v, 3)));
	}

	[Fact]
	public void PositionBoardResetsTheFlagsAndShowsThePlayersPlace()
	{
		// isFinish is set before the race to show that loading the race clears it.
		GlobalData.isFinish = true;
		ToRace();
		Assert.False(GlobalData.isFinish);
		Assert.Equal("5", TextOf("txtPos"));
		// With two rivals given places 3 and 4, a second later the board shows the player second.
		GlobalData.iLewisHamiltonNo = 3;
		GlobalData.iAyrtonSennaNo = 4;
		Run("wait 1");
		Assert.Equal("2", TextOf("txtPos"));
	}
}
