/*
 * Drives the game through pausing, crashing, reviving and game over using the inherited scene
 * helpers. Most tests follow the same pattern: seed PlayerPrefs, start a ride, advance the clock
 * with Run and tap named buttons, then check which objects exist, what the labels read and what
 * was saved. Some tests set ScoreHandler fields directly, such as ResurrectCount or
 * mfDistenceTravelled, to reach a state that would otherwise take a long ride. The top-ten test
 * loads the game without riding and calls UpdateScoreForPlayer directly.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 9 to 11: pause, crash and revive, game over.</summary>
public class CrashTests : TestScene
{
	/// <summary>
	/// Reads the static instance on every use, so after a scene reload it refers to the current
	/// controller rather than one captured earlier.
	/// </summary>
	static PlayerController Rider { get { return PlayerController.instance; } }

	[Fact]
	public void Job09_PauseStopsTheRideAndResumeGoesOn()
	{
		StartRide();
		Untouchable();
		Run(1f);
		Tap("Pause");
		Run(0.5f);
		Assert.True(Exists("PauseScreen(Clone)"));
		Assert.False(GamePlayHandler.instance._IsgameStart);
		// The position is captured after the pause screen has appeared, so an unchanged z one
		// second later shows the rider does not move while paused.
		float z = Rider.transform.position.z;
		Run(1f);
		Assert.Equal(z, Rider.transform.position.z);

		Tap("Resume");
		Run(1f);
		Assert.True(GamePlayHandler.instance._IsgameStart);
		Assert.True(Rider.transform.position.z > z);
	}

	[Fact]
	public void TheBackKeyPausesAndMenuReturnsToTheStartMenu()
	{
		StartRide();
		Untouchable();
		Run(1f);
		Back();
		Run(0.5f);
		Assert.True(Exists("PauseScreen(Clone)"));
		Tap("Menu");
		Run(Step);
		Assert.True(Exists("MainMenuCanvas"));
		// Leaving through the menu puts the rider back at z 0.
		Assert.Equal(0f, Rider.transform.position.z);
	}

	[Fact]
	public void PlayOnThePauseScreenStartsTheCountdownAgain()
	{
		StartRide();
		Untouchable();
		// After four seconds of riding the countdown subscreen is already gone, so its
		// reappearance after Play shows that Play restarted the countdown.
		Run(4f);
		Assert.False(Exists("GamePlaySubscreen(Clone)"));
		Tap("Pause");
		Run(0.5f);
		Tap("Play");
		Run(0.5f);
		Assert.True(Exists("GamePlaySubscreen(Clone)"));
		Assert.True(GamePlayHandler.instance._IsgameStart);
	}

	[Fact]
	public void Job10_ACrashLeavesAFallenRiderAndARevivePaidInCoins()
	{
		// 600 coins against a first revive costing 500 leaves the 100 checked right after the tap,
		// before any frame runs.
		PlayerPrefs.SetInt("C1", 600);
		StartRide();
		Crash();
		Assert.True(Exists("DiedPlayer(Clone)"));
		Assert.False(Exists("Bike"));
		// Right after the crash the clock runs at 0.75, and half a second later it is back to 1.
		Assert.Equal(0.75f, Time.timeScale);
		Run(0.5f);
		Assert.Equal("500", TextOf("LifeValue"));
		Assert.Equal("3", TextOf("LeftAttempts"));
		Assert.Equal("600", TextOf("TotalCoins"));
		Assert.True(Exists("Xp_Camera(Clone)"));
		Assert.Equal(1f, Time.timeScale);

		// With ResurrectCount at 0, the offer reads a cost of 500 and 3 attempts left.
		Tap("BuyLifeButton");
		Assert.Equal(100, PlayerPrefs.GetInt("C1"));
		Run(0.5f);
		// After the revive the ride is still stopped at 0.5 s and running again by 1.5 s.
		Assert.False(GamePlayHandler.instance._IsgameStart);
		Run(1f);
		Assert.True(GamePlayHandler.instance._IsgameStart);
		Assert.True(Exists("Bike"));
		Assert.False(Exists("DiedPlayer(Clone)"));
		Assert.False(Exists("Xp_Camera(Clone)"));
		Assert.Equal(1, ScoreHandler._instance.ResurrectCount);
	}

	[Fact]
	public void TheReviveCostRisesAndTheOfferEndsAfterThree()
	{
		StartRide();
		// With two revives already used, the offer reads 1500 and only 1 attempt left, and no
		// video option is shown.
		ScoreHandler._instance.ResurrectCount = 2;
		Crash();
		Run(0.5f);
		Assert.Equal("1500", TextOf("LifeValue"));
		Assert.Equal("1", TextOf("LeftAttempts"));
		Assert.False(Exists("WatchVideo"));

		Tap("No");
		Run(0.5f);
		Tap("Retry");
		Run(0.5f);
		// At three revives no offer is made, and the crash goes straight to the game-over screen.
		ScoreHandler._instance.ResurrectCount = 3;
		Crash();
		Run(0.5f);
		Assert.False(Exists("ResurrectScreen(Clone)"));
		Assert.True(Exists("GameOverScreen(Clone)"));
	}

	[Fact]
	public void AWatchedVideoRevivesAndTheBarEndsTheOfferAfterFiveSeconds()
	{
		StartRide();
		Crash();
		Run(0.5f);
		Tap("WatchVideo");
		Run(1.5f);
		Assert.True(GamePlayHandler.instance._IsgameStart);

		Crash();
		Run(0.5f);
		// The offer is still on screen 5.3 s after the crash and gone by 5.6 s.
		Run(4.8f);
		Assert.True(Exists("ResurrectScreen(Clone)"));
		Run(0.3f);
		Assert.True(Exists("GameOverScreen(Clone)"));
	}

	[Fact]
	public void OutOfCoinsLeadsToTheShopOrBackToTheOffer()
	{
		StartRide();
		Crash();
		Run(0.5f);
		// No coins were seeded, so buying a life opens the out-of-coins screen, and the Xp_Camera
		// is removed while it is shown.
		Tap("BuyLifeButton");
		Run(0.5f);
		Assert.True(Exists("OutOffCoinScreen(Clone)"));
		Assert.False(Exists("Xp_Camera(Clone)"));
		Tap("Yes");
		Run(0.5f);
		Assert.True(Exists("ShopPageResurrectScreen(Clone)"));
		Tap("ResurrectBackButton");
		Run(0.5f);
		Assert.True(Exists("ResurrectScreen(Clone)"));

		Tap("BuyLifeButton");
		Run(0.5f);
		// Declining the out-of-coins screen returns to the offer and brings the Xp_Camera back.
		Tap("No");
		Run(0.5f);
		Assert.True(Exists("ResurrectScreen(Clone)"));
		Assert.True(Exists("Xp_Camera(Clone)"));
	}

	[Fact]
	public void Job11_GameOverSavesTheRideAndRetryStartsAnother()
	{
		// The ten seeded coins are checked below to be kept, with the ride's TotleCoins added on
		// top.
		PlayerPrefs.SetInt("C1", 10);
		StartRide();
		Untouchable();
		Run(5f);
		ScoreHandler score = ScoreHandler._instance;
		score.CoinsScore();
		EndRide();
		Assert.Equal(10 + score.TotleCoins, PlayerPrefs.GetInt("C1"));
		Assert.Equal(score._playerScore, PlayerPrefs.GetInt("HighScore2"));
		// The saved distance is the travelled distance truncated to an int.
		Assert.Equal((int)score.mfPlayerDistenceTravelled, PlayerPrefs.GetInt("DeviceTotalDistence"));
		Assert.Equal(1, PlayerPrefs.GetInt("TotleAttempts"));
		Assert.True(Requested("Send_Score " + score._playerScore));
		Assert.Equal(score._playerScore.ToString(), TextOf("HighScore"));
		Assert.Equal(PlayerPrefs.GetInt("C1").ToString(), TextOf("Coins"));
		Assert.True(Exists("GameOverSubScreen(Clone)"));

		// The ridden score is kept because Retry starts a new ride whose score is lower. The
		// finished ride is saved as entry 0 of the top ten, under the name "Player".
		int ridden = score._playerScore;
		Tap("Retry");
		Run(0.5f);
		Assert.Equal(ridden, PlayerPrefs.GetInt("User0score"));
		Assert.Equal("Player", PlayerPrefs.GetString("User0"));
		Assert.True(GamePlayHandler.instance._IsgameStart);
		Assert.True(Exists("GamePlaySubscreen(Clone)"));
		Assert.False(Exists("GameOverSubScreen(Clone)"));
		Assert.True(score._playerScore < ridden);
	}

	[Fact]
	public void EachRideOffersTheRewardPastTheSameDistance()
	{
		StartRide();
		Untouchable();
		// Both rides are set to the same distance, and exactly one reward call per ride is
		// expected, two in all.
		ScoreHandler._instance.mfDistenceTravelled = 2800f;
		Run(0.1f);
		EndRide();
		Tap("Retry");
		Run(0.5f);
		ScoreHandler._instance.mfDistenceTravelled = 2800f;
		Run(0.1f);
		Assert.Equal(2, RewardMobHandler.mInstance.Calls.FindAll(call => call == "CreateObjectInGame").Count);
	}

	[Fact]
	public void TheHighScoreIsKeptOnlyWhenBeaten()
	{
		// A saved best of 100000 is not beaten, so it stays and no new-high-score banner shows,
		// but CurrentScore is still saved.
		PlayerPrefs.SetInt("HighScore2", 100000);
		StartRide();
		EndRide();
		Assert.Equal(100000, PlayerPrefs.GetInt("HighScore2"));
		Assert.Equal(ScoreHandler._instance._playerScore, PlayerPrefs.GetInt("CurrentScore"));
		Assert.False(Exists("NewHighScore"));
	}

	[Fact]
	public void BeatingASavedHighScoreMidRideCelebratesIt()
	{
		// A saved best of only 50, with FirstTimeHighscoreEffect set, is beaten within 1.5 s of
		// riding, which brings up the pop-up.
		PlayerPrefs.SetInt("HighScore2", 50);
		PlayerPrefs.SetInt("FirstTimeHighscoreEffect", 1);
		StartRide();
		Untouchable();
		Run(1.5f);
		Assert.True(Exists("HighScorePopUp(Clone)"));
		EndRide();
		Assert.True(Exists("NewHighScore"));
	}

	[Fact]
	public void TheTopTenInsertsInOrderAndDropsTheEleventh()
	{
		LoadGame();
		ScoreHandler score = ScoreHandler._instance;
		// Eleven scores are entered for P0 to P10. The 5 from P10 falls off the end. Of the two
		// 40s, P2, entered first, holds User5 and P3 comes after it at User6. P5's 10 ends up last
		// at User9.
		int[] scores = { 50, 30, 40, 40, 90, 10, 20, 60, 70, 80, 5 };
		for (int i = 0; i < scores.Length; i++)
			score.UpdateScoreForPlayer("P" + i, scores[i]);
		int[] expected = { 90, 80, 70, 60, 50, 40, 40, 30, 20, 10 };
		for (int i = 0; i < 10; i++)
			Assert.Equal(expected[i], PlayerPrefs.GetInt("User" + i + "score"));
		Assert.Equal("P2", PlayerPrefs.GetString("User5"));
		Assert.Equal("P3", PlayerPrefs.GetString("User6"));
		Assert.Equal("P5", PlayerPrefs.GetString("User9"));
	}

	[Fact]
	public void GameOverSharesTheHighScoreAndLeadsToTheGarageOrMenu()
	{
		StartRide();
		EndRide();
		Tap("ShareButton");
		Assert.True(Requested("ShareScore " + PlayerPrefs.GetInt("HighScore2")));
		Tap("Garage");
		Run(0.5f);
		Assert.True(Exists("GarageScreen(Clone)"));
		Assert.True(Exists("GaragePage(Clone)"));
		// Going to the garage from game over leaves _ScreenName at "GameOver".
		Assert.Equal("GameOver", GamePlayHandler.instance._ScreenName);

		EngineHost.LoadScene(1);
		PlayerPrefs.SetInt("TutorialChecKey", 1);
		Run(0.1f);
		Tap("Play");
		Run(0.5f);
		EndRide();
		Tap("Menu");
		Run(Step);
		Assert.True(Exists("MainMenuCanvas"));
	}
}
