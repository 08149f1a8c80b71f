/*
 * Rides the bike through StartRide and the TestScene helpers, then reads the PlayerController,
 * ScoreHandler, BoostController and ObstacleCreation singletons after set spans of run time. It
 * checks speed, steering, track looping, traffic patterns, the boost meter, head starts and
 * power-ups. Most tests call Untouchable before a long ride, or NoTraffic before placing their own
 * object near the rider. Some write a field directly, such as a speed, a start time or a meter
 * value, to reach a threshold without waiting for it.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Jobs 4 to 8: riding, traffic, boost, head starts and power-ups.</summary>
public class RideTests : TestScene
{
	/// <summary>
	/// Read on each use rather than cached.
	/// </summary>
	static PlayerController Rider { get { return PlayerController.instance; } }

	[Fact]
	public void Job04_RidingSpeedsUpTiltSteersAndTheReadoutsFollow()
	{
		StartRide();
		Untouchable();
		// Speed starts at 60, and after 20 of riding it must have risen once, to 70, with the
		// speed-up popup shown.
		Assert.Equal(60f, Rider._fPlayerForwardSpeed);
		Run(20f);
		Assert.Equal(70f, Rider._fPlayerForwardSpeed);
		Assert.True(Exists("SpeedUpPopUp(Clone)"));

		float x = Rider.transform.position.x;
		// A 0.3 tilt held for 0.5 must move the rider 4 to 5 sideways and roll the bike model 10
		// to 30 degrees on z. It must also keep the camera within 2 of its set distance behind the
		// rider.
		EngineHost.SetAcceleration(new Vector3(0.3f, 0f, 0f));
		Run(0.5f);
		Assert.InRange(Rider.transform.position.x - x, 4f, 5f);
		Assert.InRange(Rider.mTBikegameObject.eulerAngles.z, 10f, 30f);
		Assert.InRange(Rider.transform.position.z - Rider.CameraHandlervar.distance - Camera.main.transform.position.z, 0f, 2f);

		Run(0.3f);
		Assert.Equal("70", TextOf("Speed"));
		// Speed is set to 0 before the score, distance and boost readouts are compared with the
		// current values.
		Rider._fPlayerForwardSpeed = 0f;
		Run(0.5f);
		Assert.Equal(ScoreHandler._instance._playerScore.ToString(), TextOf("Score"));
		Assert.Equal(ScoreHandler._instance.mfPlayerDistenceTravelled.ToString(), TextOf("Distance"));
		Assert.Equal(PlayerPrefs.GetInt("TotalBoost").ToString(), TextOf("Boosts"));
		Assert.Equal("1", TextOf("Multiplier"));
	}

	[Fact]
	public void TheRiderRidesWhenTheGameplayHandlerStartsAfterIt()
	{
		LoadGame();
		EngineHost.LoadScene(1);
		GamePlayHandler handler = GameObject.Find("GamePlayHandler").GetComponent<GamePlayHandler>();
		// The handler is disabled for one frame and enabled on the next, so it starts a frame
		// later than the rider. The rider must still move forward in z once the ride begins.
		handler.enabled = false;
		EngineHost.Frame(Step);
		handler.enabled = true;
		EngineHost.Frame(Step);
		Tap("Play");
		Run(0.5f);
		Untouchable();
		float z = Rider.transform.position.z;
		Run(0.5f);
		Assert.True(Rider.transform.position.z > z);
	}

	[Fact]
	public void SpeedStopsRisingAt110()
	{
		StartRide();
		Untouchable();
		// At 100 with GameStartTime set to 19.95, the next rise falls within the 0.1 run and gives
		// 110. A second trip past the same point must leave the speed at 110, not 120.
		Rider._fPlayerForwardSpeed = 100f;
		Rider.GameStartTime = 19.95f;
		Run(0.1f);
		Assert.Equal(110f, Rider._fPlayerForwardSpeed);
		Rider.GameStartTime = 19.95f;
		Run(0.1f);
		Assert.Equal(110f, Rider._fPlayerForwardSpeed);
	}

	[Fact]
	public void RidingIntoTheSideLimitEndsTheRide()
	{
		StartRide();
		// Without Untouchable, full left tilt for 1 must reach x of -9 or less, end the ride and
		// open the ResurrectScreen.
		EngineHost.SetAcceleration(new Vector3(-1f, 0f, 0f));
		Run(1f);
		Assert.False(GamePlayHandler.instance._IsgameStart);
		Assert.True(Exists("ResurrectScreen(Clone)"));
		Assert.True(Rider.transform.position.x <= -9f);
	}

	[Fact]
	public void TracksLoopAheadAndChangeSceneryAfterTheirLoops()
	{
		StartRide();
		Untouchable();
		SurfaceMovement surface = SurfaceMovement.instance;
		Run(4f);
		// After 4, Track1 sits at z 400 and is still the first track. After 7 more, the first
		// track must be a desert one, still ahead of the camera.
		Assert.Equal(400f, GameObject.Find("Track1").transform.position.z);
		Assert.Equal("Track1", surface.firstTrack.name);

		Run(7f);
		Assert.Equal("DesertTrack1", surface.firstTrack.name);
		Assert.True(surface.firstTrack.position.z > Camera.main.transform.position.z);
	}

	[Fact]
	public void Job05_TrafficPatternsPayForClosePassesAndCountPassedCars()
	{
		StartRide();
		Untouchable();
		// The first pattern must come from the Pattern1_ set. After 15, more than 3 cars must have
		// been passed, coins earned, and the ride coin total must equal TotleCoins.
		Assert.StartsWith("Pattern1_", ObstacleCreation.instance.loadedpattern.name);
		Run(15f);
		Assert.True(ScoreHandler._instance.VehicalPassCount > 3);
		Assert.True(ScoreHandler._instance.TotleCoins > 0);
		Assert.Equal(ScoreHandler._instance.RideTotleCoin, ScoreHandler._instance.TotleCoins);
	}

	[Fact]
	public void APatternRemovesItselfWhenItsLastCarHasLeftAndTheNextSpawns()
	{
		StartRide();
		Untouchable();
		GameObject first = ObstacleCreation.instance.loadedpattern;
		AIParentDestroy counter = first.GetComponent<AIParentDestroy>();
		int cars = first.GetComponentsInChildren<TutorialCarScript>().Length;
		int left = 0;
		// Frames are stepped until the first pattern is destroyed or 20 has passed. left keeps the
		// counter's last value read before destruction, and it must equal the pattern's car count.
		for (float t = 0f; first != null && t < 20f; t += Step)
		{
			left = counter.TotalChildDestroyCount;
			EngineHost.Frame(Step);
		}
		Assert.True(first == null);
		Assert.Equal(cars, left);
		Run(0.1f);
		Assert.NotNull(ObstacleCreation.instance.loadedpattern);
	}

	[Fact]
	public void TheDifficultySetChangesEveryThirtySeconds()
	{
		StartRide();
		Untouchable();
		// After 31 the mode must be EASY1. Destroying the current pattern makes the next spawn
		// come from the Pattern2_ set.
		Run(31f);
		Assert.Equal(ObstacleCreation.mode.EASY1, ObstacleCreation.instance.currentMode);
		UnityEngine.Object.Destroy(ObstacleCreation.instance.loadedpattern);
		Run(0.1f);
		Assert.StartsWith("Pattern2_", ObstacleCreation.instance.loadedpattern.name);
	}

	[Fact]
	public void RidingIntoACarCrashes()
	{
		StartRide();
		// An idle car in the current pattern is picked, and the rider is moved into its x. Without
		// Untouchable the ride must end within 6, leave a DiedPlayer clone and disable the rider's
		// collider.
		TutorialCarScript car = Array.Find(ObstacleCreation.instance.loadedpattern.GetComponentsInChildren<TutorialCarScript>(), c => c.eAICarState == TutorialCarScript.AICarStatus.Idle);
		Rider.transform.position = new Vector3(car.transform.position.x, Rider.transform.position.y, Rider.transform.position.z);
		RunUntil(() => !GamePlayHandler.instance._IsgameStart, 6f);
		Assert.False(GamePlayHandler.instance._IsgameStart);
		Assert.True(Exists("DiedPlayer(Clone)"));
		Assert.False(Rider.GetComponent<Collider>().enabled);
	}

	[Fact]
	public void TurningCarsBlinkTheirIndicatorAndChangeLane()
	{
		StartRide();
		NoTraffic();
		// The first prefab in the first obstacle set whose first car turns right is placed 100
		// ahead, with traffic cleared. Over 100 frames its right indicator must light at least
		// once, the car must shift 2 to 4 in x, and the left indicator must end off.
		GameObject turning = Array.Find(ObstacleCreation.instance.obstacleInfo[0].obstaclePrefab, p => p.GetComponentsInChildren<TutorialCarScript>()[0].eAICarState == TutorialCarScript.AICarStatus.RightTurn);
		TutorialCarScript car = UnityEngine.Object.Instantiate(turning, new Vector3(0f, 0f, Rider.transform.position.z + 100f), Quaternion.identity).GetComponentsInChildren<TutorialCarScript>()[0];
		float x = car.transform.position.x;
		bool blinked = false;
		for (int i = 0; i < 100; i++)
		{
			EngineHost.Frame(Step);
			blinked |= car._tRightShinningIndicator.gameObject.activeSelf;
		}
		Assert.True(blinked);
		Assert.InRange(car.transform.position.x - x, 2f, 4f);
		Assert.False(car._tLeftShinningIndicator.gameObject.activeSelf);
	}

	[Fact]
	public void ThePoliceCarTakesAPatternsTurnAndDrivesAway()
	{
		StartRide();
		Untouchable();
		// With _bIsPoliceActive set and the pattern removed, the next spawn must be a police car
		// and no pattern. The car pulls away from the rider and clears the flag, and a pattern
		// returns 0.1 later.
		GamePlayHandler.instance._bIsPoliceActive = true;
		UnityEngine.Object.Destroy(ObstacleCreation.instance.loadedpattern);
		Run(0.1f);
		GameObject police = GameObject.Find("PoliceCar(Clone)");
		Assert.NotNull(police);
		Assert.True(ObstacleCreation.instance.loadedpattern == null);
		float gap = police.transform.position.z - Rider.transform.position.z;
		Run(2f);
		Assert.True(police.transform.position.z - Rider.transform.position.z > gap);
		Assert.False(GamePlayHandler.instance._bIsPoliceActive);
		Run(0.1f);
		Assert.NotNull(ObstacleCreation.instance.loadedpattern);
	}

	[Fact]
	public void Job06_HoldingBoostsWhileTheMeterDrainsAndReleaseRefills()
	{
		StartRide();
		Untouchable();
		BoostController boost = BoostController._instance;
		// From 50, holding for 1 drains the meter to about 30. That gives a boost speed of 60, a
		// displayed speed near 120 and a BoostBar scale near 0.3. Releasing for 1 refills it by
		// about 10 and lets the boost speed fall to about 10.
		boost._fcurrentBoost = 50f;
		EngineHost.SetTouch(true);
		Run(1f);
		Assert.InRange(boost._fcurrentBoost, 29f, 32f);
		Assert.Equal(60f, Rider._fboostSpeed);
		Assert.InRange(Rider._PlayerDisplaySpeed, 118f, 120f);
		Assert.InRange(GameObject.Find("BoostBar").transform.localScale.x, 0.29f, 0.33f);

		EngineHost.SetTouch(false);
		Run(1f);
		Assert.InRange(boost._fcurrentBoost, 39f, 42f);
		Assert.InRange(Rider._fboostSpeed, 9f, 12f);
		Assert.Equal(3, PlayerPrefs.GetInt("TotalBoost"));
	}

	[Fact]
	public void AFullMeterBanksATankAndAnEmptyOneSpendsOne()
	{
		StartRide();
		Untouchable();
		BoostController boost = BoostController._instance;
		// 99.95 fills within 0.1, banking a fourth tank and restarting the meter below 2. At 0.1
		// with touch held, the meter empties, spends a tank back down to 3 and restarts above 98.
		boost._fcurrentBoost = 99.95f;
		Run(0.1f);
		Assert.Equal(4, PlayerPrefs.GetInt("TotalBoost"));
		Assert.True(boost._fcurrentBoost < 2f);

		boost._fcurrentBoost = 0.1f;
		EngineHost.SetTouch(true);
		Run(0.1f);
		Assert.Equal(3, PlayerPrefs.GetInt("TotalBoost"));
		Assert.True(boost._fcurrentBoost > 98f);
	}

	[Fact]
	public void Job07_AHeadStartCostsCoinsAndRushesThroughTrafficUntilItsDistance()
	{
		// 2000 in C1 pays 500 for the head start, leaving 1500. The head start covers 170 to 190
		// in its first 1, with the camera shaking and boost disabled. By 2.8 it has ended and
		// restored both.
		PlayerPrefs.SetInt("C1", 2000);
		StartRide();
		Tap("headstartbutton");
		Assert.Equal(1500, PlayerPrefs.GetInt("C1"));
		Assert.True(Rider.IsHeadStart);
		float z = Rider.transform.position.z;
		Run(1f);
		Assert.InRange(Rider.transform.position.z - z, 170f, 190f);
		Assert.True(Rider.CameraShakeManagerVar._bShaking);
		Assert.False(BoostController._instance.enabled);
		Assert.False(Exists("GamePlaySubscreen(Clone)"));

		Run(1.8f);
		Assert.True(GamePlayHandler.instance._IsgameStart);
		Assert.False(Rider.IsHeadStart);
		Assert.True(BoostController._instance.enabled);
		Assert.False(Rider.CameraShakeManagerVar._bShaking);
	}

	[Fact]
	public void AHeadStartNeedsMoreCoinsThanItsPriceElseThePromptPausesAndNoGivesItsButtonsBack()
	{
		// 1000 does not buy the mega head start, and its out-of-coins screen stops the ride. No
		// resumes it, and the 500 head start still buys, leaving 500.
		PlayerPrefs.SetInt("C1", 1000);
		StartRide();
		Tap("megaheadstart");
		Assert.Equal(1000, PlayerPrefs.GetInt("C1"));
		Assert.False(Rider.IsMegaHeadStart);
		Run(0.5f);
		Assert.True(Exists("MegaBoostOutOffCoinScreen(Clone)"));
		Assert.False(GamePlayHandler.instance._IsgameStart);

		Tap("No");
		Run(0.5f);
		Assert.True(GamePlayHandler.instance._IsgameStart);
		Assert.True(Exists("GamePlayScreen(Clone)"));
		Tap("headstartbutton");
		Assert.Equal(500, PlayerPrefs.GetInt("C1"));
	}

	[Fact]
	public void YesOnTheHeadStartPromptResetsTheRideAndOpensTheShop()
	{
		// After 1 of riding, the head start tap leads to a prompt whose Yes must open the shop and
		// put the rider back at z 0.
		StartRide();
		Run(1f);
		Tap("headstartbutton");
		Run(0.5f);
		Tap("Yes");
		Run(0.5f);
		Assert.True(Exists("ShopPageScreen(Clone)"));
		Assert.Equal(0f, Rider.transform.position.z);
	}

	[Fact]
	public void Job08_PowerUpsAppearDuringARideAndDoubleTheCoins()
	{
		StartRide();
		Untouchable();
		// No power-up exists in the first 14. One is then waited for, up to 15, and must hang
		// under the current pattern more than 100 ahead of the rider.
		Run(14f);
		Assert.Null(PowerUp());
		RunUntil(() => PowerUp() != null, 15f);
		GameObject powerUp = PowerUp();
		Assert.Same(ObstacleCreation.instance.loadedpattern.transform, powerUp.transform.parent);
		Assert.True(powerUp.transform.position.z > Rider.transform.position.z + 100f);

		NoTraffic();
		// The rider's collider is enabled again before the double score power is placed on the
		// rider.
		Rider.GetComponent<Collider>().enabled = true;
		PowerUpManager powerUps = GameObject.Find("PowerUpManager").GetComponent<PowerUpManager>();
		UnityEngine.Object.Instantiate(powerUps.DoubbleScorePower, Rider.transform.position, Quaternion.identity);
		Run(0.1f);
		Assert.Equal(PlayerController.PowerUp.DoubbleScore, Rider.runningPowerup);
		Assert.False(Exists("DoubbleScore(Clone)"));
		int coins = ScoreHandler._instance.TotleCoins;
		// While double score runs, one CoinsScore call must add 2 to TotleCoins. After 5 more the
		// power must have ended.
		ScoreHandler._instance.CoinsScore();
		Assert.Equal(coins + 2, ScoreHandler._instance.TotleCoins);

		Run(5f);
		Assert.Equal(PlayerController.PowerUp.None, Rider.runningPowerup);
	}

	[Fact]
	public void TheCoinMagnetPaysFromFartherAwayForItsGarageTimer()
	{
		// The key, leading space included, is seeded with 15. The magnet must be on after 3.1 and
		// gone by 15.1.
		PlayerPrefs.SetInt(" CoinPuller", 15);
		StartRide();
		NoTraffic();
		PowerUpManager powerUps = GameObject.Find("PowerUpManager").GetComponent<PowerUpManager>();
		UnityEngine.Object.Instantiate(powerUps.CoinPullerPower, Rider.transform.position, Quaternion.identity);
		Run(0.1f);
		Assert.Equal(PlayerController.PowerUp.CoinPuller, Rider.runningPowerup);
		Assert.True(Exists("CoinPullerMagnet"));

		GameObject car = TutorialManager.instance.TutorialCar;
		// A tutorial car placed 8 to the left and 60 ahead must pay exactly one coin within 3
		// while the magnet is on.
		UnityEngine.Object.Instantiate(car, new Vector3(Rider.transform.position.x - 8f, 0f, Rider.transform.position.z + 60f), Quaternion.identity);
		Run(3f);
		Assert.Equal(1, ScoreHandler._instance.TotleCoins);

		Run(12f);
		Assert.Equal(PlayerController.PowerUp.None, Rider.runningPowerup);
		Assert.False(Exists("CoinPullerMagnet"));
	}
}
