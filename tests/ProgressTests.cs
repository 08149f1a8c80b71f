/*
 * Plays the tutorial, mission and daily bonus flows through the TestScene helpers, and checks the
 * PlayerPrefs keys, screen clones and the texture or text names they leave. Most tests seed prefs
 * such as CurrentSelectedMission, the mission task flags or the bonus streak before LoadGame or
 * StartRide. They then end a ride, tap a button or call a handler directly, and assert on the
 * saved results. CollectedDaysAgo writes the three stored date keys together, so a test can place
 * the last bonus collection a set number of days back.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Jobs 12 to 14: the tutorial, the missions and the daily bonus.</summary>
public class ProgressTests : TestScene
{
	/// <summary>
	/// Read on each use rather than cached.
	/// </summary>
	static PlayerController Rider { get { return PlayerController.instance; } }

	[Fact]
	public void Job12_TheTutorialWalksThroughItsEightStages()
	{
		LoadGame();
		Tap("Play");
		Run(0.5f);
		TutorialManager tutorial = TutorialManager.instance;
		Assert.True(Exists("TutorialTiltScreen(Clone)"));
		// A tilt of 0.2 on x, set back to zero afterwards, must move the tilt stage on to the
		// Awesome screen.
		EngineHost.SetAcceleration(new Vector3(0.2f, 0f, 0f));
		Run(0.5f);
		EngineHost.SetAcceleration(Vector3.zero);
		Assert.True(Exists("TutorialAwesomScreen(Clone)"));
		Run(2.1f);
		Assert.True(Exists("TutorialTapToBoostScreen(Clone)"));

		// Holding touch for 0.6 covers the boost stage, after which TotalBoost must read 3.
		EngineHost.SetTouch(true);
		Run(0.6f);
		EngineHost.SetTouch(false);
		Assert.True(Exists("TutorialGoodRideScreen(Clone)"));
		Assert.Equal(3, PlayerPrefs.GetInt("TotalBoost"));
		Run(2.1f);
		Assert.True(Exists("CollectMoneyScreen(Clone)"));
		Assert.True(Exists("TutorialCar(Clone)"));
		// The coin stage is run until Tutorial5Finished is true, with 5 as the limit, rather than
		// for a fixed span.
		RunUntil(() => tutorial.Tutorial5Finished, 5f);
		Assert.True(Exists("TutorialMoneyCollectedScreen(Clone)"));

		Run(2.1f);
		Assert.True(Exists("CompleteMissionToGetHighScoreScreen(Clone)"));
		Run(2.1f);
		Assert.True(Exists("YouAreReadyTutorialScreen(Clone)"));
		// No traffic pattern is loaded while the ready screen shows. One must exist once the
		// tutorial has closed and both TutorialChecKey and CheckTutorial read 1.
		Assert.Null(ObstacleCreation.instance.loadedpattern);
		Run(2.5f);
		Assert.False(Exists("GameplayTutorialManager(Clone)"));
		Assert.Equal(1, PlayerPrefs.GetInt("TutorialChecKey"));
		Assert.Equal(1, tutorial.CheckTutorial);
		Assert.NotNull(ObstacleCreation.instance.loadedpattern);
	}

	[Fact]
	public void ATutorialCrashIntoItsCarReturnsToTheCoinStage()
	{
		LoadGame();
		Tap("Play");
		Run(0.5f);
		TutorialManager tutorial = TutorialManager.instance;
		// Setting the first four stage flags and calling TutorialHandler puts the tutorial at the
		// coin stage. The ride is then run until _IsgameStart drops, within 5.
		tutorial.Tutorial1Finished = tutorial.Tutorial2Finished = tutorial.Tutorial3Finished = tutorial.Tutorial4Finished = true;
		tutorial.TutorialHandler();
		RunUntil(() => !GamePlayHandler.instance._IsgameStart, 5f);
		Assert.False(GamePlayHandler.instance._IsgameStart);
		// This stop must neither open the ResurrectScreen nor count a resurrection. After 1.5 the
		// coin stage is back, without the tilt screen, with the game running and timeScale at 1.
		Assert.False(Exists("ResurrectScreen(Clone)"));
		Run(1.5f);
		Assert.True(Exists("CollectMoneyScreen(Clone)"));
		Assert.False(Exists("TutorialTiltScreen(Clone)"));
		Assert.Equal(0, ScoreHandler._instance.ResurrectCount);
		Assert.True(GamePlayHandler.instance._IsgameStart);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void Job13_AMissionsTasksCompleteAtGameOverAndOkMovesToTheNext()
	{
		// Tasks 2 and 3 are pre-marked done, so only task 1 is left to finish during the 9 of
		// untouchable riding.
		PlayerPrefs.SetInt("MissionTask2", 1);
		PlayerPrefs.SetInt("MissionTask3", 1);
		StartRide();
		Untouchable();
		Run(9f);
		EndRide();
		Assert.Equal(1, PlayerPrefs.GetInt("MissionTask1"));
		Assert.Equal("MissionComplete", TextureOf("Task1State"));
		Assert.True(Exists("MissionCompleteScreen(Clone)"));
		// The Multiplier text still reads 1 on the completion screen. The MissionMultiPlier pref
		// reads 2 only after OK.
		Assert.Equal("1", TextOf("Multiplier"));
		// Retry tapped before OK must not start a ride while the completion screen is up. The same
		// tap after OK does start one.
		Tap("Retry");
		Run(0.1f);
		Assert.False(GamePlayHandler.instance._IsgameStart);

		// OK must pay 100 to C1, set CurrentSelectedMission to 1 and clear MissionTask1 for the
		// next mission.
		int coins = PlayerPrefs.GetInt("C1");
		Tap("OK");
		Run(0.5f);
		Assert.False(Exists("MissionCompleteScreenManager(Clone)"));
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentSelectedMission"));
		Assert.Equal(0, PlayerPrefs.GetInt("MissionTask1"));
		Assert.Equal(coins + 100, PlayerPrefs.GetInt("C1"));
		Assert.Equal(2, PlayerPrefs.GetInt("MissionMultiPlier"));
		Tap("Retry");
		Run(0.5f);
		Assert.True(GamePlayHandler.instance._IsgameStart);
	}

	[Fact]
	public void AnUnfinishedMissionShowsItsTicksAndTheBackKeyClosesACompletedOneOnce()
	{
		StartRide();
		// With RideTotleCoin at 10, only Task3State reads MissionComplete, and task 1 of this
		// mission reads "Reach 500 meters".
		ScoreHandler._instance.RideTotleCoin = 10;
		EndRide();
		Assert.Equal("MissionUnComplete", TextureOf("Task1State"));
		Assert.Equal("MissionUnComplete", TextureOf("Task2State"));
		Assert.Equal("MissionComplete", TextureOf("Task3State"));
		Assert.Equal("1: Reach 500 meters.", TextOf("Task1"));
		Assert.False(Exists("MissionCompleteScreen(Clone)"));

		// The second ride is seeded as mission index 4, with a distance total of 6000, task 1
		// already done and the boost marked used, and it must end on the completion screen.
		PlayerPrefs.SetInt("CurrentSelectedMission", 4);
		PlayerPrefs.SetInt("TotleDistenceTravelled", 6000);
		PlayerPrefs.SetInt("MissionTask1", 1);
		BoostController._instance._bIsBoostUsed = true;
		Tap("Retry");
		Run(0.5f);
		EndRide();
		Assert.True(Exists("MissionCompleteScreen(Clone)"));
		int coins = PlayerPrefs.GetInt("C1");
		// Back is pressed twice, but the mission moves only once, from 4 to 5. It pays 100 once
		// and sets the multiplier to 2.
		Back();
		Back();
		Assert.Equal(5, PlayerPrefs.GetInt("CurrentSelectedMission"));
		Assert.Equal(coins + 100, PlayerPrefs.GetInt("C1"));
		Assert.Equal(2, PlayerPrefs.GetInt("MissionMultiPlier"));
	}

	[Fact]
	public void MissionFiveCountsThePassesOfEachRideTowardsForty()
	{
		PlayerPrefs.SetInt("CurrentSelectedMission", 4);
		StartRide();
		// A count of 25 stays under forty and leaves task 1 at 0. Setting 45 on the next ride must
		// complete it.
		ScoreHandler._instance.VehicalPassCount = 25;
		EndRide();
		Assert.Equal(0, PlayerPrefs.GetInt("MissionTask1"));
		Tap("Retry");
		Run(0.5f);
		ScoreHandler._instance.VehicalPassCount = 45;
		EndRide();
		Assert.Equal(1, PlayerPrefs.GetInt("MissionTask1"));
	}

	[Fact]
	public void TheMissionListShowsReachedMissionsAndLocksTheRest()
	{
		// With CurrentSelectedMission at 3, Mission3 shows the complete texture, and mission 4
		// shows its own texture and its own lock. Mission 5 shows the generic lock image.
		// MissionTask9 has text while MissionTask12 is empty.
		PlayerPrefs.SetInt("CurrentSelectedMission", 3);
		LoadGame();
		Tap("Mission");
		Run(0.5f);
		Assert.Equal("1: Score 5000 in a single ride.", TextOf("MissionTask9"));
		Assert.Equal(string.Empty, TextOf("MissionTask12"));
		Assert.Equal("MissionCompleteTexture", TextureOf("Mission3"));
		Assert.Equal("Mission4", TextureOf("Mission4"));
		Assert.Equal("MissionLock4", TextureOf("MissionLock4"));
		Assert.Equal("MissionLockImg", TextureOf("MissionLock5"));
	}

	[Fact]
	public void TheCopMissionsCountACaptureAndAnEvadedPursuit()
	{
		PlayerPrefs.SetInt("CurrentSelectedMission", 5);
		StartRide();
		NoTraffic();
		// With traffic cleared, a police car placed 2 ahead and 1.1 below the rider must stop the
		// ride within 0.1 and set IsCaughtByePolice.
		UnityEngine.Object.Instantiate(ObstacleCreation.instance.PoliceCar, Rider.transform.position + new Vector3(0f, -1.1f, 2f), Quaternion.identity);
		Run(0.1f);
		Assert.False(GamePlayHandler.instance._IsgameStart);
		Assert.Equal(1, PlayerPrefs.GetInt("IsCaughtByePolice"));

		PlayerPrefs.SetInt("CurrentSelectedMission", 6);
		EngineHost.LoadScene(1);
		Run(0.1f);
		Tap("Play");
		Run(0.5f);
		// This police car starts 100 ahead. The first changeDifficulty call leaves
		// EvadePersuitPlayer at 0. The second sets it to 1, shows the popup, and the car is gone
		// 0.1 later.
		UnityEngine.Object.Instantiate(ObstacleCreation.instance.PoliceCar, Rider.transform.position + new Vector3(0f, -1.1f, 100f), Quaternion.identity);
		ObstacleCreation.instance.changeDifficulty();
		Assert.Equal(0, PlayerPrefs.GetInt("EvadePersuitPlayer"));
		ObstacleCreation.instance.changeDifficulty();
		Assert.Equal(1, PlayerPrefs.GetInt("EvadePersuitPlayer"));
		Assert.True(Exists("EvadePersuitPopUp(Clone)"));
		Run(0.1f);
		Assert.False(Exists("PoliceCar(Clone)"));
		EndRide();
		Assert.Equal(1, PlayerPrefs.GetInt("MissionTask1"));
	}

	[Fact]
	public void MissionTenCountsTheHitGirlCaughtAndARideWithoutTrucks()
	{
		PlayerPrefs.SetInt("CurrentSelectedMission", 9);
		// With character 1 and NoTruckUnlock at 1, one capture must set GirlCaught and
		// NoTruckunlockMission to 1 and clear NoTruckUnlock.
		PlayerPrefs.SetInt("CurrentCharacter", 1);
		PlayerPrefs.SetInt("NoTruckUnlock", 1);
		StartRide();
		NoTraffic();
		UnityEngine.Object.Instantiate(ObstacleCreation.instance.PoliceCar, Rider.transform.position + new Vector3(0f, -1.1f, 2f), Quaternion.identity);
		Run(0.1f);
		Assert.Equal(1, PlayerPrefs.GetInt("GirlCaught"));
		Assert.Equal(1, PlayerPrefs.GetInt("NoTruckunlockMission"));
		Assert.Equal(0, PlayerPrefs.GetInt("NoTruckUnlock"));
		Run(0.5f);
		// After No is tapped on the screen that follows the capture, tasks 2 and 3 must both read
		// 1.
		Tap("No");
		Run(0.1f);
		Assert.Equal(1, PlayerPrefs.GetInt("MissionTask2"));
		Assert.Equal(1, PlayerPrefs.GetInt("MissionTask3"));
	}

	/// <summary>The bonus as last collected at midnight the given number of days ago.</summary>
	static void CollectedDaysAgo(int days)
	{
		// The same midnight is written three ways: as an underscore date with zeroed time, in
		// Convert.ToString's form, and as an underscore date alone. onetimecall is set to 1
		// alongside them.
		DateTime then = DateTime.Now.Date.AddDays(-days);
		PlayerPrefs.SetString("StoredDateTime", then.Year + "_" + then.Month + "_" + then.Day + "_0_0_0");
		PlayerPrefs.SetString("StoredDateTime1", Convert.ToString(then));
		PlayerPrefs.SetString("previousTime==", then.Year + "_" + then.Month + "_" + then.Day);
		PlayerPrefs.SetInt("onetimecall", 1);
	}

	[Fact]
	public void Job14_TheNextDaysBonusExtendsTheStreakAndPaysOnCollect()
	{
		CollectedDaysAgo(1);
		// A count of 0 with yesterday's collection must become 1 on load. That selects the Day2
		// texture, while Day1 keeps its normal texture.
		PlayerPrefs.SetInt("DailyBonusDayCount", 0);
		LoadGame();
		Run(0.5f);
		Assert.True(Exists("DailyBonusScreen(Clone)"));
		Assert.Equal(1, PlayerPrefs.GetInt("DailyBonusDayCount"));
		Assert.Equal("SelectedTexture1", TextureOf("Day2"));
		Assert.Equal("NormalTexture0", TextureOf("Day1"));

		Tap("CollectButton");
		// The collect tap must put 1000 in C1 at once. A reload of scene 1 afterwards must show no
		// bonus screen.
		Assert.Equal(1000, PlayerPrefs.GetInt("C1"));
		Assert.True(Exists("DailyBonusCollectEffect(Clone)"));
		Run(0.5f);
		Assert.False(Exists("DailyBonusSubScreenManager(Clone)"));
		EngineHost.LoadScene(1);
		Run(0.1f);
		Assert.False(Exists("DailyBonusScreen(Clone)"));
	}

	[Fact]
	public void AFreshInstallGetsTheFirstDayAndALongerGapResetsTheStreak()
	{
		PlayerPrefs.SetString("StoredDateTime", string.Empty);
		LoadGame();
		Run(0.5f);
		Assert.True(Exists("DailyBonusScreen(Clone)"));
		Tap("CollectButton");
		Assert.Equal(500, PlayerPrefs.GetInt("C1"));

		// A three-day gap with a count of 3 must reset DailyBonusDayCount to 0 and select Day1
		// again.
		CollectedDaysAgo(3);
		PlayerPrefs.SetInt("DailyBonusDayCount", 3);
		EngineHost.LoadScene(1);
		Run(0.5f);
		Assert.Equal(0, PlayerPrefs.GetInt("DailyBonusDayCount"));
		Assert.Equal("SelectedTexture0", TextureOf("Day1"));
	}

	[Fact]
	public void TheFifthDayDrawsItsBonusWhichMayPayBoosts()
	{
		// Indexed by the Day5Bonus draw. Each of the five rows has exactly one nonzero entry, so
		// the label shows the coins when they are nonzero and the boosts otherwise. For example,
		// draw 1 pays 2 boosts and no coins.
		int[] coins = { 2500, 0, 0, 3000, 0 };
		int[] boosts = { 0, 2, 1, 0, 3 };
		CollectedDaysAgo(1);
		PlayerPrefs.SetInt("DailyBonusDayCount", 3);
		LoadGame();
		Run(0.5f);
		// A count of 3 with yesterday's collection moves to 4, the fifth day. That day's draw is
		// read back from the prefs rather than fixed by the test.
		Assert.Equal(4, PlayerPrefs.GetInt("DailyBonusDayCount"));
		int draw = PlayerPrefs.GetInt("Day5Bonus");
		Assert.Equal(coins[draw] > 0 ? coins[draw].ToString() : boosts[draw].ToString(), TextOf("Day5Bonus"));
		Assert.StartsWith("BoostDay5SelectedTexture", TextureOf("Day5"));
		int tanks = PlayerPrefs.GetInt("TotalBoost");
		Tap("CollectButton");
		Assert.Equal(coins[draw], PlayerPrefs.GetInt("C1"));
		Assert.Equal(tanks + boosts[draw], PlayerPrefs.GetInt("TotalBoost"));
	}
}
