using System;
using UnityEngine;

/// <summary>
/// Starts the game on the engine stand-in and plays it as far as level 1: the start-up, Home, the
/// level select and the loading screen with its interstitial.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Scenes.First();
		Engine.Run(0.5f);
		LoadRemotePolicy policy = GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>();
		Console.WriteLine($"Policy: case {policy.caseToUse}, load time {policy.loadTime} s, show time {policy.showTime} s, privacy button {policy.BtPrivacyShow}, policy {policy.PolicyShow}");
		Engine.Run(5);
		Print();
		Scenes.Click(0, -1);
		Print();
		Scenes.Click(0, 0);
		Print();
		Engine.Run(policy.loadTime + 1);
		Print();
		Console.WriteLine("Interstitials shown: " + MyAdsManager.GetNumAdsShow());
		Console.WriteLine("URLs opened: " + (Engine.OpenedURLs.Count == 0 ? "none" : string.Join(", ", Engine.OpenedURLs)));
	}

	static void Print() => Console.WriteLine("Level: " + Application.loadedLevelName);
}
