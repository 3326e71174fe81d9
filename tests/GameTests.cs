using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, as in the engine: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests
{
	readonly StringWriter output = new StringWriter ();

	// Fresh prefs, then the menu (scene 0), or a map (3 for M1, 4 for M2) at a level.
	void Start (int scene = 0, int level = 1)
	{
		PlayerPrefs.DeleteAll ();
		if (scene > 0) {
			PlayerPrefs.SetString ("SceneSelection", scene == 3 ? "M1" : "M2");
			PlayerPrefs.SetInt (scene == 3 ? "StartLevel" : "StartLevel1", 2);
			PlayerPrefs.SetInt (scene == 3 ? "Level" : "Level1", level);
		}
		Console.SetOut (output);
		GameConsole.Start (scene);
	}

	// Runs the commands and returns what they printed.
	string Run (params string[] lines)
	{
		output.GetStringBuilder ().Clear ();
		foreach (var line in lines)
			GameConsole.Run (line);
		return output.ToString ();
	}

	static bool Shown (string name) { return GameObject.Find (name) != null; }

	[Fact]
	public void MenuShowsAdsUntilRemoveAdsIsBought ()
	{
		Start ();
		Assert.Contains ("ad: entry", output.ToString ());
		Assert.True (Shown ("RemoveAds"));
		Assert.Equal ("ad: play\nscene 1 sceneSelect\n", Run ("click Play"));

		Start ();
		Assert.False (GameDataExample.IsBoostPurchased);
		GameDataExample.EnableCoinsBoost ();
		Assert.True (GameDataExample.IsBoostPurchased);
		output.GetStringBuilder ().Clear ();
		GameConsole.Start (0);
		Assert.DoesNotContain ("ad:", output.ToString ());
		Assert.False (Shown ("RemoveAds"));
		Assert.Equal ("scene 1 sceneSelect\n", Run ("click Play"));
	}
}
