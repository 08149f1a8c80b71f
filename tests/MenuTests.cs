using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 1 to 3: the launch, the start menu canvas and the main menu screen.</summary>
public class MenuTests : TestScene
{
	[Fact]
	public void Job01_LaunchSignsInForcesTheSpeakerAndLoadsTheGame()
	{
		Scenes.Register();
		EngineHost.LoadScene(0);
		Run(1.9f);
		Assert.Equal(0, Application.loadedLevel);

		Run(0.2f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Exists("MainMenuCanvas"));
		Assert.Equal(1, iPhoneSpeaker.ForcedCount);
		Assert.Equal(50, Application.targetFrameRate);
		Assert.Equal(new string[] { "Initialize ", "SignIn " }, ExternalInterfaceHandler.Instance.Requests.Take(2));
		Assert.True(ExternalInterfaceHandler.Instance.IsUserSignedIn);
	}

	[Fact]
	public void LaunchSkipsSignInWhenAlreadySignedIn()
	{
		ExternalInterfaceHandler.Instance.IsUserSignedIn = true;
		Scenes.Register();
		EngineHost.LoadScene(0);
		Run(2.1f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(Requested("SignIn "));
	}
}
