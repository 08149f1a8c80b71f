// Stand-in for the native plug-in that routes sound to the device's speaker: prints and counts the
// call.
using System;

public static class iPhoneSpeaker
{
	public static int ForcedCount;

	internal static void Clear() { ForcedCount = 0; }

	public static void ForceToSpeaker()
	{
		ForcedCount++;
		Console.WriteLine("speaker: ForceToSpeaker");
	}
}
