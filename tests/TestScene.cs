using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: a fresh engine for each test, and a few steps a player or a scene takes.
/// </summary>
public abstract class TestScene : IDisposable
{
	protected const float Step = 0.02f;

	protected TestScene()
	{
		EngineHost.Reset();
	}

	public void Dispose()
	{
		EngineHost.Reset();
	}

	/// <summary>Builds a scene of the test's own and loads it.</summary>
	protected static void Build(Action build)
	{
		EngineHost.RegisterScene(9, build);
		EngineHost.LoadScene(9);
	}

	/// <summary>
	/// Loads the game scene as the start builds it and runs its first frame. Unless the test set
	/// its own, the daily bonus counts as collected today, so its dialog stays closed.
	/// </summary>
	protected static void LoadGame()
	{
		if (!PlayerPrefs.HasKey("StoredDateTime"))
		{
			DateTime now = DateTime.Now;
			PlayerPrefs.SetString("StoredDateTime", now.Year + "_" + now.Month + "_" + now.Day + "_" + now.Hour + "_" + now.Minute + "_" + now.Second);
		}
		Scenes.Register();
		EngineHost.LoadScene(1);
		EngineHost.Frame(Step);
	}

	/// <summary>With the tutorial off, Play on the start menu, until the ride runs.</summary>
	protected static void StartRide()
	{
		PlayerPrefs.SetInt("TutorialChecKey", 1);
		LoadGame();
		Tap("Play");
		Run(0.5f);
		Assert.True(GamePlayHandler.instance._IsgameStart);
	}

	/// <summary>The rider passes through traffic untouched, for tests about other things.</summary>
	protected static void Untouchable()
	{
		GameObject.Find("Player").GetComponent<Collider>().enabled = false;
	}

	/// <summary>No more traffic: the pattern on the road goes and none follows.</summary>
	protected static void NoTraffic()
	{
		GameObject.Find("ObsticleGeneration").GetComponent<ObsticleGeneration>().enabled = false;
		UnityEngine.Object.Destroy(ObstacleCreation.instance.loadedpattern);
		Run(Step);
	}

	protected static string TextOf(string name)
	{
		return GameObject.Find(name).GetComponent<GUIText>().text;
	}

	protected static string TextureOf(string name)
	{
		return GameObject.Find(name).GetComponent<GUITexture>().texture.name;
	}

	/// <summary>Puts the rider past the right-hand limit, which ends the ride on the next frame.</summary>
	protected static void Crash()
	{
		Transform rider = PlayerController.instance.transform;
		rider.position = new Vector3(10f, rider.position.y, rider.position.z);
		Run(0.1f);
	}

	/// <summary>Crashes, then declines the revive: the game over screen.</summary>
	protected static void EndRide()
	{
		Crash();
		Run(0.5f);
		Tap("No");
		Run(0.5f);
		Assert.True(Exists("GameOverScreen(Clone)"));
	}

	/// <summary>Runs frames until the condition holds, failing after the given seconds of frames.</summary>
	protected static void RunUntil(Func<bool> condition, float seconds)
	{
		for (float t = 0f; !condition(); t += Step)
		{
			Assert.True(t < seconds, "the condition did not come true in " + seconds + " s");
			EngineHost.Frame(Step);
		}
	}

	/// <summary>A power-up that PowerUpManager put on the road, if any.</summary>
	protected static GameObject PowerUp()
	{
		return GameObject.Find("CoinPuller(Clone)") ?? GameObject.Find("DoubbleScore(Clone)");
	}

	protected static void Run(float seconds)
	{
		for (float t = 0f; t < seconds - 1e-4f; t += Step)
			EngineHost.Frame(Step);
	}

	protected static void Tap(string name)
	{
		GameObject target = GameObject.Find(name);
		Assert.True(target != null, "nothing named " + name + " to tap");
		EngineHost.Click(target);
	}

	protected static void Back()
	{
		EngineHost.PressKey(KeyCode.Escape);
		EngineHost.Frame(Step);
		EngineHost.ReleaseKey(KeyCode.Escape);
		EngineHost.Frame(Step);
	}

	protected static bool Exists(string name)
	{
		return GameObject.Find(name) != null;
	}

	protected static bool Requested(string request)
	{
		return ExternalInterfaceHandler.Instance.Requests.Contains(request);
	}
}
