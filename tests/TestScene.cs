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
