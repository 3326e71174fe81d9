/*
 * xUnit tests drive the game through GameConsole the way a player would. Each test clears the
 * prefs, loads a scene and feeds console commands, then checks printed lines, which objects are
 * active, component state and PlayerPrefs. All console output goes into one StringWriter. Run
 * clears it first, so its result holds only what its own commands printed. Reading output right
 * after Start also shows the scene's startup lines.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, as in the engine: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// This writer receives Console output for the whole test once Start redirects it.
	/// </summary>
	readonly StringWriter output = new StringWriter ();

	// Fresh prefs, then the menu (scene 0), or a map (3 for M1, 4 for M2) at a level.
	void Start (int scene = 0, int level = 1)
	{
		PlayerPrefs.DeleteAll ();
		if (scene > 0) {
			// Scene 3 reads the unsuffixed keys and every other scene above 0 reads the keys
			// ending in 1, so scene 4 gets M2.
			PlayerPrefs.SetString ("SceneSelection", scene == 3 ? "M1" : "M2");
			PlayerPrefs.SetInt (scene == 3 ? "StartLevel" : "StartLevel1", 2);
			PlayerPrefs.SetInt (scene == 3 ? "Level" : "Level1", level);
		}
		// Output is redirected before the scene loads, so the startup frame's lines, such as an
		// entry ad, land in output.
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

	/// <summary>
	/// GameObject.Find sees only objects active in the hierarchy. This gives false for hidden
	/// objects, children of hidden parents and destroyed objects.
	/// </summary>
	static bool Shown (string name) { return GameObject.Find (name) != null; }

	/// <summary>
	/// The named object must be shown, or GameObject.Find gives null and this throws.
	/// </summary>
	static T Of<T> (string name) { return GameObject.Find (name).GetComponent<T> (); }

	static bool Plays (string name, string animation) { return Of<Animation> (name).IsPlaying (animation); }

	[Fact]
	public void MenuShowsAdsUntilRemoveAdsIsBought ()
	{
		Start ();
		Assert.Contains ("ad: entry", output.ToString ());
		Assert.True (Shown ("RemoveAds"));
		// The click prints the ad at once, and the sceneSelect load happens at the end of the
		// frame that follows the click.
		Assert.Equal ("ad: play\nscene 1 sceneSelect\n", Run ("click Play"));

		Start ();
		Assert.False (GameDataExample.IsBoostPurchased);
		GameDataExample.EnableCoinsBoost ();
		Assert.True (GameDataExample.IsBoostPurchased);
		output.GetStringBuilder ().Clear ();
		// GameConsole.Start is called directly because this class's Start would run DeleteAll and
		// erase the purchase just stored.
		GameConsole.Start (0);
		Assert.DoesNotContain ("ad:", output.ToString ());
		Assert.False (Shown ("RemoveAds"));
		Assert.Equal ("scene 1 sceneSelect\n", Run ("click Play"));
	}

	[Fact]
	public void VolumeButtonMutesAndUnmutes ()
	{
		Start ();
		Run ("click Volume");
		Assert.Equal (0, AudioListener.volume);
		Assert.Equal ("off", Of<Image> ("Volume").sprite.name);
		Run ("click Volume");
		Assert.Equal (1, AudioListener.volume);
		Assert.Equal ("on", Of<Image> ("Volume").sprite.name);
	}

	[Fact]
	public void QuittingAsksForARatingThenConfirmation ()
	{
		Start ();
		var menu = Of<guimenu> ("Menu");
		var buttons = new[] { menu.play, menu.more, menu.rate, menu.volumeBtn, menu.exit };
		Run ("click Exit");
		Assert.True (Shown ("RateUs"));
		Assert.False (Shown ("Mainmenu"));
		Assert.All (buttons, b => Assert.False (b.enabled));
		Run ("click NoRate");
		Assert.True (Shown ("QuitMenu"));
		Assert.False (Shown ("RateUs"));
		Run ("click No");
		Assert.True (Shown ("Mainmenu"));
		Assert.False (Shown ("QuitMenu"));
		Assert.All (buttons, b => Assert.True (b.enabled));
		// RateNow runs rateWindow and then rateNow, which brings up the quit confirmation without
		// the NoRate step.
		Run ("click Exit", "click RateNow");
		Assert.True (Shown ("QuitMenu"));
		Assert.Equal ("quit\n", Run ("click Yes"));
		Assert.True (Engine.ended);
	}

	[Fact]
	public void StoreLinksOpenTheirAddresses ()
	{
		Start ();
		Assert.Equal ("open market://details?id=com.solnovik.crocodile.furious\n", Run ("click Rate"));
		Assert.Equal ("open " + allAds.MORE_APPS_URL + "\n", Run ("click More"));
		Start (3);
		Run ("click Info", "click GamesTab");
		Assert.Equal ("open https://play.google.com/store/apps/details?id=com.solnovik.furious.tiger\n"
			+ "open https://play.google.com/store/apps/details?id=com.solnovik.bear.furious\n"
			+ "open https://play.google.com/store/apps/details?id=com.solnovik.wolf.furious\n",
			Run ("click FuriousTiger", "click FuriousBear", "click Furiousdragon"));
	}

	[Fact]
	public void MenuTigerCyclesFiveSkinsAndItsAiStopsAfterEightSeconds ()
	{
		Start ();
		var skin = Of<SkinnedMeshRenderer> ("MenuTiger").material;
		// Select is lazy, so each wait runs only while Assert.Equal enumerates the sequence. That
		// gives six reads and six waits of 2 s, 12 s in all.
		var seen = Enumerable.Range (0, 6).Select (k => {
			var name = skin.mainTexture.name;
			Run ("wait 2");
			return name;
		});
		Assert.Equal (new[] { "skin0", "skin1", "skin2", "skin3", "skin4", "skin0" }, seen);
		Assert.False (Of<AIsetC> ("Menu").enabled);
	}

	[Fact]
	public void MapChoiceLeadsThroughLoadingToThatMap ()
	{
		Start ();
		// A wait of 0.1 runs Math.Round(0.1 × 30) = 3 frames.
		Run ("click Play", "click Map1", "wait 0.1");
		Assert.Single (Enumerable.Range (0, 9), i => Shown ("Tip" + i));
		Run ("wait 16");
		Assert.Equal ("Tap can't be clicked\n", Run ("click Tap"));
		Run ("wait 1");
		// The load is printed at the end of the click's frame, and the map's ad during the three
		// frames that follow.
		Assert.Equal ("scene 3 M1\nad: loading\n", Run ("click Tap", "wait 0.1"));
		Assert.True (Shown ("TargetText0"));

		Start ();
		Run ("click Play", "click Map2", "wait 17");
		Assert.StartsWith ("scene 4 M2\n", Run ("click Tap"));
	}

	[Fact]
	public void MissionsAreWonAndLeadToTheNextLevel ()
	{
		Start (3);
		Assert.True (Shown ("Enemy2") && Shown ("TargetText0"));
		Assert.False (Shown ("Enemy3") || Shown ("Tiger2"));
		// set reaches the first active gameplay instance through reflection; 3.1 s is 93 frames.
		Run ("set gameplay.duck 2", "wait 3.1");
		Assert.True (Shown ("Success"));
		Assert.Equal (300, PlayerPrefs.GetInt ("Totalscore"));
		Assert.Contains ("ad: success\nscene 3 M1\n", Run ("wait 1"));
		Assert.Equal (2, PlayerPrefs.GetInt ("Level"));
		Assert.Equal ("300", Of<Text> ("Score").text);
		Assert.True (Shown ("TigerMate"));
		Assert.False (Shown ("Love"));
		// This puts the player 5 units from TigerMate at z 50.
		Run ("move 0 0 45", "wait 1");
		Assert.True (Shown ("Love") && Shown ("Jashn"));
		Assert.Contains ("scene 3 M1\n", Run ("wait 3"));
		Assert.Equal (3, PlayerPrefs.GetInt ("Level"));

		// Map M2 at level 3 shows more enemies and the second tiger.
		Start (4, 3);
		Assert.True (Shown ("Enemy7") && Shown ("TargetText3") && Shown ("Tiger2"));
	}

	[Fact]
	public void KillAddsToTheBalance ()
	{
		Start (3);
		// Convert.ChangeType turns the text "true" into the bool field's value.
		Run ("set gameplay.Isdead true", "wait 0.1");
		Assert.Equal (300, PlayerPrefs.GetInt ("Totalscore"));
		Assert.Equal ("300", Of<Text> ("Score").text);
	}

	[Fact]
	public void DeathShowsTheFailAdAndReplaysTheLevel ()
	{
		Start (3, 3);
		// The fail ad appears within 57 frames (1.9 s), and the reload within 6 more frames (0.2
		// s).
		Assert.Equal ("ad: fail\n", Run ("set gameplay.playerdead true", "wait 1.9"));
		Assert.StartsWith ("scene 3 M1\n", Run ("wait 0.2"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Restart"));
		Assert.True (Shown ("TargetText1"));
	}

	[Fact]
	public void PauseFreezesAndResumeRestores ()
	{
		Start (3);
		Run ("click Pause");
		Assert.True (Shown ("PausePanel"));
		Assert.False (Shown ("HUD") || Shown ("Controls") || Shown ("Minimap"));
		// With timeScale 0 every frame's deltaTime is 0, so scaled waits stop advancing while
		// buttons still respond.
		Assert.Equal (0, Time.timeScale);
		Run ("click Resume");
		Assert.True (Shown ("HUD") && Shown ("Controls") && Shown ("Minimap"));
		Assert.False (Shown ("PausePanel"));
		Assert.Equal (1, Time.timeScale);
		Assert.StartsWith ("scene 3 M1\n", Run ("click Pause", "click Restart"));
		// The reloaded scene gets three frames before it is paused again.
		Run ("wait 0.1");
		Assert.StartsWith ("scene 0 menu\n", Run ("click Pause", "click MainMenu"));
	}

	[Fact]
	public void AnimalInfoScreenShowsEachAnimal ()
	{
		Start (3);
		Run ("click Info");
		Assert.False (RenderSettings.fog);
		Assert.True (Shown ("InfoCam") && Shown ("AnimalIcons"));
		Assert.False (Shown ("SceneCam") || Shown ("HealthTimer"));
		Run ("click AnimalIcon3");
		Assert.True (Shown ("Animal3") && Shown ("Back"));
		Assert.Equal ("about animal 3", Of<Text> ("AnimalInfo3").text);
		Assert.False (Shown ("AnimalIcons"));
		Run ("click Back");
		Assert.False (Shown ("Animal3") || Shown ("AnimalInfo3"));
		Assert.True (Shown ("AnimalIcons"));
		// CloseInfo sets timeScale back to 1 even though Pause had just set it to 0.
		Run ("click Pause", "click CloseInfo");
		Assert.False (Shown ("InfoCanvas"));
		Assert.True (Shown ("SceneCam") && RenderSettings.fog);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void SkinShopSellsSkinsForCoins ()
	{
		Start (3);
		// The balance is set after Start, which had cleared the prefs.
		PlayerPrefs.SetInt ("Totalscore", 4000);
		Run ("click Info", "click TexturesTab", "click Skin2");
		Assert.True (Shown ("Buy"));
		Assert.Equal ("$:5000", Of<Text> ("Price").text);
		Run ("click Buy");
		// 4000 coins cannot cover the 5000 price, so the balance and the car1 key stay unchanged.
		Assert.Equal (4000, PlayerPrefs.GetInt ("Totalscore"));
		Assert.Equal (0, PlayerPrefs.GetInt ("car1"));
		PlayerPrefs.SetInt ("Totalscore", 6000);
		Run ("wait 0.1", "click Buy");
		// 6000 − 5000 leaves 1000, and the bought skin's index, 2, becomes setTexture.
		Assert.Equal (1000, PlayerPrefs.GetInt ("Totalscore"));
		Assert.Equal (1, PlayerPrefs.GetInt ("car1"));
		Assert.Equal (2, PlayerPrefs.GetInt ("setTexture"));
		Assert.False (Shown ("Buy"));
		Assert.Equal ("skin2", Of<Renderer> ("Tiger").material.mainTexture.name);
		Run ("click Skin0");
		Assert.Equal (0, PlayerPrefs.GetInt ("setTexture"));
		// Skin0 is applied without a purchase and shows on Animal14's renderer.
		Assert.Equal ("skin0", Of<Renderer> ("Animal14").material.mainTexture.name);
	}

	[Fact]
	public void WatchingAVideoGrantsCoins ()
	{
		Start (3);
		Run ("click Info", "click TexturesTab", "click GetCoins");
		Assert.True (Shown ("WatchVideo"));
		// The ads stub reports Finished to the result callback, which grants the 1000 coins.
		Assert.Equal ("ad: rewardedVideo\n", Run ("click Watch"));
		Assert.Equal (1000, PlayerPrefs.GetInt ("Totalscore"));
		Assert.False (Shown ("WatchVideo"));
		Run ("click GetCoins", "click NoWatch");
		Assert.False (Shown ("WatchVideo"));
		Assert.Equal (1000, PlayerPrefs.GetInt ("Totalscore"));
	}

	[Fact]
	public void EatingPreyRaisesHealth ()
	{
		Start (3);
		Assert.False (Shown ("Eat"));
		// Eat appears only after the move, which puts the player 2 units from the prey. The button
		// is held for 30 frames, then released.
		Run ("move 8 0 0", "down Eat", "wait 1", "up Eat");
		Assert.True (Plays ("Tiger", "Eating"));
		Run ("wait 1.1");
		Assert.False (Shown ("Prey") || Shown ("Eat"));
		// Eating raises health from 100 to 120.
		Assert.Equal (120, Of<StatusC> ("Tiger").health);
	}

	[Fact]
	public void PickingRemovesThePrey ()
	{
		Start (3);
		Assert.False (Shown ("Pick"));
		// After a 0.9 s hold the prey is still there; by 1.1 s it has been removed.
		Run ("move 8 0 0", "down Pick", "wait 0.9");
		Assert.True (Shown ("Prey"));
		Run ("wait 0.2");
		Assert.False (Shown ("Prey") || Shown ("Pick"));
		Assert.True (eatgameplay.deadEnemy);
	}

	[Fact]
	public void DrinkingInWaterRaisesMana ()
	{
		Start (3);
		// enter adds Water to GameConsole's inside list, so every later frame also sends it
		// OnTriggerStay.
		Run ("enter Water");
		Assert.True (Shown ("Drink"));
		Run ("down Drink", "wait 1", "up Drink");
		// Holding Drink for 30 frames raises mana from 50 by about 1.85; once the zone is left,
		// mana stops changing.
		Assert.InRange (Of<StatusC> ("Tiger").mana, 51.8f, 51.9f);
		Run ("exit Water");
		Assert.False (Shown ("Drink"));
		Assert.InRange (Of<StatusC> ("Tiger").mana, 51.8f, 51.9f);
	}

	[Fact]
	public void PreyInTheClawsStopsThePlayerForThreeSeconds ()
	{
		Start (3);
		// These are static fields of eatgameplay, so set needs no instance.
		Run ("set eatgameplay.Claws 1", "set eatgameplay.eatenemy true", "wait 0.1");
		Assert.True (Shown ("Claws1"));
		Assert.False (Of<CharacterMotorC> ("Tiger").enabled);
		Assert.True (Plays ("Tiger", "EatingAfterAttack"));
		Run ("wait 3");
		Assert.False (Shown ("Claws1") || eatgameplay.eatenemy);
		Assert.True (Of<CharacterMotorC> ("Tiger").enabled);
	}

	[Fact]
	public void DenActionsRestTheFamilyAndWakeIt ()
	{
		Start (3);
		Assert.False (Shown ("DenPanel"));
		Run ("enter Den");
		Assert.True (Shown ("DenPanel"));
		var mate = Of<AIfriendC> ("Mate");
		var player = Of<PlayerAnimationC> ("Tiger");

		Run ("click Sleep");
		// The first Sleep click starts the rest and the second ends it; Stay and Sit below toggle
		// the same way.
		Assert.False (mate.enabled || player.enabled || Shown ("RestingMarker"));
		Assert.True (Plays ("Mate", "StartRest") && Plays ("Tiger", "StartRest"));
		Run ("wait 1");
		Assert.True (Plays ("Child", "Go To Sleep") && Plays ("Tiger", "Go To Sleep"));
		Run ("click Sleep");
		Assert.True (mate.enabled && player.enabled && Shown ("RestingMarker") && Plays ("Child", "EndRest"));

		Run ("click Stay");
		Assert.False (mate.enabled);
		Assert.True (player.enabled && Plays ("Mate", "StartRest") && Plays ("Tiger", "EndRest"));
		Run ("click Stay");
		Assert.True (mate.enabled && Plays ("Mate", "EndRest"));

		Run ("click Sit");
		Assert.False (mate.enabled);
		Assert.True (Plays ("Tiger", "Rest") && Plays ("Child", "Rest"));
		Run ("click Sit");
		Assert.True (mate.enabled && Plays ("Tiger", "End Rest"));

		Run ("exit Den");
		Assert.False (Shown ("DenPanel"));
	}

	[Fact]
	public void EnemiesRunWithinTwentyAndIdleBeyond ()
	{
		Start (3);
		// The player at the origin is 40 from Enemy0, and after three frames its AI is off.
		Run ("wait 0.1");
		Assert.False (Of<ownAI> ("Enemy0").enabled);
		// The move command runs a frame, and at 10 units Enemy0 starts its AI, runs and roars.
		Run ("move 30 0 0");
		Assert.True (Of<ownAI> ("Enemy0").enabled && Plays ("Enemy0", "Run"));
		Assert.Equal ("roar", Of<AudioSource> ("Enemy0").clip.name);
		Assert.True (Of<AudioSource> ("Enemy0").isPlaying);
		Run ("move 0 0 0");
		Assert.False (Of<ownAI> ("Enemy0").enabled || Of<AudioSource> ("Enemy0").isPlaying);
		Assert.True (Plays ("Enemy0", "Idle"));
	}

	[Fact]
	public void PickupGivesFuelAndTurns ()
	{
		Start (3);
		Assert.False (energy.fuel);
		Run ("enter Pickup");
		Assert.True (energy.fuel);
		var turned = Of<Rotate> ("Pickup").transform;
		var before = turned.eulerAngles.z;
		Run ("wait 1");
		// One second is 30 frames, during which the pickup turns 140 degrees about z.
		Assert.Equal (140, turned.eulerAngles.z - before, 2);
	}
}
