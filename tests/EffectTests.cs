/*
 * Checks the effect scripts one by one, the TinyXmlReader and the on-screen debug buttons. Most
 * tests build a small object tree inside Build or start a real ride, then step frames through
 * EngineHost and compare positions, colours, scales, font sizes and timings against worked values.
 * AssertNear compares vectors and colours to three decimal places. RunGameTime steps until the
 * game clock moves on. CrashRider steers the ride into a crash and returns the fallen rider that
 * the death effects act on. Several tests end by checking that EngineHost.Errors is empty, so a
 * script that throws during those frames fails the test.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Jobs 20 to 22: the effect scripts, the XML reader and the on-screen debug buttons.</summary>
public class EffectTests : TestScene
{
	/// <summary>Runs frames until the game clock has moved on by the given seconds.</summary>
	static void RunGameTime(float seconds)
	{
		// Stops at the first frame on which Time.time reaches the end point, so it can run up to
		// one Step past the requested time.
		float end = Time.time + seconds;
		while (Time.time < end)
			EngineHost.Frame(Step);
	}

	static void AssertNear(Vector3 expected, Vector3 actual)
	{
		// Each axis is compared after rounding both values to three decimal places.
		Assert.Equal(expected.x, actual.x, 3);
		Assert.Equal(expected.y, actual.y, 3);
		Assert.Equal(expected.z, actual.z, 3);
	}

	static void AssertNear(Vector4 expected, Color actual)
	{
		// The vector's x, y, z and w stand for red, green, blue and alpha.
		Assert.Equal(expected.x, actual.r, 3);
		Assert.Equal(expected.y, actual.g, 3);
		Assert.Equal(expected.z, actual.b, 3);
		Assert.Equal(expected.w, actual.a, 3);
	}

	/// <summary>Steers the ride into the right-hand limit until the died rider is spawned.</summary>
	static GameObject CrashRider()
	{
		// A full tilt to the right (x = 1) steers into the limit, and the crash is waited for for
		// up to three seconds.
		EngineHost.SetAcceleration(new Vector3(1f, 0f, 0f));
		RunUntil(() => Exists("DiedPlayer(Clone)"), 3f);
		return GameObject.Find("DiedPlayer(Clone)");
	}

	// ---------------------------------------------------------------- job 20: effects

	[Fact]
	public void Job20_CChangeColor_FadesTheSpriteToItsColourOverItsFrames()
	{
		CChangeColor fade = null;
		Sprite sprite = null;
		Build(() =>
		{
			sprite = new GameObject("Glow").AddComponent<Sprite>();
			fade = sprite.gameObject.AddComponent<CChangeColor>();
			fade.actionWith(sprite, new Color(0f, 0f, 1f, 1f), 1f);
		});
		int completions = 0;
		// The completion counter is attached after Build and before runAction, so it sees every
		// completion of the run.
		fade.internalAnimationCallBack = action => completions++;
		fade.runAction();
		Run(0.5f);
		// Halfway through the one-second fade, (0.5, 0.5, 1, 1) lies midway between white and the
		// blue target. At 1.1 s the colour has reached the target and the callback has fired
		// exactly once.
		AssertNear(new Vector4(0.5f, 0.5f, 1f, 1f), sprite.color);

		Run(0.6f);
		AssertNear(new Vector4(0f, 0f, 1f, 1f), sprite.color);
		Assert.Equal(1, completions);
	}

	[Fact]
	public void Job20_CCallFunc_CallsTheUserCallBackThenTheInternalOne()
	{
		CCallFunc call = new GameObject("Call").AddComponent<CCallFunc>();
		List<string> calls = new List<string>();
		call.actionWithCallBack(() => calls.Add("user"));
		call.internalAnimationCallBack = action => calls.Add("internal");
		call.runAction();
		// The user callback must run before the internal one.
		Assert.Equal(new string[] { "user", "internal" }, calls);
	}

	[Fact]
	public void Job20_MOVETEXT_SlidesToTheStayPointHoldsThenLeavesAndResets()
	{
		MOVETEXT move = null;
		Build(() =>
		{
			GameObject text = new GameObject("Banner");
			text.transform.position = new Vector3(1.5f, 0.5f, 0f);
			move = text.AddComponent<MOVETEXT>();
			move._GuiTextObject = text.transform;
			move._intialPosX = 1.5f;
			move._StayPostionX = 0.5f;
			move._FinalPostionX = -0.5f;
			move._movingSpeed = 1f;
			move._delaytimeLimit = 0.5f;
			move.movestart = true;
		});
		Transform banner = move.transform;
		// Traced at speed 1: the banner slides from 1.5 to 0.5 in 1 s and holds there for 0.5 s.
		// It is leaving by 1.8 s, so somewhere between 0.45 and -0.5. It reaches -0.5 near 2.5 s
		// and is back at 1.5 with _MoveStart off by 3 s.
		Run(1.2f);
		Assert.Equal(0.5f, banner.position.x, 3);

		Run(0.6f);
		Assert.InRange(banner.position.x, -0.5f, 0.45f);

		Run(1.2f);
		Assert.Equal(1.5f, banner.position.x, 3);
		Assert.False(move._MoveStart);
	}

	[Fact]
	public void Job20_Zooming_PulsesBetweenItsTwoScales()
	{
		// A saved best of 1 is beaten by any ride, so the new-high-score banner appears after the
		// crash.
		PlayerPrefs.SetInt("HighScore2", 1);
		PlayerPrefs.SetInt("FirstTimeHighscoreEffect", 1);
		StartRide();
		CrashRider();
		RunUntil(() => Exists("NewHighScore"), 10f);
		Transform banner = GameObject.Find("NewHighScore").transform;
		float smallest = 1f, largest = 1f;
		for (int i = 0; i < 200; i++)
		{
			EngineHost.Frame(Step);
			smallest = Math.Min(smallest, banner.localScale.x);
			largest = Math.Max(largest, banner.localScale.x);
		}
		// Across 200 frames the x scale peaks at 1 + 1/17 ≈ 1.059 and bottoms at 1 − 1/8.5 ≈
		// 0.882. Z stays at 1.
		Assert.Equal(1f + 1f / 17f, largest, 3);
		Assert.Equal(1f - 1f / 8.5f, smallest, 3);
		Assert.Equal(1f, banner.localScale.z);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void Job20_GUIShiftHandler_SlidesItemsToThePositionSaveShiftPositionRecorded()
	{
		GameObject item = null;
		GUIShiftHandler shift = null;
		SaveShiftPosition save = null;
		Build(() =>
		{
			item = new GameObject("Play");
			item.transform.position = new Vector3(3f, 1f, 0f);
			GUIItemInfo info = new GUIItemInfo();
			info._uiItem = item;
			info._endPosition = new Vector3(0f, 1f, 0f);
			info._menuItemAnim = item.AddComponent<MenuItemEntryAnim>();
			shift = new GameObject("Shift").AddComponent<GUIShiftHandler>();
			shift._guiItemInfo = new GUIItemInfo[] { info };
			shift._tempInApp = true;
			shift._movementSpeed = 2f;
			save = shift.gameObject.AddComponent<SaveShiftPosition>();
			save._shiftHandler = shift;
		});
		// _endPosition is copied into the entry animation's _EndPos during Build.
		AssertNear(new Vector3(0f, 1f, 0f), item.GetComponent<MenuItemEntryAnim>()._EndPos);

		// The save frame records the item at (3, 1, 0). The item is then moved to (0, 1, 0), and
		// the shift slides it back toward the recorded point at speed 2, so it is at x 2 after 1 s
		// and stops at x 3.
		save._save = true;
		EngineHost.Frame(Step);
		item.transform.position = new Vector3(0f, 1f, 0f);
		shift.StartUIShift();
		Run(1f);
		AssertNear(new Vector3(2f, 1f, 0f), item.transform.position);

		Run(1f);
		AssertNear(new Vector3(3f, 1f, 0f), item.transform.position);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void Job20_ResizeText_ScalesTheFontWithTheScreenWidth()
	{
		GUIText text = new GameObject("Label").AddComponent<GUIText>();
		text.fontSize = 10;
		text.gameObject.AddComponent<ResizeText>();
		EngineHost.Frame(Step);
		// At the 800×480 screen set in Screen, a font size of 10 becomes 25.
		Assert.Equal(25, text.fontSize);
	}

	[Fact]
	public void Job20_changefontSize_SetsTheDesignSizeForTheScreenHeight()
	{
		GUIText text = new GameObject("Label").AddComponent<GUIText>();
		text.fontSize = 10;
		text.gameObject.AddComponent<changefontSize>()._currentfontSize = 24;
		EngineHost.Frame(Step);
		// At a screen height of 480 the font takes _currentfontSize exactly, replacing the 10 set
		// before.
		Assert.Equal(24, text.fontSize);
	}

	[Fact]
	public void Job20_ResulutionHelper_ScalesARectFromTheLandscapeDesignSize()
	{
		LoadGame();
		// At 800×480, x and width are scaled by 5/3 (30 → 50, 48 → 80), and y and height by 1.5
		// (20 → 30, 32 → 48).
		Rect rect = ResulutionHelper.instance.SetResulution(new Rect(30f, 20f, 48f, 32f));
		Assert.Equal(50f, rect.x, 3);
		Assert.Equal(30f, rect.y, 3);
		Assert.Equal(80f, rect.width, 3);
		Assert.Equal(48f, rect.height, 3);
	}

	[Fact]
	public void Job20_lighton_RampsTheIntensityWhileOnAndWraps()
	{
		GameObject lamp = new GameObject("Lamp");
		Material material = lamp.AddComponent<Renderer>().material;
		lighton light = lamp.AddComponent<lighton>();
		Run(0.2f);
		// The intensity stays at 0 while j is false.
		Assert.Equal(0f, material.GetFloat("_Intensity"));

		light.j = true;
		Run(0.2f);
		Assert.Equal(1f, material.GetFloat("_Intensity"), 3);

		// After 0.8 s on, the value has wrapped but still lies between 0 and 1.
		Run(0.6f);
		Assert.InRange(material.GetFloat("_Intensity"), 0f, 1f);
	}

	[Fact]
	public void Job20_RotateMagnet_SpinsThePowerUpAboutTheWorldUp()
	{
		StartRide();
		Untouchable();
		RunUntil(() => PowerUp() != null, 20f);
		Transform powerUp = PowerUp().transform;
		EngineHost.Frame(Step);
		Quaternion before = powerUp.rotation;
		Run(0.2f);
		// The rotation between the two samples, taken 0.2 s apart, is 20° about the world y axis.
		Assert.Equal(20f, (powerUp.rotation * Quaternion.Inverse(before)).eulerAngles.y, 2);
	}

	[Fact]
	public void Job20_RotatePlane_TurnsTwoDegreesAFrameAboutTheWorldForward()
	{
		GameObject plane = new GameObject("Plane");
		plane.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		plane.AddComponent<RotatePlane>();
		Run(0.2f);
		// Euler y 90 starts the plane facing +x. At two degrees a frame, 0.2 s turns the forward
		// direction 20° toward +y about the world z axis.
		AssertNear(new Vector3((float)Math.Cos(20.0 * Math.PI / 180.0), (float)Math.Sin(20.0 * Math.PI / 180.0), 0f), plane.transform.forward);
	}

	[Fact]
	public void Job20_tyreRotation_SpinsTheWheelsBackwardsDuringARide()
	{
		StartRide();
		Transform wheel = GameObject.Find("Back wheel").transform;
		Quaternion before = wheel.localRotation;
		Run(0.1f);
		// 360 − 72 is a turn of −72° about the wheel's local x axis in 0.1 s, which is the
		// backward spin.
		Assert.Equal(360f - 72f, (Quaternion.Inverse(before) * wheel.localRotation).eulerAngles.x, 2);
	}

	[Fact]
	public void Job20_Effect1_HoldsItsParticlesForTheSpawnFrameThenPlaysThem()
	{
		GameObject effect = new GameObject("Sparks");
		GameObject child = new GameObject("Spark");
		child.transform.parent = effect.transform;
		ParticleSystem particles = child.AddComponent<ParticleSystem>();
		effect.AddComponent<Effect1>();
		// Right after AddComponent the child's particles are neither emitting nor playing, and one
		// frame later they are.
		Assert.False(particles.enableEmission);
		Assert.False(particles.isPlaying);

		EngineHost.Frame(Step);
		Assert.True(particles.enableEmission);
		Assert.True(particles.isPlaying);
	}

	[Fact]
	public void Job20_StoneExplosion_PushesOnlyStarEffectStonesShowsItsCameraAndGoes()
	{
		Rigidbody star = null, plain = null;
		Build(() =>
		{
			GameObject camera = new GameObject("ExplosionCamera");
			EngineHost.MakePrefab(camera);
			star = Stone("Star", "StarEffect");
			plain = Stone("Plain", "Untagged");
			StoneExplosion explosion = new GameObject("Explosion").AddComponent<StoneExplosion>();
			explosion.transform.position = new Vector3(5f, 0f, 0f);
			explosion.colliders = new Collider[] { star.GetComponent<Collider>(), plain.GetComponent<Collider>() };
			explosion.power = 100f;
			explosion.camera = camera;
			explosion.destroyTime = 1f;
		});
		EngineHost.Frame(Step);
		Assert.True(Exists("ExplosionCamera(Clone)"));
		// Only the stone tagged StarEffect is pushed, outward and upward. The untagged stone keeps
		// zero velocity.
		Assert.True(star.velocity.x > 0f && star.velocity.y > 0f);
		Assert.Equal(Vector3.zero, plain.velocity);

		Run(0.9f);
		// With destroyTime 1, the explosion object is still there after 0.9 s and gone by 1.1 s.
		Assert.True(Exists("Explosion"));
		Run(0.2f);
		Assert.False(Exists("Explosion"));
		Assert.Empty(EngineHost.Errors);
	}

	/// <summary>A stone just beside the explosion, within its reach.</summary>
	static Rigidbody Stone(string name, string tag)
	{
		GameObject stone = new GameObject(name);
		stone.tag = tag;
		// Placed 0.01 units from the explosion at x 5.
		stone.transform.position = new Vector3(5.01f, 0f, 0f);
		stone.AddComponent<BoxCollider>();
		Rigidbody body = stone.AddComponent<Rigidbody>();
		body.useGravity = false;
		return body;
	}

	[Fact]
	public void Job20_BloodDestroy_RemovesTheBloodTwoSecondsAfterItLands()
	{
		StartRide();
		CrashRider();
		RunUntil(() => Exists("Blood(Clone)"), 10f);
		GameObject blood = GameObject.Find("Blood(Clone)");
		// The blood is still there 1.9 s of game time after it appears and gone by 2.1 s.
		RunGameTime(1.9f);
		Assert.True(blood != null);

		RunGameTime(0.2f);
		Assert.True(blood == null);
	}

	[Fact]
	public void Job20_DestroyObjectScript_RemovesThePopUpAfterItsDelay()
	{
		StartRide();
		Untouchable();
		RunUntil(() => Exists("ScorePopUp(Clone)"), 10f);
		GameObject popUp = GameObject.Find("ScorePopUp(Clone)");
		// The pop-up is still there after 0.9 s and gone by 1.1 s.
		Run(0.9f);
		Assert.True(popUp != null);

		Run(0.2f);
		Assert.True(popUp == null);
	}

	[Fact]
	public void Job20_ObJectDestroyManager_RemovesThePatternAtTheCrash()
	{
		StartRide();
		GameObject pattern = ObstacleCreation.instance.loadedpattern;
		Assert.True(pattern != null);
		CrashRider();
		Run(0.1f);
		// The pattern loaded at the start of the ride is destroyed within 0.1 s of the crash.
		Assert.True(pattern == null);
	}

	[Fact]
	public void Job20_ObstacleStatus_RemovesThePowerUpOnceTheCameraPassesIt()
	{
		StartRide();
		Untouchable();
		RunUntil(() => PowerUp() != null, 20f);
		GameObject powerUp = PowerUp();
		GameObject pattern = powerUp.transform.parent.gameObject;
		Transform camera = GameObject.Find("Main Camera").transform;
		float z = powerUp.transform.position.z;
		RunUntil(() => powerUp == null, 5f);
		// The power-up disappears once the camera is between 0 and 2 units past its z, while its
		// parent pattern remains.
		Assert.InRange(camera.position.z - z, 0f, 2f);
		Assert.True(pattern != null);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void Job20_DiedPlayerScript_LaysTheBodyOnItsSideOnce()
	{
		GameObject body = new GameObject("Body");
		body.AddComponent<DiedPlayerScript>();
		Run(0.04f);
		// In 0.04 s the body's up axis turns to −x, so it lies on its side.
		AssertNear(new Vector3(-1f, 0f, 0f), body.transform.up);
	}

	[Fact]
	public void Job20_DiedPlayerForce_LaunchesTheRiderAndLeavesBloodWhereItLands()
	{
		StartRide();
		GameObject body = CrashRider();
		Vector3 start = body.transform.position;
		EngineHost.Frame(Step);
		Vector3 moved = body.transform.position - start;
		// In the first frame after the crash, the body moves 20 × deltaTime forward and more than
		// 0.9 times that upward, and pitches forward.
		Assert.Equal(20f * Time.deltaTime, moved.z, 3);
		Assert.True(moved.y > 0.9f * moved.z);
		Assert.True(body.transform.eulerAngles.x > 0f);

		RunUntil(() => Exists("Blood(Clone)"), 10f);
		Vector3 landed = body.transform.position;
		Run(0.2f);
		// After landing the body stops moving. Exactly one blood object appears, placed 0.7 below
		// and 1.2 ahead of the body in its own axes.
		Assert.Equal(landed, body.transform.position);
		Assert.Single(EngineHost.Objects, go => go.name == "Blood(Clone)");
		AssertNear(landed - body.transform.up * 0.7f + body.transform.forward * 1.2f, GameObject.Find("Blood(Clone)").transform.position);
	}

	[Fact]
	public void Job20_DailyBonusEffectHandler_ShowsItsCameraThenRemovesBoth()
	{
		PlayerPrefs.SetString("StoredDateTime", string.Empty);
		LoadGame();
		Run(0.5f);
		Tap("CollectButton");
		EngineHost.Frame(Step);
		Assert.True(Exists("DailyBonusCollectEffect(Clone)"));
		Assert.True(Exists("Camera 1(Clone)"));

		// The collect effect is still present 1.8 s after the tap, and by 2.1 s both it and its
		// camera are gone.
		Run(1.8f);
		Assert.True(Exists("DailyBonusCollectEffect(Clone)"));
		Run(0.3f);
		Assert.False(Exists("DailyBonusCollectEffect(Clone)"));
		Assert.False(Exists("Camera 1(Clone)"));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void Job20_JustLootLevelHandler_KeepsTheFirstAcrossSceneLoads()
	{
		LoadGame();
		GameObject first = GameObject.Find("JustLootLevelHandler");
		EngineHost.LoadScene(1);
		EngineHost.Frame(Step);
		// After scene 1 is reloaded there is still exactly one handler, and it is the same object
		// as before the reload.
		Assert.Single(EngineHost.Objects, go => go.name == "JustLootLevelHandler");
		Assert.Same(first, GameObject.Find("JustLootLevelHandler"));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void Job20_CountDownTimer_CountsDownThenWakesThePlayersScripts()
	{
		GUIText label = null;
		GameObject player = null;
		Build(() =>
		{
			player = new GameObject("Player");
			player.AddComponent<RotatePlane>().enabled = false;
			label = new GameObject("CountDown").AddComponent<GUIText>();
			label.text = "3";
			label.gameObject.AddComponent<CountDownTimer>().Gui1 = label;
		});
		// The label goes from 3 to 2 after 1.1 s and to 1 after 2.1 s, while the player's disabled
		// RotatePlane has not yet turned it.
		Run(1.1f);
		Assert.Equal("2", label.text);
		Run(1f);
		Assert.Equal("1", label.text);
		Assert.Equal(0f, player.transform.eulerAngles.z);

		// At 3.1 s the label is cleared and the player has turned 2° about z. That is one
		// RotatePlane frame, so the countdown re-enabled the script.
		Run(1f);
		Assert.Equal("", label.text);
		Assert.Equal(2f, player.transform.eulerAngles.z, 3);
		Assert.Empty(EngineHost.Errors);
	}

	// ---------------------------------------------------------------- job 21: the XML reader

	[Fact]
	public void Job21_TinyXmlReader_ReadsTagsAndTrimmedContents()
	{
		// Read("ride") yields the opening ride tag with empty content, then each inner tag twice,
		// opening and closing, both carrying the trimmed content. The attribute is not part of
		// tagName, and the loop ends at the closing ride tag without listing it.
		TinyXmlReader reader = new TinyXmlReader("<ride><rider lang=\"en\">  Ace Rider \n</rider><score>42</score></ride>");
		List<string> read = new List<string>();
		while (reader.Read("ride"))
			read.Add((reader.isOpeningTag ? "" : "/") + reader.tagName + "=" + reader.content);
		Assert.Equal(new string[] { "ride=", "rider=Ace Rider", "/rider=Ace Rider", "score=42", "/score=42" }, read);
	}

	// ---------------------------------------------------------------- job 22: the debug buttons

	[Fact]
	public void Job22_GuiHandler_RestartLoadsTheLoadingScene()
	{
		// A click at (150, 50) loads level 9. A click at (50, 50) loads level 0, shows Loading and
		// resets the time scale from 0.5 to 1.
		Scenes.Register();
		Build(() => new GameObject("Debug").AddComponent<GuiHandler>());
		Time.timeScale = 0.5f;
		EngineHost.ClickPoint(150f, 50f);
		EngineHost.Frame(Step);
		Assert.Equal(9, Application.loadedLevel);

		EngineHost.ClickPoint(50f, 50f);
		EngineHost.Frame(Step);
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(Exists("Loading"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void Job22_EnterNameScript_TypedTextShowsInTheLabel()
	{
		GUIText label = null;
		Build(() =>
		{
			label = new GameObject("Name").AddComponent<GUIText>();
			EnterNameScript name = label.gameObject.AddComponent<EnterNameScript>();
			name.Changename = label;
			name.EnterInput = "Rider";
		});
		// The first click shows EnterInput in the label. Typed text shows both before and after
		// the keyboard reports done. A second click clears the label.
		EngineHost.ClickPoint(50f, 50f);
		EngineHost.Frame(Step);
		Assert.Equal("Rider", label.text);

		EngineHost.Type("Ace", false);
		EngineHost.Frame(Step);
		Assert.Equal("Ace", label.text);

		EngineHost.Type("Ace Rider", true);
		EngineHost.Frame(Step);
		Assert.Equal("Ace Rider", label.text);

		EngineHost.ClickPoint(50f, 50f);
		EngineHost.Frame(Step);
		Assert.Equal("", label.text);
	}
}
