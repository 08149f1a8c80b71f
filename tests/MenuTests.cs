/*
 * Drives the launch scene, the start menu canvas and the main menu screen through the TestScene
 * helpers, and checks the loaded level, screen clones, saved prefs and external requests each step
 * leaves. Each test reaches the menu either by registering the scenes and loading scene 0, or
 * through LoadGame. It then taps named objects and lets time run before asserting. Route tests
 * reload scene 1 on every pass so each route starts from a fresh menu. OpenMainMenuScreen is
 * shared by the tests that need the main menu screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 1 to 3: the launch, the start menu canvas and the main menu screen.</summary>
public class MenuTests : TestScene
{
	[Fact]
	public void Job01_LaunchSignsInForcesTheSpeakerAndLoadsTheGame()
	{
		// The scenes are registered before scene 0 loads. The two Run calls then bracket the
		// switch to level 1: level 0 is still loaded after 1.9, and level 1 is loaded after a
		// further 0.2.
		Scenes.Register();
		EngineHost.LoadScene(0);
		Run(1.9f);
		Assert.Equal(0, Application.loadedLevel);

		Run(0.2f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Exists("MainMenuCanvas"));
		Assert.Equal(1, iPhoneSpeaker.ForcedCount);
		Assert.Equal(50, Application.targetFrameRate);
		// Take(2) checks only that Initialize and then SignIn lead the request list, in that
		// order, and ignores any later requests. The trailing space in each string is part of the
		// expected value.
		Assert.Equal(new string[] { "Initialize ", "SignIn " }, ExternalInterfaceHandler.Instance.Requests.Take(2));
		Assert.True(ExternalInterfaceHandler.Instance.IsUserSignedIn);
	}

	[Fact]
	public void LaunchSkipsSignInWhenAlreadySignedIn()
	{
		// Marking the user as signed in before the launch is what must keep SignIn out of the
		// requests. Run(2.1f) covers the same switch point as the test above in one call.
		ExternalInterfaceHandler.Instance.IsUserSignedIn = true;
		Scenes.Register();
		EngineHost.LoadScene(0);
		Run(2.1f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(Requested("SignIn "));
	}

	[Fact]
	public void Job02_StartMenuOpensEachScreenAndAsksToQuit()
	{
		// Each pair is a start menu tap target and the screen clone its tap must create. Play maps
		// to the tilt tutorial here. Job03 reaches GamePlaySubscreen from Drive only after setting
		// TutorialChecKey to 1.
		string[][] routes = {
			new string[] { "CoinShop", "ShopPageScreen(Clone)" }, new string[] { "Settings", "SettingScreen(Clone)" },
			new string[] { "Garrage", "GaragePage(Clone)" }, new string[] { "HighScore", "LocalScoreScreen(Clone)" },
			new string[] { "Mission", "MissionSubScreen(Clone)" }, new string[] { "Play", "TutorialTiltScreen(Clone)" } };
		LoadGame();
		foreach (string[] route in routes)
		{
			// On every pass the GUIHandler must survive while the main menu canvas is hidden.
			EngineHost.LoadScene(1);
			Run(0.1f);
			Tap(route[0]);
			Run(0.5f);
			Assert.True(Exists(route[1]), route[0]);
			Assert.False(GameObject.Find("GUIHandler") == null);
			Assert.False(GamePlayHandler.instance._MainMenuCanvas.activeSelf);
		}
		// _IsgameStart is checked once, after the last route, Play, has run.
		Assert.True(GamePlayHandler.instance._IsgameStart);

		EngineHost.LoadScene(1);
		Run(0.1f);
		// Both the back key and the ReturnToMenu tap must set QuitRequested. The flag is reset in
		// between so the second assert stands on its own.
		Back();
		Assert.True(EngineHost.QuitRequested);
		EngineHost.QuitRequested = false;
		Tap("ReturnToMenu");
		Assert.True(EngineHost.QuitRequested);
	}

	[Fact]
	public void PlayWithTheTutorialOffOpensTheHeadStartCountdown()
	{
		StartRide();
		Assert.True(Exists("GamePlaySubscreen(Clone)"));
		Assert.False(Exists("GameplayTutorialManager(Clone)"));
	}

	[Fact]
	public void RemoveAdsStaysUntilTheStoreReportsThePurchase()
	{
		LoadGame();
		// Before StoreReply is set to true, the tap only sends the purchase request: IsAdsRemoved
		// stays 0 and the button remains.
		Tap("removeads");
		Assert.True(Requested("InAppNonConsumable 1"));
		Assert.Equal(0, PlayerPrefs.GetInt("IsAdsRemoved"));
		Assert.True(Exists("removeads"));

		ExternalInterfaceHandler.Instance.StoreReply = "true";
		Tap("removeads");
		Assert.Equal(1, PlayerPrefs.GetInt("IsAdsRemoved"));
		Assert.False(Exists("removeads"));
		// After a fresh load of scene 1 the button must stay hidden once the pref reads 1.
		EngineHost.LoadScene(1);
		Assert.False(Exists("removeads"));
	}

	[Fact]
	public void BuildTypesShowTheirOwnMenuButtons()
	{
		// BuildType is set before each load or reload, and the buttons are checked only after it.
		// Each build type is checked for what it hides and what it shows.
		ExternalInterfaceHandler.Instance.BuildType = eEXTERNAL_Build_Type.Custom;
		LoadGame();
		Assert.False(Exists("removeads"));
		Assert.False(Exists("CoinShop"));
		Assert.True(Exists("Achievement"));

		ExternalInterfaceHandler.Instance.BuildType = eEXTERNAL_Build_Type.CustomWithIAP;
		EngineHost.LoadScene(1);
		Assert.False(Exists("SignIn"));
		Assert.True(Exists("CoinShop"));

		ExternalInterfaceHandler.Instance.BuildType = eEXTERNAL_Build_Type.Premium;
		EngineHost.LoadScene(1);
		Assert.False(Exists("removeads"));
		Assert.True(Exists("SignIn"));
	}

	/// <summary>The main menu screen is reached from the coin shop's menu button.</summary>
	static void OpenMainMenuScreen()
	{
		Tap("CoinShop");
		Run(0.5f);
		Tap("MenuBackButton");
		Run(0.5f);
		Assert.True(Exists("MainMenuScreen(Clone)"));
	}

	[Fact]
	public void Job03_MainMenuScreenRoutesAndSwapsSignInAndOut()
	{
		LoadGame();
		OpenMainMenuScreen();
		// The sign in and sign out buttons swap on each tap, so only one of the pair exists at a
		// time. Signing in also sends the SignIn request.
		Assert.False(Exists("GoogleSignOutButton"));
		Tap("GoogleSignInButton");
		Assert.True(Requested("SignIn "));
		Assert.True(Exists("GoogleSignOutButton"));
		Assert.False(Exists("GoogleSignInButton"));
		Tap("GoogleSignOutButton");
		Assert.True(Exists("GoogleSignInButton"));
		Assert.False(Exists("GoogleSignOutButton"));

		// Garage opens both a GarageScreen and a GaragePage clone, whereas the start menu route
		// checks only the page.
		Tap("Garage");
		Run(0.5f);
		Assert.True(Exists("GarageScreen(Clone)"));
		Assert.True(Exists("GaragePage(Clone)"));

		string[][] routes = { new string[] { "HiScore", "HighScoreDisplayScreen(Clone)" }, new string[] { "Missions", "MissionScreen(Clone)" },
			new string[] { "SETTINGSPage", "SettingScreen(Clone)" }, new string[] { "Drive", "GamePlaySubscreen(Clone)" } };
		// With TutorialChecKey at 1, the Drive route must open GamePlaySubscreen. The start menu
		// test leaves the key unset and gets the tilt tutorial from Play.
		PlayerPrefs.SetInt("TutorialChecKey", 1);
		foreach (string[] route in routes)
		{
			EngineHost.LoadScene(1);
			Run(0.1f);
			OpenMainMenuScreen();
			Tap(route[0]);
			Run(0.5f);
			Assert.True(Exists(route[1]), route[0]);
		}
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void MainMenuScreenBackAsksToQuit()
	{
		LoadGame();
		OpenMainMenuScreen();
		Back();
		Assert.True(EngineHost.QuitRequested);
	}

	[Fact]
	public void CustomBuildsRespreadTheMainMenuScreensButtons()
	{
		ExternalInterfaceHandler.Instance.BuildType = eEXTERNAL_Build_Type.CustomWithQuit;
		LoadGame();
		// Here the screen is loaded directly through the ScreenManager instead of by the coin shop
		// route.
		GamePlayHandler.instance.ScreenManagervar.LoadScreen("MainMenuScreen");
		Run(0.5f);
		Assert.True(Exists("ReturnToMenu"));
		Assert.False(Exists("GoogleSignInButton"));
		// Under CustomWithQuit the Missions, Garage and Achievement buttons must sit at x 0.25,
		// 0.5 and 0.75, compared to three decimal places.
		Assert.Equal(0.5f, GameObject.Find("Garage").transform.position.x, 3);
		Assert.Equal(0.75f, GameObject.Find("Achievement").transform.position.x, 3);
		Assert.Equal(0.25f, GameObject.Find("Missions").transform.position.x, 3);
	}
}
