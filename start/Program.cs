using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// The host's part: names the PlayerPrefs file and the build type, loads the loading scene, then
/// reads one command a line and plays it. End of input or a quit request from the game ends the
/// program.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		string prefs = args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".motorbike-prefs");
		EngineHost.SetPrefsFile(prefs);
		if (args.Length > 1)
			ExternalInterfaceHandler.Instance.BuildType = (eEXTERNAL_Build_Type)Enum.Parse(typeof(eEXTERNAL_Build_Type), args[1]);
		Scenes.Register();
		EngineHost.LoadScene(0);
		string line;
		while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length > 0 && !line.StartsWith("#"))
			{
				Console.WriteLine("> " + line);
				Play(line);
			}
		}
	}

	static void Play(string line)
	{
		int space = line.IndexOf(' ');
		string command = space < 0 ? line : line.Substring(0, space);
		string argument = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
		switch (command)
		{
			case "wait":
				float step = Application.targetFrameRate > 0 ? 1f / Application.targetFrameRate : 0.02f;
				int frames = (int)Math.Round(float.Parse(argument, CultureInfo.InvariantCulture) / step);
				for (int i = 0; i < frames && !EngineHost.QuitRequested; i++)
					EngineHost.Frame(step);
				break;
			case "tap":
				GameObject target = GameObject.Find(argument);
				if (target == null)
					Console.WriteLine("nothing to tap named " + argument);
				else
					EngineHost.Click(target);
				break;
			case "hold":
				float x = argument.Length > 0 ? float.Parse(argument, CultureInfo.InvariantCulture) : 0.5f;
				EngineHost.SetTouch(true, new Vector2(x * Screen.width, Screen.height / 2f));
				break;
			case "release":
				EngineHost.SetTouch(false);
				break;
			case "tilt":
				EngineHost.SetAcceleration(new Vector3(float.Parse(argument, CultureInfo.InvariantCulture), 0f, 0f));
				break;
			case "back":
				EngineHost.PressKey(KeyCode.Escape);
				EngineHost.Frame(0.02f);
				EngineHost.ReleaseKey(KeyCode.Escape);
				EngineHost.Frame(0.02f);
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine("unknown command: " + command);
				break;
		}
	}

	/// <summary>
	/// The open screens, then every visible text, button and image that is seen: a screen's item while
	/// its position (a fraction of the screen) lies on the screen, any other (a pop-up the game places
	/// in the world) while it lasts; then the listener's volume and what is playing.
	/// </summary>
	static void Show()
	{
		foreach (GameObject go in EngineHost.Objects)
			if (go.activeInHierarchy && go.GetComponent<GUIItemsManager>() != null)
				Console.WriteLine("screen: " + go.name);
		string playing = string.Empty;
		foreach (GameObject go in EngineHost.Objects)
		{
			AudioSource source = go.GetComponent<AudioSource>();
			if (source != null && source.isPlaying)
				playing += " " + source.clip.name;
			Vector3 position = go.transform.position;
			bool offScreen = position.x < 0f || position.x > 1f || position.y < 0f || position.y > 1f;
			if (!go.activeInHierarchy || (offScreen && go.transform.GetComponentInParent<GUIItemsManager>() != null))
				continue;
			GUIText text = go.GetComponent<GUIText>();
			if (text != null && text.enabled)
				Console.WriteLine("  " + go.name + ": " + (text.text ?? string.Empty).Replace("\n", " "));
			if (go.GetComponent<UnityEngine.UI.Button>() != null)
				Console.WriteLine("  " + go.name + ": <button>");
			GUITexture image = go.GetComponent<GUITexture>();
			if (image != null && image.enabled)
				Console.WriteLine("  " + go.name + ": [" + (image.texture == null ? string.Empty : image.texture.name) + "]");
		}
		Console.WriteLine("  sound: volume " + AudioListener.volume.ToString(CultureInfo.InvariantCulture) + ", playing" + (playing.Length > 0 ? playing : " nothing"));
	}
}
