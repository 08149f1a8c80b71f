// Stand-in for the rewards service's in-game hook. Each call is written to standard output and
// kept in Calls; CreateObjectInGame puts the reward pick-up ahead of the rider.
using System;
using System.Collections.Generic;
using UnityEngine;

public class RewardMobHandler
{
	public static RewardMobHandler mInstance = new RewardMobHandler();

	public readonly List<string> Calls = new List<string>();

	internal static void Clear() { mInstance = new RewardMobHandler(); }

	void Record(string call)
	{
		Calls.Add(call);
		Console.WriteLine("rewards: " + call);
	}

	public void ShowRewardMobButton() { Record("ShowRewardMobButton"); }
	public void HideRewardMobButton() { Record("HideRewardMobButton"); }
	public void Reset() { Record("Reset"); }
	public void RewardingUsers(string reward, int count) { Record("RewardingUsers " + reward + " " + count); }

	/// <summary>An object named Reward with a trigger box, 100 units ahead of Player.</summary>
	public void CreateObjectInGame()
	{
		Record("CreateObjectInGame");
		GameObject player = GameObject.Find("Player");
		if (player == null)
			return;
		GameObject reward = new GameObject("Reward");
		reward.transform.position = player.transform.position + Vector3.forward * 100f;
		reward.AddComponent<BoxCollider>().isTrigger = true;
	}
}
