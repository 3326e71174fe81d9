// The engine's part of the game: the build's scene list, each scene's objects built as the engine
// would load them from its scene file, with the buttons wired to the methods the scripts name.
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds every scene as plain objects. Register appends one builder per scene to
/// SceneManager.buildScenes, and each builder's position in that list is its build index. Each
/// builder creates GameObjects, which add themselves to Engine.objects, and fills the fields that
/// the game's scripts read. Those fields are therefore set before the engine first runs the
/// scripts' Start.
/// </summary>
static class Scenes
{
	// Which target image (gameplay.Images) holds each target text on either map.
	static readonly int[] TargetsM1 = { 0, 1, 1, 2, 2, 3, 3, 3, 4, 4, 5, 5, 6, 6, 6, 7, 7, 8, 8, 8 };
	/// <summary>
	/// Each table needs 20 entries, one per TargetText, and each entry must be below 9, the number
	/// of Target images, or Map throws. TargetsM1[7] is 3, so TargetText7 becomes a child of
	/// Target3 and shows only while Target3 is active. On M2 the same text sits under Target4.
	/// </summary>
	static readonly int[] TargetsM2 = { 0, 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 6, 6, 7, 7, 8, 8, 8, 8, 8 };

	/// <summary>
	/// The order of these calls fixes the build indices: menu 0, sceneSelect 1, loading 2, M1 3, M2
	/// 4. Application.LoadLevel by name, GameConsole.Start and the tests' scene numbers all rely on
	/// this order.
	/// </summary>
	public static void Register ()
	{
		SceneManager.buildScenes.Add (("menu", Menu));
		SceneManager.buildScenes.Add (("sceneSelect", MapChoice));
		SceneManager.buildScenes.Add (("loading", Loading));
		// Both maps share one builder, and each lambda captures its own table.
		SceneManager.buildScenes.Add (("M1", () => Map (TargetsM1)));
		SceneManager.buildScenes.Add (("M2", () => Map (TargetsM2)));
	}

	/// <summary>
	/// A parent here only decides whether the child is active, so a child built under an inactive
	/// parent stays hidden even when active is true.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, bool active = true)
	{
		var g = new GameObject (name);
		if (parent != null)
			g.transform.SetParent (parent.transform);
		g.SetActive (active);
		return g;
	}

	/// <summary>
	/// AddComponent copies the object's name to the component, and GameConsole's commands find
	/// elements by that name.
	/// </summary>
	static T Add<T> (string name, GameObject parent = null) where T : Component, new ()
	{
		return Obj (name, parent).AddComponent<T> ();
	}

	/// <summary>
	/// Every button also gets an Image, which scripts can reach through GetComponent (the Volume
	/// button's sprite, for one). Without click, the button gets no listener here, and the caller
	/// wires it or leaves it inert.
	/// </summary>
	static Button Btn (string name, GameObject parent, UnityAction click = null)
	{
		var button = Add<Button> (name, parent);
		button.gameObject.AddComponent<Image> ();
		if (click != null)
			button.onClick.AddListener (click);
		return button;
	}

	static Text Txt (string name, GameObject parent = null, string text = "")
	{
		var t = Add<Text> (name, parent);
		t.text = text;
		return t;
	}

	/// <summary>
	/// The bar starts at 0 rather than at the Image default of 1.
	/// </summary>
	static Image Fill (string name, GameObject parent = null)
	{
		var image = Add<Image> (name, parent);
		image.fillAmount = 0;
		return image;
	}

	/// <summary>
	/// These are 1×1 textures named skin0, skin1 and so on, and the tests identify the chosen skin
	/// by that name.
	/// </summary>
	static Texture2D[] Skins (int count)
	{
		return Enumerable.Range (0, count).Select (i => new Texture2D (1, 1) { name = "skin" + i }).ToArray ();
	}

	static void Menu ()
	{
		Add<allAds> ("Ads");
		var gm = Add<guimenu> ("Menu");
		gm.gameObject.AddComponent<AIsetC> ();
		gm.Mainmenu = Obj ("Mainmenu");
		gm.play = Btn ("Play", gm.Mainmenu, gm.PlayGame);
		gm.more = Btn ("More", gm.Mainmenu, gm.moreApps);
		gm.rate = Btn ("Rate", gm.Mainmenu, gm.rateWindow);
		gm.volumeBtn = Btn ("Volume", gm.Mainmenu, gm.triggerAudio);
		gm.exit = Btn ("Exit", gm.Mainmenu, gm.ExitGame);
		// No listener is wired here, so clicking RemoveAds does nothing unless a script adds a
		// listener.
		gm.removeAdsButton = Btn ("RemoveAds", gm.Mainmenu).gameObject;
		gm.rateUs = Obj ("RateUs");
		// RateNow gets two listeners, and UnityEvent.Invoke runs them in order: rateWindow, then
		// rateNow.
		Btn ("RateNow", gm.rateUs, gm.rateWindow).onClick.AddListener (gm.rateNow);
		Btn ("NoRate", gm.rateUs, gm.noRate);
		gm.quitMenu = Obj ("QuitMenu");
		Btn ("Yes", gm.quitMenu, gm.YesPress);
		Btn ("No", gm.quitMenu, gm.NoPress);
		gm.tiger = new[] { Add<SkinnedMeshRenderer> ("MenuTiger").gameObject };
		// The menu test reads the tiger's texture every two seconds and sees skin0 to skin4, then
		// skin0 again.
		gm.tigerTexture = Skins (5);
	}

	static void MapChoice ()
	{
		var choice = Add<sceneselect> ("MapChoice");
		// sceneselect saves the map name and requests the loading scene, which Engine loads at the
		// end of the frame that GameConsole runs after the click.
		Btn ("Map1", choice.gameObject, () => choice.selectMap ("M1"));
		Btn ("Map2", choice.gameObject, () => choice.selectMap ("M2"));
	}

	static void Loading ()
	{
		Add<allAds> ("Ads");
		var l = Add<loading> ("Loading");
		l.im = Fill ("Bar");
		// All nine tips are created active and top-level. The test finds exactly one of them shown
		// after 0.1 s, so the loading script decides which one stays.
		l.tips = Enumerable.Range (0, 9).Select (i => Txt ("Tip" + i, null, "tip " + i)).ToArray ();
		// Tap is created active, yet the test finds it unusable at 16 s and usable after 17 s, so
		// the loading script governs it.
		l.tapbtn = Btn ("Tap", null, l.runscene).gameObject;
		l.loadingtxt = Txt ("LoadingText", null, "Loading");
		l.taptxt = Txt ("TapText", null, "Tap to play");
	}

	static void Map (int[] targetImage)
	{
		Add<allAds> ("Ads");
		var gp = Add<gameplay> ("Gameplay");
		// Everything parented to HUD hides together when HUD is deactivated; the pause test sees
		// HUD and its children disappear.
		var hud = gp.AllCanvases = Obj ("HUD");
		gp.totalScoreScene = Txt ("Score", hud);
		Btn ("Pause", hud, gp.exit);
		Btn ("Info", hud, gp.InfoPanelOpen);
		gp.Images = Enumerable.Range (0, 9).Select (i => Obj ("Target" + i, hud)).ToArray ();
		// Each text's parent comes from the map's table, so a target image shows or hides its
		// group of texts together.
		gp.targettext = Enumerable.Range (0, 20).Select (i => Txt ("TargetText" + i, gp.Images [targetImage [i]])).ToArray ();
		gp.Success = Obj ("Success");
		gp.info = Obj ("Notice");
		gp.info1 = Obj ("Notice9");
		gp.pause = Obj ("PausePanel");
		Btn ("Resume", gp.pause, gp.Resume);
		Btn ("Restart", gp.pause, gp.Restart);
		Btn ("MainMenu", gp.pause, gp.mainmenu);
		gp.cfpp = Obj ("Controls");
		gp.Map = Obj ("Minimap");
		gp.HealthTimerCanvas = Obj ("HealthTimer");
		// Leaves starts hidden, so only a script can show it.
		gp.Leaves = Obj ("Leaves", null, false);
		gp.SceneCam = Obj ("SceneCam");
		gp.InfoCam = Obj ("InfoCam");

		// The info screen: animal icons, the skin shop and the other games.
		var info = gp.infoCanvas = Obj ("InfoCanvas");
		gp.infotxt = Txt ("InfoTitle", info);
		Btn ("AnimalsTab", info, gp.AnimalIconsPanel);
		Btn ("TexturesTab", info, gp.InappPanel);
		Btn ("GamesTab", info, gp.moreGamesPanel);
		Btn ("CloseInfo", info, gp.EndAllinfo);
		gp.BackBtn = Btn ("Back", info, gp.BackToIcon).gameObject;
		gp.Animalsicon = Obj ("AnimalIcons", info);
		// The animal models are top-level, while their info texts live under InfoCanvas and close
		// with it.
		gp.Animals = Enumerable.Range (0, 15).Select (i => Obj ("Animal" + i)).ToArray ();
		gp.Animalsinfo = Enumerable.Range (0, 15).Select (i => Txt ("AnimalInfo" + i, info, "about animal " + i).gameObject).ToArray ();
		// button1 is bound to this icon's own indexinfo, so each click reports that icon's
		// Indexno; clicking AnimalIcon3 shows Animal3.
		for (int i = 0; i < 15; i++) {
			var icon = Btn ("AnimalIcon" + i, gp.Animalsicon);
			var index = icon.gameObject.AddComponent<indexinfo> ();
			index.Indexno = i;
			icon.onClick.AddListener (index.button1);
		}
		gp.moreGames = Obj ("MoreGames", info);
		Btn ("FuriousTiger", gp.moreGames, gp.FuriousTiger);
		Btn ("FuriousBear", gp.moreGames, gp.FuriousBear);
		Btn ("Furiousdragon", gp.moreGames, gp.Furiousdragon);

		var shop = Add<inappurchase> ("ShopManager");
		var panel = gp.inappPanel = Obj ("SkinsPanel", info);
		// The shop paints Animal14's renderer; the shop test sees skin0 there after choosing
		// Skin0.
		shop.tiger = gp.Animals [14].AddComponent<Renderer> ();
		// The chained assignment gives the shop and gameplay one and the same array of ten skins.
		shop.tigertexture = gp.texture = Skins (10);
		shop.scoretxt = Txt ("Coins", panel);
		shop.Tigerprice = Txt ("Price", panel);
		shop.buyButtonObject = Btn ("Buy", panel, shop.BuySelectedTexture).gameObject;
		Btn ("GetCoins", panel, shop.getCoins);
		shop.watchVideoPanel = Obj ("WatchVideo", panel);
		Btn ("Watch", shop.watchVideoPanel, shop.watchVideo);
		Btn ("NoWatch", shop.watchVideoPanel, shop.NowatchVideo);
		for (int i = 0; i < 10; i++) {
			var skin = Btn ("Skin" + i, panel);
			var index = skin.gameObject.AddComponent<indexinfo> ();
			index.Textureno = i;
			skin.onClick.AddListener (index.button2);
		}

		// The player, its mate and family, and the enemies.
		var player = Obj ("Tiger");
		// GameConsole.PlayerCollider finds the player by this tag and then takes its Collider.
		// Without both, the move, enter and exit commands fail.
		player.tag = "Player";
		player.AddComponent<Collider> ();
		var playerAnim = player.AddComponent<Animation> ();
		var status = player.AddComponent<StatusC> ();
		// The tests measure from these values: eating raises health to 120, drinking raises mana
		// to about 51.85.
		status.health = 100;
		status.mana = 50;
		player.AddComponent<CharacterMotorC> ();
		player.AddComponent<HealthBarC> ();
		var playerControl = player.AddComponent<PlayerAnimationC> ();
		gp.TigerForText = new[] { player.AddComponent<Renderer> () };
		var eat = player.AddComponent<eatgameplay> ();
		// The three claw objects start hidden under the player; setting eatgameplay.Claws to 1
		// shows Claws1.
		eat.enemyInClaws = Enumerable.Range (0, 3).Select (i => Obj ("Claws" + i, player, false)).ToArray ();
		gp.Tiger = new[] { player.transform, Obj ("Tiger2").transform };

		gp.TigerMate = Obj ("TigerMate", null, false);
		// The mate stands at z 50. The test moves the player to z 45, 5 units away, after which
		// Love and Jashn appear.
		gp.TigerMate.transform.position = new Vector3 (0, 0, 50);
		gp.TigerMate.AddComponent<Animation> ();
		gp.TigerMate.AddComponent<AudioSource> ();
		var mate = gp.TigerMate.AddComponent<findMate> ();
		mate.love = Obj ("Love", null, false);
		mate.jashn = Obj ("Jashn", null, false);
		mate.attackSound = new AudioClip { name = "love call" };

		gp.Enemy = Enumerable.Range (0, 25).Select (i => {
			var enemy = Obj ("Enemy" + i);
			enemy.tag = "attack";
			// Enemies line up along x, from 40 for Enemy0 to 88 for Enemy24. A player at x 30 is
			// 10 from Enemy0, and one at the origin is 40 away.
			enemy.transform.position = new Vector3 (40 + 2 * i, 0, 0);
			enemy.AddComponent<Animation> ();
			enemy.AddComponent<AudioSource> ();
			enemy.AddComponent<ownAI> ();
			var idle = enemy.AddComponent<idleinocent> ();
			idle.enemy = enemy;
			idle.attackSound = new AudioClip { name = "roar" };
			return enemy;
		}).ToArray ();

		// Prey to eat or pick up, with its buttons.
		var prey = Obj ("Prey");
		prey.tag = "ragdol";
		// The prey is at x 10, so the tests' move to x 8 puts the player 2 units from it.
		prey.transform.position = new Vector3 (10, 0, 0);
		prey.AddComponent<Rigidbody> ().useGravity = false;
		var eatButton = Add<EatButton> ("Eat", hud);
		eatButton.ProgressFill = Fill ("EatFill", eatButton.gameObject);
		eat.eatbtn = eatButton.gameObject;
		var pick = Add<Pick> ("Pick", hud);
		pick.im = Fill ("PickFill", pick.gameObject);
		eat.pickbtn = pick.gameObject;

		// Entering the Water zone by the enter command sends OnTriggerEnter to Enterwater, which
		// holds the Drink button under HUD.
		Add<Enterwater> ("Water").Waterbtn = Add<water> ("Drink", hud).gameObject;

		Add<enterINDen> ("Den");
		var den = Add<DenFamilyController> ("DenFamily");
		den.Playeranim = playerAnim;
		den.player = playerControl;
		// The mate and child are top-level AIfriendC objects, each with its own Animation, which
		// the den controller drives alongside the player's.
		den.mate = Add<AIfriendC> ("Mate");
		den.Mateanim = den.mate.gameObject.AddComponent<Animation> ();
		den.child = Add<AIfriendC> ("Child");
		den.Childanim = den.child.gameObject.AddComponent<Animation> ();
		den.RestingMarker = Obj ("RestingMarker");
		den.pati = Obj ("DenPanel", hud);
		Btn ("Sleep", den.pati, den.sleep);
		Btn ("Stay", den.pati, den.stayinDen);
		Btn ("Sit", den.pati, den.SitinDen);

		// The energy script and the Rotate script share the Pickup object; the test checks both
		// the fuel flag and the turning.
		Add<energy> ("Pickup").gameObject.AddComponent<Rotate> ();
	}
}
