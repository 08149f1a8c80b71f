/*
 * Builds small screen prefabs by hand, each a GUIItemsManager subclass with one button item
 * carrying entry and exit animations, and puts them under a ScreenManager. The tests check how
 * these screens enter, settle, take input, swap and close. The 0.5 item durations set the spans
 * the tests step through. OutOfCoinsScene is shared by the input, swap and back key tests: its No
 * button and the back key both lead from the prompt to the ResurrectScreen.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules of ScreenManager, GUIItemsManager and GUIItem, through screens built the way a scene
/// holds them: prefabs with a manager and items, under a ScreenManager.
/// </summary>
public class ScreenTests : TestScene
{
	/// <summary>
	/// The item enters to x 0.5 and exits to x 1.5, both over the given duration.
	/// </summary>
	static GameObject Item(GameObject screen, string name, float duration)
	{
		GameObject item = new GameObject(name);
		item.AddComponent<GUITexture>();
		item.AddComponent<GUIItemButton>();
		item.transform.parent = screen.transform;
		MenuItemEntryAnim entry = item.AddComponent<MenuItemEntryAnim>();
		entry._duration = duration;
		entry._EndPos = new Vector3(0.5f, 0.5f, 0f);
		MenuItemExitAnim exit = item.AddComponent<MenuItemExitAnim>();
		exit._duration = duration;
		exit._EndPos = new Vector3(1.5f, 0.5f, 0f);
		return item;
	}

	static GameObject ScreenPrefab<T>(string name, string item) where T : GUIItemsManager, new()
	{
		GameObject screen = new GameObject(name);
		screen.AddComponent<T>();
		Item(screen, item, 0.5f);
		// The screen and its one item are made a prefab before being returned for a manager's
		// _screens list.
		EngineHost.MakePrefab(screen);
		return screen;
	}

	/// <summary>GUIHandler with the out-of-coins prompt shown first; its No leads to the revive offer.</summary>
	static ScreenManager OutOfCoinsScene()
	{
		ScreenManager manager = null;
		Build(() =>
		{
			GameObject prompt = ScreenPrefab<OutOfCoinGUIItemManager>("OutOffCoinScreen", "No");
			GameObject offer = ScreenPrefab<ShopScreenGUIItemsManager1>("ResurrectScreen", "BuyLifeButton");
			manager = new GameObject("GUIHandler").AddComponent<ScreenManager>();
			manager._screens = new GameObject[] { prompt, offer };
			manager._firstScreen = "OutOffCoinScreen";
		});
		return manager;
	}

	[Fact]
	public void AScreenSettlesOnlyAfterItsEntryAnimations()
	{
		Build(() =>
		{
			ScreenManager manager = new GameObject("GUIHandler").AddComponent<ScreenManager>();
			manager._screens = new GameObject[] { ScreenPrefab<PauseScreenGUIItemsManager>("PauseScreen", "Resume") };
			manager._firstScreen = "PauseScreen";
		});
		// At 0.3 the 0.5 entry is still running, and no full screen ad request has gone out. By
		// 0.6 the screen is Settled, the request has been sent and Resume stands at its entry end
		// position.
		Run(0.3f);
		PauseScreenGUIItemsManager pause = GameObject.Find("PauseScreen(Clone)").GetComponent<PauseScreenGUIItemsManager>();
		Assert.Equal(eGUI_ITEMS_MANAGER_STATE.Entering, pause.meState);
		Assert.False(Requested("Show_FullScreen_Ads 2"));

		Run(0.3f);
		Assert.Equal(eGUI_ITEMS_MANAGER_STATE.Settled, pause.meState);
		Assert.True(Requested("Show_FullScreen_Ads 2"));
		Assert.Equal(new Vector3(0.5f, 0.5f, 0f), GameObject.Find("Resume").transform.position);
	}

	[Fact]
	public void ATapReachesTheScreenOnlyWhenSettledWithItsButtonsOn()
	{
		ScreenManager manager = OutOfCoinsScene();
		// Three taps follow: one while the screen is still entering, one with input disabled, and
		// one after input is enabled again. Only the last opens the ResurrectScreen.
		Run(0.1f);
		Tap("No");
		Run(0.1f);
		Assert.False(Exists("ResurrectScreen(Clone)"));

		Run(0.5f);
		manager.DisableInput();
		Tap("No");
		Run(0.1f);
		Assert.False(Exists("ResurrectScreen(Clone)"));

		manager.EnableInput();
		Tap("No");
		Run(0.1f);
		Assert.True(Exists("ResurrectScreen(Clone)"));
	}

	[Fact]
	public void LoadScreenReplacesTheCurrentScreenOnceItsExitHasRun()
	{
		OutOfCoinsScene();
		// 0.2 after No, both screens exist while the prompt's 0.5 exit runs. 0.5 later the prompt
		// is gone, and the new screen is parented to GUIHandler.
		Run(0.6f);
		Tap("No");
		Run(0.2f);
		Assert.True(Exists("OutOffCoinScreen(Clone)"));
		Assert.True(Exists("ResurrectScreen(Clone)"));

		Run(0.5f);
		Assert.False(Exists("OutOffCoinScreen(Clone)"));
		Assert.Same(GameObject.Find("GUIHandler").transform, GameObject.Find("ResurrectScreen(Clone)").transform.parent);
	}

	[Fact]
	public void TheBackKeyReachesOnlyASettledScreen()
	{
		OutOfCoinsScene();
		// Back at 0.1 is ignored while the screen is entering. At 0.7 it leads to the
		// ResurrectScreen, as No does.
		Run(0.1f);
		Back();
		Run(0.1f);
		Assert.False(Exists("ResurrectScreen(Clone)"));

		Run(0.5f);
		Back();
		Run(0.1f);
		Assert.True(Exists("ResurrectScreen(Clone)"));
	}

	[Fact]
	public void CloseScreenManagerRunsTheExitThenRemovesTheManager()
	{
		Build(() =>
		{
			ScreenManager sub = new GameObject("SubManager").AddComponent<ScreenManager>();
			sub._screens = new GameObject[] { ScreenPrefab<PauseScreenGUIItemsManager>("PauseScreen", "Resume") };
			sub._firstScreen = "PauseScreen";
		});
		Run(0.6f);
		ScreenManager manager = GameObject.Find("SubManager").GetComponent<ScreenManager>();
		// closeScreenManager is called twice. The manager must survive the first 0.2 of the exit,
		// and only after the exit send Hide_Banner_Ads and be removed, with no errors logged.
		manager.closeScreenManager();
		manager.closeScreenManager();
		Run(0.2f);
		Assert.True(Exists("SubManager"));
		Assert.False(Requested("Hide_Banner_Ads "));

		Run(0.5f);
		Assert.True(Requested("Hide_Banner_Ads "));
		Assert.False(Exists("SubManager"));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void Job20_CChangeColorGUITexture_FadeReachesItsColourAfterItsFrames()
	{
		CChangeColorGUITexture fade = null;
		Build(() =>
		{
			GameObject shade = new GameObject("Shade");
			GUITexture texture = shade.AddComponent<GUITexture>();
			texture.color = new Color(1f, 1f, 1f, 1f);
			fade = shade.AddComponent<CChangeColorGUITexture>();
			// The fade runs alpha from 1 to 0 with 2 as its length. 50 frames of Step must reach
			// 0.5, and 55 more must reach 0 with the callback run exactly once.
			fade.actionWith(texture, new Color(1f, 1f, 1f, 0f), 2f);
		});
		int completions = 0;
		fade.internalAnimationCallBack = action => completions++;
		fade.runAction();
		for (int i = 0; i < 50; i++)
			EngineHost.Frame(Step);
		Assert.Equal(0.5f, fade._TargetTexture.color.a, 3);

		for (int i = 0; i < 55; i++)
			EngineHost.Frame(Step);
		Assert.Equal(0f, fade._TargetTexture.color.a, 3);
		Assert.Equal(1, completions);
	}
}
