/*
 * Drives the game through its shop, garage, settings, high-score and sound screens by tapping
 * objects by name, then checks saved preferences, textures, texts and the sound sources. Every
 * test starts from the engine reset in TestScene and seeds preferences before LoadGame, because
 * the scene reads them as it starts. OpenGarage and OpenSettings are the shared ways in; the fixed
 * Run waits give menu transitions time to finish before the next Find. Coin balances live in the
 * "C1" preference, so each expected balance below is the seeded amount minus the prices paid.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Jobs 15 to 19: the garage, the coin shop, settings, high scores and sound.</summary>
public class ShopTests : TestScene
{
	static void OpenGarage(int coins)
	{
		// The balance must be written before LoadGame, since the scene reads it on start.
		PlayerPrefs.SetInt("C1", coins);
		LoadGame();
		Tap("Garrage");
		// At 0.02 s per frame, Run(0.5f) covers 25 frames, enough for the garage screen to come in
		// before any button is found.
		Run(0.5f);
	}

	[Fact]
	public void Job15_GaragePurchasesSpendCoinsAndUnlock()
	{
		OpenGarage(100000);
		Tap("UpGradeCoinPullerButton");
		// The first coin-puller level costs 1500: 100000 - 1500 = 98500.
		Assert.Equal(98500, PlayerPrefs.GetInt("C1"));
		Assert.Equal(1, PlayerPrefs.GetInt("CoinPullerUpgradeState"));
		Assert.Equal(10, PlayerController.instance.CoinPullerTimer);
		// The key with its leading space is the one the game writes, and it holds the same 10 as
		// the timer.
		Assert.Equal(10, PlayerPrefs.GetInt(" CoinPuller"));
		// Only the first of the level bars turns filled at level 1, while the second keeps its own
		// texture.
		Assert.Equal("filledTexture", TextureOf("CoinPullerBI_1"));
		Assert.Equal("CoinPullerBI_2", TextureOf("CoinPullerBI_2"));
		Assert.Equal("PurchaseStatus1", TextureOf("UpgradeCoinpullerTexture"));
		Assert.Equal("98500", TextOf("Coins"));

		Tap("500CoinBoostTank");
		// A boost tank adds to the stored total, which reaches 4 after one purchase here.
		Assert.Equal(4, PlayerPrefs.GetInt("TotalBoost"));
		Tap("500CoinsNoCops");
		Tap("500CoinsNoTrucks");
		Assert.Equal(1, PlayerPrefs.GetInt("CopUnlock"));
		Assert.Equal(1, PlayerPrefs.GetInt("NoTruckUnlock"));
		Assert.Equal("NoCopActivatedTexture", TextureOf("500CoinsNoTrucks"));
		// The three 500-coin items cost 1500 in all: 98500 - 1500 = 97000.
		Assert.Equal(97000, PlayerPrefs.GetInt("C1"));
		Tap("500CoinsNoCops");
		// A second tap on an unlocked item charges nothing and keeps the activated texture.
		Assert.Equal(97000, PlayerPrefs.GetInt("C1"));
		Assert.Equal("NoCopActivatedTexture", TextureOf("500CoinsNoCops"));

		Tap("HitGirl25000");
		// The character takes 97000 down to 17000, a cost of 80000.
		Assert.Equal(17000, PlayerPrefs.GetInt("C1"));
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentCharacter"));
		Assert.True(Exists("GirlRacer"));
		Assert.False(Exists("BoyRacer"));
		Assert.Equal("ActivatedPlayerTexture", TextureOf("HitGirlChangingTexture"));
		Tap("RacerActiveButton");
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentCharacter"));
		Assert.True(Exists("BoyRacer"));
		// Tapping the owned character again only reselects it, so the balance stays at 17000.
		Tap("HitGirl25000");
		Assert.Equal(17000, PlayerPrefs.GetInt("C1"));
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentCharacter"));
	}

	[Fact]
	public void UpgradesClimbThePriceLadderAndStopAtLevelFour()
	{
		OpenGarage(60000);
		for (int i = 0; i < 5; i++)
			Tap("UpGradeDoubbleScoreButton");
		// Four paid levels cost 1500 + 5000 + 15000 + 30000 = 51500, leaving 8500; the fifth tap
		// finds level 4 reached and spends nothing.
		Assert.Equal(60000 - 1500 - 5000 - 15000 - 30000, PlayerPrefs.GetInt("C1"));
		Assert.Equal(4, PlayerPrefs.GetInt("DoubbleUpgradeState"));
		Assert.Equal(25, PlayerController.instance.DoubbleScoreTimer);
		Assert.Equal("filledTexture", TextureOf("DoubbleScoreBI_4"));
		Assert.Equal("PurchaseStatus4", TextureOf("UpgradeDoubbleScoreTexture"));
	}

	[Fact]
	public void AShortfallOpensTheOutOfCoinsPromptAndNoReturnsToTheGarage()
	{
		OpenGarage(80000);
		Tap("HitGirl25000");
		// With 80000 seeded, the purchase is refused: the balance and the unlock flag stay as they
		// were.
		Assert.Equal(80000, PlayerPrefs.GetInt("C1"));
		Assert.Equal(0, PlayerPrefs.GetInt("UnlockGirl"));
		Run(0.5f);
		Assert.True(Exists("ShopPageOutOffCoinScreen(Clone)"));
		Assert.False(Exists("GarageSubScreenManager(Clone)"));

		// Declining the prompt brings back both garage screens, and the garage still works, since
		// it can select the default racer.
		Tap("No");
		Run(0.5f);
		Assert.True(Exists("GarageScreen(Clone)"));
		Assert.True(Exists("GaragePage(Clone)"));
		Tap("RacerActiveButton");
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentCharacter"));

		// With the balance zeroed, a 500-coin item opens the same prompt, and accepting it leads
		// to the coin shop instead.
		PlayerPrefs.SetInt("C1", 0);
		Tap("500CoinBoostTank");
		Run(0.5f);
		Tap("Yes");
		Run(0.5f);
		Assert.True(Exists("ShopPageScreen(Clone)"));
	}

	[Fact]
	public void TheGaragePageScrollsToItsSecondPageEvenForADragBegunAsItCameInAndSettlesOnTheNearest()
	{
		LoadGame();
		Tap("Garrage");
		// The touch begins at x 600 while the garage is still coming in; the test needs that drag
		// to count as well.
		EngineHost.SetTouch(true, new Vector2(600f, 240f));
		Run(0.1f);
		Transform page = GameObject.Find("GaragePage(Clone)").transform;
		EngineHost.SetTouch(true, new Vector2(120f, 240f));
		Run(0.4f);
		// After the drag to x 120 the page sits part way, at -0.6.
		Assert.Equal(-0.6f, page.localPosition.x, 3);
		EngineHost.SetTouch(false, new Vector2(120f, 240f));
		Run(0.1f);
		// On release the page settles on the nearest stop, -1, which brings the character button
		// to mid-screen at 0.5.
		Assert.Equal(-1f, page.localPosition.x, 3);
		Assert.Equal(0.5f, GameObject.Find("HitGirl25000").transform.position.x, 3);

		EngineHost.SetTouch(true, new Vector2(200f, 240f));
		Run(0.1f);
		EngineHost.SetTouch(true, new Vector2(300f, 240f));
		Run(0.1f);
		// A short rightward drag of 100 pixels is not enough to change pages, so the release
		// settles back on -1.
		EngineHost.SetTouch(false, new Vector2(300f, 240f));
		Run(0.1f);
		Assert.Equal(-1f, page.localPosition.x, 3);
	}

	[Fact]
	public void Job16_CoinShopPacksStayUnpaidAVideoPaysAHundredAndPlayRides()
	{
		PlayerPrefs.SetInt("TutorialChecKey", 1);
		LoadGame();
		Tap("CoinShop");
		Run(0.5f);
		for (int pack = 1; pack <= 4; pack++)
		{
			Tap("Purchase" + pack + "Button");
			// Without a store reply a pack purchase only records its request, so the balance stays
			// at 0.
			Assert.True(Requested("InAppConsumable " + pack));
		}
		Assert.Equal(0, PlayerPrefs.GetInt("C1"));
		Tap("WatchVideoButton");
		// A watched video pays 100 coins, and the on-screen count follows at once.
		Assert.Equal(100, PlayerPrefs.GetInt("C1"));
		Assert.Equal("100", TextOf("Coins"));

		Tap("Play");
		Run(0.5f);
		Assert.True(GamePlayHandler.instance._IsgameStart);
		Assert.True(Exists("GamePlaySubscreen(Clone)"));
		Assert.False(Exists("BG"));
	}

	[Fact]
	public void APaidPackAddsItsCoinsAndBackReturnsToTheStartMenu()
	{
		LoadGame();
		Tap("CoinShop");
		Run(0.5f);
		// A "true" reply makes the next purchase pay; pack 2 adds 18000 to the empty balance.
		ExternalInterfaceHandler.Instance.StoreReply = "true";
		Tap("Purchase2Button");
		Assert.Equal(18000, PlayerPrefs.GetInt("C1"));
		Assert.Equal("18000", TextOf("Coins"));
		Tap("Back");
		Run(Step);
		Assert.True(Exists("MainMenuCanvas"));
	}

	static void OpenSettings()
	{
		// One short run lets the menu finish its first frames before Settings is looked up.
		Run(0.1f);
		Tap("Settings");
		Run(0.5f);
	}

	[Fact]
	public void Job17_SettingsTurnSoundAndTutorialOffAndKeepThem()
	{
		LoadGame();
		OpenSettings();
		Assert.True(Exists("TutorialTick"));
		Tap("soundoff");
		Tap("TutorialButton");
		Assert.Equal(0f, AudioListener.volume);
		// Turning the tutorial off stores 1, the same value the other tests seed in
		// "TutorialChecKey" to skip it.
		Assert.Equal(1, TutorialManager.instance.CheckTutorial);
		Assert.False(Exists("TutorialTick"));

		Tap("Menu");
		OpenSettings();
		Assert.Equal(0f, AudioListener.volume);
		// After leaving and reopening settings, the sound-off choice is still in force.
		Assert.False(SoundManager.instance.setSoundStatus);
		Assert.False(Exists("TutorialTick"));
		Tap("soundon");
		Tap("TutorialButton");
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal(0, PlayerPrefs.GetInt("TutorialChecKey"));

		Tap("Play");
		Run(0.5f);
		// With the tutorial back on, Play leads to the tilt tutorial rather than straight into the
		// ride.
		Assert.True(Exists("TutorialTiltScreen(Clone)"));
	}

	[Fact]
	public void TheMicOptOutAndPrivacyLinkShowOnlyInTheAlphonsoBuild()
	{
		LoadGame();
		OpenSettings();
		Assert.False(Exists("OptOn"));
		Assert.False(Exists("HiperLink"));
		// In the default build the opt-out and link are absent, and the tutorial button sits at
		// height 0.67.
		Assert.Equal(0.67f, GameObject.Find("TutorialButton").transform.position.y, 3);

		ExternalInterfaceHandler.Instance.BuildType = eEXTERNAL_Build_Type.FreeWithAlphonso;
		// The build type is read when the scene loads, so the scene is loaded again after setting
		// it.
		EngineHost.LoadScene(1);
		OpenSettings();
		Assert.True(Exists("OptOn"));
		Assert.False(Exists("OptOff"));
		Tap("OptOn");
		Assert.True(ExternalInterfaceHandler.Instance.IsMicOn);
		Assert.True(Exists("OptOff"));
		Assert.False(Exists("OptOn"));
		Tap("OptOff");
		Assert.True(Exists("OptOn"));

		// Opening the link shows up only as console output, so Console.Out is captured and
		// restored in finally, even if the tap fails.
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try { Tap("HiperLink"); }
		finally { Console.SetOut(console); }
		Assert.Contains("open url: ", output.ToString());
	}

	[Fact]
	public void SignInRepliesSwapTheSettingsButtonsOnlyWhenTrue()
	{
		LoadGame();
		OpenSettings();
		SettingScreenGUIItemManager settings = SettingScreenGUIItemManager.instance;
		Assert.False(Exists("SignIn"));
		// A "false" reply leaves the buttons as they were; only "true" swaps in SignOut.
		settings.GooglePlus(eEXTERNAL_REQ_TYPE.SignIn, string.Empty, "false");
		Assert.False(Exists("SignOut"));
		settings.GooglePlus(eEXTERNAL_REQ_TYPE.SignIn, string.Empty, "true");
		Assert.True(Exists("SignOut"));
		Tap("SignOut");
		Assert.True(Exists("SignIn"));
		Assert.False(Exists("SignOut"));
		Assert.False(ExternalInterfaceHandler.Instance.IsUserSignedIn);
	}

	[Fact]
	public void Job18_HighScoresShowTheLocalTopTenAndItsTabs()
	{
		// Two scores are seeded, so the third row stays blank, shown as a single space.
		PlayerPrefs.SetString("User0", "Ann");
		PlayerPrefs.SetInt("User0score", 900);
		PlayerPrefs.SetString("User1", "Bob");
		PlayerPrefs.SetInt("User1score", 500);
		LoadGame();
		Tap("HighScore");
		Run(0.5f);
		Assert.Equal("Ann", TextOf("Name0"));
		Assert.Equal("900", TextOf("Score0"));
		Assert.Equal("2", TextOf("Rank1"));
		Assert.Equal(" ", TextOf("Score2"));
		Assert.Equal(" ", TextOf("Rank2"));
		Assert.Equal("selectedTexture0", TextureOf("Local"));

		Tap("FRIENDS");
		Run(0.5f);
		Assert.Equal("selectedTexture1", TextureOf("FRIENDS"));
		Assert.Equal("normalTexture0", TextureOf("Local"));
		Assert.False(Exists("LocalScoreScreen(Clone)"));
		Tap("Local");
		Run(0.5f);
		Assert.True(Exists("LocalScoreScreen(Clone)"));
		Tap("Challenges");
		Run(0.5f);
		Assert.False(Exists("LocalScoreScreen(Clone)"));
		Tap("OVERALL");
		// The request string is matched exactly, trailing spaces included.
		Assert.True(Requested("Show_Score  "));

		Tap("Play");
		Run(0.5f);
		Assert.True(GamePlayHandler.instance._IsgameStart);
	}

	[Fact]
	public void TheCustomBuildShowsOnlyTheLocalTabCentred()
	{
		ExternalInterfaceHandler.Instance.BuildType = eEXTERNAL_Build_Type.Custom;
		LoadGame();
		// The high-score screen is loaded directly, since the test relies on the Custom build type
		// and not on the menu button.
		GamePlayHandler.instance.ScreenManagervar.LoadScreen("HighScoreDisplayScreen");
		Run(0.5f);
		Assert.False(Exists("OVERALL"));
		Assert.Equal(0.5f, GameObject.Find("Local").transform.position.x, 3);
		Tap("Menu");
		Run(Step);
		Assert.True(Exists("MainMenuCanvas"));
	}

	[Fact]
	public void Job19_MusicAndEffectsFollowTheSoundSetting()
	{
		PlayerPrefs.SetInt("TutorialChecKey", 1);
		LoadGame();
		SoundManager sound = SoundManager.instance;
		Assert.True(sound.BGMusicAudioSource.isPlaying);
		Assert.Same(sound.BGMusicSound, sound.BGMusicAudioSource.clip);
		Tap("Play");
		Run(0.5f);
		Assert.False(sound.BGMusicAudioSource.isPlaying);
		Assert.Same(sound.BikeRunClip, sound.CurrentAudio.clip);
		// During the ride the engine sound plays at volume 0.7, while the background music source
		// stops.
		Assert.Equal(0.7f, sound.CurrentAudio.volume);
		Assert.True(sound.BGAudioSorce.isPlaying);

		// Boost is filled to 50 so that holding the touch switches to the boost clip.
		BoostController._instance._fcurrentBoost = 50f;
		EngineHost.SetTouch(true);
		Run(0.1f);
		Assert.Same(sound.BoostBikeClip, sound.CurrentAudio.clip);
		// Crash pushes the rider past the right-hand limit, and the collision clip plays on the
		// collectable source.
		Crash();
		Assert.Same(sound.GameoverCollisionClip, sound.CollectableAudioSource.clip);
		Assert.True(sound.CollectableAudioSource.isPlaying);
	}

	[Fact]
	public void WithSoundOffNothingStartsPlaying()
	{
		// A stored "soundoff" mutes the listener at load, so no music, ride clip or crash sound
		// starts.
		PlayerPrefs.SetString("sound", "soundoff");
		PlayerPrefs.SetInt("TutorialChecKey", 1);
		LoadGame();
		SoundManager sound = SoundManager.instance;
		Assert.Equal(0f, AudioListener.volume);
		Assert.False(sound.BGMusicAudioSource.isPlaying);
		Tap("Play");
		Run(0.5f);
		Assert.Null(sound.CurrentAudio.clip);
		Crash();
		Assert.False(sound.CollectableAudioSource.isPlaying);
	}
}
