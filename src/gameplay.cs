/*
 * Runs one mission scene of a two-track level campaign. Start resets the static animal tallies and
 * the HUD, loads progress from PlayerPrefs and hides every enemy. Then Update, every frame,
 * enables the enemy set for the current level, refreshes the tally text and checks that level's
 * win rule. A win runs successwait, which adds 300 to the saved total score and calls
 * CompleteMission to advance the active track and reload the scene, so each level begins from a
 * fresh Start. The public static counters and flags are only read, reset or cleared in this class.
 * The remaining public methods handle the info panels, the pause menu, restart and menu
 * navigation.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class gameplay : MonoBehaviour
{

	/// <summary>
	/// Each frame that Update finds this true, it starts failwind once and clears the flag.
	/// </summary>
	public static bool playerdead;
	public float myTimer;
	public int EnemyLeft;

	public GameObject Success;
	public GameObject info;
	public GameObject info1;
	public GameObject pause;

	public GameObject AllCanvases;
	public int TotalScore;
	public GameObject cfpp;
	public Text totalScoreScene;
	/// <summary>
	/// Per-animal tallies that Update compares with each level's targets. They are static, so they
	/// outlive the scene reloads done by CompleteMission and Restart, and Start and CompleteMission
	/// zero them.
	/// </summary>
	public static int horse;
	public static int hare;
	public static int zebra;
	public static int gazelle;
	public static int fox;
	public static int lion;
	public static int tiger;
	public static int cheeta;
	public static int wolf;
	public static int crocodile;
	public static int snake;
	public static int jaguar;
	public static int elephant;
	public static int boar;
	public static int bison;
	public static int gorila;
	public static int sheep;
	public static int hen;
	public static int rhino;
	public static int duck;
	public static int buffalo;
	public static int deer;
	public static int giraffe;
	private GameObject mainModel;

	/// <summary>
	/// Slots are assigned per level, not per animal. For example, M1 level 3 writes slots 1 and 2,
	/// level 4 writes slots 3 and 4, and M1 level 10 writes slot 19, so the array needs at least 20
	/// entries.
	/// </summary>
	public Text[] targettext;
	/// <summary>
	/// M2 shows Images[level-1]. M1 shows Images[0] on level 1 and Images[level-2] from level 3
	/// onward, while level 2 hides them all.
	/// </summary>
	public GameObject[] Images;
	/// <summary>
	/// Start hides every entry, and each level then enables a fixed subset. M1 level 6 reaches
	/// index 24, so at least 25 entries are needed.
	/// </summary>
	public GameObject[] Enemy;
	public GameObject[] Animals;
	public GameObject Animalsicon;
	/// <summary>
	/// Paired with Animals by index. The hide loops run to Animalsinfo.Length, so Animals must be
	/// at least as long.
	/// </summary>
	public GameObject[] Animalsinfo;
	public GameObject infoCanvas;
	public GameObject inappPanel;
	public GameObject Leaves;
	public GameObject moreGames;
	public GameObject Map;
	public GameObject HealthTimerCanvas;
	public GameObject BackBtn;
	/// <summary>
	/// Every renderer gets texture[setTexture] each frame. setTexture is the saved "setTexture"
	/// preference, which is 0 when the key was never saved.
	/// </summary>
	public Renderer[] TigerForText;
	public Texture2D[] texture;
	private indexinfo indexscript;
	public GameObject SceneCam;
	public GameObject InfoCam;
	public Text infotxt;
	/// <summary>
	/// Currentlevel is the M1 track's progress, kept under the "Level" key; Currentlevel1 is the M2
	/// track under "Level1". Once Start passes its Instance check, both are overwritten from
	/// PlayerPrefs.
	/// </summary>
	public int Currentlevel = 1;
	public int Currentlevel1 = 1;
	/// <summary>
	/// First-run markers. A value below 2 (0 when the key is missing) makes Start force that
	/// track's level to 1 and then store 2, so the forced reset happens once per track.
	/// </summary>
	public int startlevel = 1;
	public int startlevel1 = 1;
	public Transform[] Tiger;
	public GameObject TigerMate;
	/// <summary>
	/// Each frame Update sees this true, it adds 300 to the saved total and the score text, then
	/// clears the flag.
	/// </summary>
	public static bool Isdead = false;
	private int setTexture;
	private float dist;
	public static bool find;
	private bool skybox = true;
	public static int restart;
	public static bool leaf;

	public static gameplay Instance;

	private float sec;

	public allAds allAdsObj;

	public bool adsOff;
	public bool adsTrig;

	Color col;

	/// <summary>
	/// i and j are one-shot latches in Update. Usually i guards enabling a level's enemies and j
	/// guards starting successwait, so neither repeats on later frames; on M1 level 2 the roles
	/// swap. m is only reset.
	/// </summary>
	int i, j, m;
	int sky;
	int time;




	void Start ()
	{
		// Ads are requested before the Instance check, so even a duplicate component that returns
		// early shows the loading ad.
		adsOff = GameDataExample.IsBoostPurchased;

		allAdsObj = FindObjectOfType (typeof(allAds)) as allAds;

		if (!adsOff) {
			
			allAdsObj.showAllAds ("loading");
		}

		col = new Color ();

		// A second component returns here and skips all setup. After a scene reload the old
		// Instance refers to a destroyed object, which Unity's equality treats as null, so the new
		// component takes over.
		if (Instance == null) {
			
			Instance = this;
		} else {
			return;
		}

		// Restores normal time in case the scene was reloaded while exit had set timeScale to 0.
		Time.timeScale = 1;

		find = false;
		leaf = false;

		horse = 0;
		hare = 0;
		zebra = 0;
		gazelle = 0;
		fox = 0;
		lion = 0;
		tiger = 0;
		cheeta = 0;
		wolf = 0;
		crocodile = 0;
		jaguar = 0;
		elephant = 0;
		boar = 0;
		bison = 0;
		snake = 0;
		gorila = 0;
		sheep = 0;
		buffalo = 0;
		rhino = 0;
		hen = 0;
		giraffe = 0;
		deer = 0;
		duck = 0;


		RenderSettings.fog = true;


		indexscript = FindObjectOfType (typeof(indexinfo)) as indexinfo;
		info.SetActive (false);
		info1.SetActive (false);
		// Every enemy starts hidden; Update enables the subset for the current level.
		for (int i = 0; i < Enemy.Length; i++) {
			Enemy [i].SetActive (false);
		}

		Map.SetActive (true);
		for (int j = 0; j < Animals.Length; j++) {
			Animals [j].SetActive (false);
			Animalsinfo [j].SetActive (false);
		}

		for (int h = 0; h < Images.Length; h++) {
			Images [h].SetActive (false);
		}

		BackBtn.SetActive (false);
		Tiger [1].gameObject.SetActive (false);
		infoCanvas.SetActive (false);
		SceneCam.SetActive (true);
		InfoCam.SetActive (false);

		// GetInt returns 0 for a missing key, so a first run shows a total of 0.
		TotalScore = PlayerPrefs.GetInt ("Totalscore");
		totalScoreScene.text = TotalScore.ToString ();

		Success.SetActive (false);
		pause.SetActive (false);

		startlevel = PlayerPrefs.GetInt ("StartLevel");
		startlevel1 = PlayerPrefs.GetInt ("StartLevel1");

		Currentlevel = PlayerPrefs.GetInt ("Level");
		Currentlevel1 = PlayerPrefs.GetInt ("Level1");
			
		// SceneSelection picks the track: "M1" uses Level and StartLevel, while "M2" uses Level1
		// and StartLevel1.
		if (PlayerPrefs.GetString ("SceneSelection") == "M1" && (startlevel < 2)) 
		{
			
			// Example: on the first M1 run StartLevel is missing, which reads as 0 and is below 2.
			// Level is forced to 1, Currentlevel becomes 1, and StartLevel is stored as 2, so
			// later loads keep the saved level.
			Currentlevel = PlayerPrefs.GetInt ("Level");
			PlayerPrefs.SetInt ("Level", 1);
			Currentlevel = PlayerPrefs.GetInt ("Level");

			PlayerPrefs.SetInt ("StartLevel", 2);
		}


		if (PlayerPrefs.GetString ("SceneSelection") == "M2" && (startlevel1 < 2)) 
		{
			Currentlevel1 = PlayerPrefs.GetInt ("Level1");
			print (Currentlevel);
			PlayerPrefs.SetInt ("Level1", 1);
			Currentlevel1 = PlayerPrefs.GetInt ("Level1");
			PlayerPrefs.SetInt ("StartLevel1", 2);
		}
	}

	// Update is called once per frame
	void Update ()
	{
		print (startlevel1);
		 
		// Read every frame, so a texture choice stored elsewhere takes effect without a reload.
		// The stored value must be a valid index into texture.
		setTexture = PlayerPrefs.GetInt ("setTexture");

		for (int i = 0; i < TigerForText.Length; i++) {
			TigerForText [i].material.mainTexture = texture [setTexture];
		}


		// Tiger[1] is shown from level 3 of the active track onward and hidden below it.
		if (PlayerPrefs.GetString ("SceneSelection") == "M1") 
		{
			if (Currentlevel < 3) 
			{
				Tiger [1].gameObject.SetActive (false);	

			}
			else
			{
				Tiger [1].gameObject.SetActive (true);	
			}
		}



		if (PlayerPrefs.GetString ("SceneSelection") == "M2") 
		{
			if (Currentlevel1 < 3) 
			{
				Tiger [1].gameObject.SetActive (false);	

			} 
			else 
			{
				Tiger [1].gameObject.SetActive (true);	
			}
		}



		// Only the block matching the current level acts. Each block enables its enemies once,
		// shows its objective panel, refreshes the counters and starts successwait once when the
		// targets are met.
		if (PlayerPrefs.GetString ("SceneSelection") == "M1") 
		{

			if (Currentlevel == 1) 
			{

				if (i == 0) 
				{
					
					Enemy [0].SetActive (true);
					Enemy [1].SetActive (true);
					Enemy [2].SetActive (true);
					i = 1;
				}

				Images [0].SetActive (true);
				// The win needs duck to equal exactly 2, and the text shows the raw count.
				targettext [0].text = (duck).ToString ();

				if (duck == 2) 
				{
					if (j == 0) 
					{
						StartCoroutine ("successwait");


						j = 1;
					}
				}
			}

			if (Currentlevel == 2) 
			{

				// Level 2 is a find-the-mate objective. TigerMate is shown and infogame is started
				// once under the j latch, while i guards the success.
				if (j == 0) 
				{
					TigerMate.gameObject.SetActive (true);
					StartCoroutine ("infogame");
					j = 1;
				}

				for (int i = 0; i < Images.Length; i++) 
				{
					Images [i].SetActive (false);
				}

				// The win comes when Tiger[0] is within 10 units of TigerMate. find is set true
				// just before successwait starts.
				dist = Vector3.Distance (Tiger [0].transform.position, TigerMate.transform.position);

				if (dist < 10f) 
				{
					print (Currentlevel);
					if (i == 0) 
					{
						

						find = true;
						StartCoroutine ("successwait");
						i = 1;
					}
				}
			}

			if (Currentlevel == 3) 
			{

				if (i == 0) 
				{
					
					Enemy [3].SetActive (true);
					Enemy [4].SetActive (true);
					Enemy [5].SetActive (true);
					Enemy [6].SetActive (true);
					i = 1;
				}

				Images [1].SetActive (true);
				// Text is refreshed only while a count is below 2, so it stops at 1. For example,
				// if duck goes 0, 1, 2, the display reads 0, then 1, and stays at 1. The win needs
				// one duck and one hen.
				if (duck < 2) 
				{
					targettext [1].text = (duck).ToString ();
				}
				if (hen < 2) 
				{
					targettext [2].text = (hen).ToString ();
				}

				if (duck >= 1 && hen >= 1) 
				{
					if (j == 0) 
					{
						StartCoroutine ("successwait");

						j = 1;
					}
				}
			}

			if (Currentlevel == 4) 
			{

				if (i == 0) {

					Enemy [3].SetActive (true);
					Enemy [4].SetActive (true);
					Enemy [5].SetActive (true);
					Enemy [6].SetActive (true);
					Enemy [7].SetActive (true);
					Enemy [8].SetActive (true);
					Enemy [9].SetActive (true);
					i = 1;
				}

				Images [2].SetActive (true);
				if (gazelle < 2)
					targettext [3].text = (gazelle).ToString ();
				if (fox < 2)
					targettext [4].text = (fox).ToString ();

				if (gazelle >= 1 && fox >= 1) {
					if (j == 0) {
						StartCoroutine ("successwait");

						j = 1;
					}
				}
			}

			if (Currentlevel == 5) {

				if (i == 0) {

					Enemy [6].SetActive (true);
					Enemy [7].SetActive (true);
					Enemy [8].SetActive (true);
					Enemy [9].SetActive (true);
					Enemy [10].SetActive (true);
					Enemy [11].SetActive (true);
					Enemy [12].SetActive (true);
					i = 1;
				}

				Images [3].SetActive (true);
				if (gazelle < 2)
					targettext [5].text = (gazelle).ToString ();
				if (fox < 2)
					targettext [6].text = (fox).ToString ();
				if (zebra < 2)
					targettext [7].text = (zebra).ToString ();

				if (gazelle >= 1 && fox >= 1 && zebra >= 1) {
					if (j == 0) {
						StartCoroutine ("successwait");

						j = 1;
					}
				}
			}

			if (Currentlevel == 6) 
			{

				if (i == 0) 
				{

					Enemy [4].SetActive (true);
					Enemy [5].SetActive (true);
					Enemy [6].SetActive (true);
					Enemy [7].SetActive (true);
					Enemy [10].SetActive (true);
					Enemy [11].SetActive (true);
					Enemy [12].SetActive (true);
					Enemy [13].SetActive (true);
					Enemy [14].SetActive (true);
					Enemy [15].SetActive (true);
					Enemy [22].SetActive (true);
					Enemy [23].SetActive (true);
					Enemy [24].SetActive (true);
					i = 1;
				}

				Images [4].SetActive (true);
				if (fox < 3)
					targettext [8].text = (fox).ToString ();
				if (elephant < 2)
					targettext [9].text = (elephant).ToString ();

				// The fox display runs up to 2 here because it updates while fox < 3. The win
				// needs two foxes and one elephant.
				if (elephant >= 1 && fox >= 2) 
				{
					if (j == 0) 
					{
						StartCoroutine ("successwait");

						j = 1;
					}
				}
			}

			if (Currentlevel == 7) 
			{
				if (i == 0) 
				{

					Enemy [7].SetActive (true);
					Enemy [12].SetActive (true);
					Enemy [13].SetActive (true);
					Enemy [0].SetActive (true);
					Enemy [4].SetActive (true);
					Enemy [5].SetActive (true);
					i = 1;
				}

				Images [5].SetActive (true);
				if (elephant < 2)
					targettext [10].text = (elephant).ToString ();
				if (rhino < 2)
					targettext [11].text = (rhino).ToString ();

				if (elephant >= 1 && rhino >= 1) 
				{
					if (j == 0) 
					{
						StartCoroutine ("successwait");

						j = 1;
					}
				}
			}

			if (Currentlevel == 8) 
			{
				if (i == 0) 
				{

					Enemy [3].SetActive (true);
					Enemy [4].SetActive (true);
					Enemy [5].SetActive (true);
					Enemy [6].SetActive (true);
					Enemy [7].SetActive (true);
					Enemy [10].SetActive (true);
					Enemy [12].SetActive (true);
					Enemy [14].SetActive (true);
					Enemy [15].SetActive (true);
					i = 1;
				}

				Images [6].SetActive (true);
				if (gazelle < 2)
					targettext [12].text = (gazelle).ToString ();
				if (cheeta < 2)
					targettext [13].text = (cheeta).ToString ();
				if (tiger < 2)
					targettext [14].text = (tiger).ToString ();

				if (gazelle >= 1 && cheeta >= 1 && tiger >= 1) {
					if (j == 0) {
						StartCoroutine ("successwait");

						j = 1;
					}
				}
			}

			if (Currentlevel == 9) 
			{
				if (i == 0) 
				{

					Enemy [6].SetActive (true);
					Enemy [7].SetActive (true);
					Enemy [3].SetActive (true);
					Enemy [4].SetActive (true);
					Enemy [10].SetActive (true);
					Enemy [11].SetActive (true);
					Enemy [12].SetActive (true);
					Enemy [13].SetActive (true);
					Enemy [14].SetActive (true);
					Enemy [15].SetActive (true);
					Enemy [17].SetActive (true);
					i = 1;
				}

				Images [7].SetActive (true);
				if (buffalo < 2)
					targettext [15].text = (buffalo).ToString ();
				if (elephant < 2)
					targettext [16].text = (elephant).ToString ();

				if (buffalo >= 1 && elephant >= 1) 
				{
					if (j == 0) 
					{
						StartCoroutine ("successwait");

						j = 1;
					}
				}
			}

			if (Currentlevel == 10) 
			{
				if (i == 0) 
				{

					Enemy [6].SetActive (true);
					Enemy [7].SetActive (true);
					Enemy [3].SetActive (true);
					Enemy [4].SetActive (true);
					Enemy [10].SetActive (true);
					Enemy [11].SetActive (true);
					Enemy [12].SetActive (true);
					Enemy [13].SetActive (true);
					Enemy [14].SetActive (true);
					Enemy [15].SetActive (true);
					Enemy [16].SetActive (true);
					Enemy [17].SetActive (true);
					i = 1;
				}

				Images [8].SetActive (true);
				if (cheeta < 2)
					targettext [17].text = (cheeta).ToString ();
				if (tiger < 2)
					targettext [18].text = (tiger).ToString ();
				if (lion < 2)
					targettext [19].text = (lion).ToString ();

				if (cheeta >= 1 && lion >= 1 && tiger >= 1) 
				{
					if (j == 0) 
					{
						StartCoroutine ("successwait");

						j = 1;
					}
				}
			}
		}

		if(PlayerPrefs.GetString("SceneSelection") == "M2")
		{

			if (Currentlevel1 == 1) 
			{

				if (i == 0) 
				{
					
					Enemy [0].SetActive (true);
					Enemy [1].SetActive (true);
					i = 1;
				}
				Images [0].SetActive (true);
				if (duck < 3) 
				{
					targettext [0].text = (duck).ToString ();
				}

				// Unlike M1 level 1, a single duck wins here, and the text keeps updating up to 2.
				if (duck >= 1) 
				{
					if (j == 0) 
					{
						StartCoroutine ("successwait");

						j = 1;
					}
				}
			}

			if (Currentlevel1 == 2) 
			{

				if (i == 0) 
				{
					Enemy [2].SetActive (true);
					Enemy [3].SetActive (true);
					Enemy [4].SetActive (true);
					Enemy [5].SetActive (true);
					Enemy [6].SetActive (true);
					i = 1;
				}
				Images [1].SetActive (true);
				if (deer < 2)
					targettext [1].text = (deer).ToString ();
				if (hen < 3)
					targettext [2].text = (hen).ToString ();

				// The win needs one deer and two hens; the hen text updates while hen < 3.
				if (deer >= 1 && hen >= 2) 
				{
					if (j == 0) 
					{
						StartCoroutine ("successwait");

						j = 1;
					}
				}
			}

			if (Currentlevel1 == 3) 
			{

				if (i == 0) 
				{

					Enemy [7].SetActive (true);
					Enemy [8].SetActive (true);
					Enemy [12].SetActive (true);
					Enemy [10].SetActive (true);
					Enemy [11].SetActive (true);
					Enemy [12].SetActive (true);
					i = 1;
				}
				Images [2].SetActive (true);
				if (horse < 2)
					targettext [3].text = (horse).ToString ();
				if (deer < 2)
					targettext [4].text = (deer).ToString ();

				if (horse >= 1 && deer >= 1) 
				{
					if (j == 0) 
					{
						StartCoroutine ("successwait");

						j = 1;
					}
				}
			}

			if (Currentlevel1 == 4) 
			{

				if (i == 0) 
				{

					Enemy [10].SetActive (true);
					Enemy [11].SetActive (true);
					Enemy [12].SetActive (true);
					Enemy [13].SetActive (true);
					Enemy [18].SetActive (true);
					Enemy [15].SetActive (true);
					Enemy [16].SetActive (true);
					i = 1;
				}
				Images [3].SetActive (true);
				if (zebra < 2)
					targettext [5].text = (zebra).ToString ();
				if (snake < 2)
					targettext [6].text = (snake).ToString ();

				if (zebra >= 1 && snake >= 1) 
				{
					if (j == 0) 
					{
						StartCoroutine ("successwait");

						j = 1;
					}
				}
			}

			if (Currentlevel1 == 5) 
			{

				if (i == 0) 
				{

					Enemy [10].SetActive (true);
					Enemy [11].SetActive (true);
					Enemy [12].SetActive (true);
					Enemy [13].SetActive (true);
					Enemy [14].SetActive (true);
					Enemy [15].SetActive (true);
					Enemy [17].SetActive (true);
					i = 1;
				}
				Images [4].SetActive (true);
				if (snake < 2)
					targettext [7].text = (snake).ToString ();
				if (jaguar < 2)
					targettext [8].text = (jaguar).ToString ();

				if (snake >= 1 && jaguar >= 1) 
				{
					if (j == 0) 
					{
						StartCoroutine ("successwait");

						j = 1;
					}
				}
			}

			if (Currentlevel1 == 6) 
			{

				if (i == 0) 
				{

					Enemy [10].SetActive (true);
					Enemy [11].SetActive (true);
					Enemy [12].SetActive (true);
					Enemy [18].SetActive (true);
					Enemy [19].SetActive (true);
					Enemy [20].SetActive (true);
					Enemy [21].SetActive (true);
					i = 1;
				}

				Images [5].SetActive (true);
				if (jaguar < 2)
					targettext [9].text = (jaguar).ToString ();
				if (elephant < 2)
					targettext [10].text = (elephant).ToString ();

				if (jaguar >= 1 && elephant >= 1) 
				{
					if (j == 0) 
					{
						StartCoroutine ("successwait");

						j = 1;
					}
				}
			}

			if (Currentlevel1 == 7) 
			{
				if (i == 0) 
				{

					Enemy [13].SetActive (true);
					Enemy [14].SetActive (true);
					Enemy [15].SetActive (true);
					Enemy [16].SetActive (true);
					Enemy [17].SetActive (true);
					Enemy [18].SetActive (true);
					Enemy [19].SetActive (true);
					i = 1;
				}

				Images [6].SetActive (true);
				if (snake < 3)
					targettext [11].text = (snake).ToString ();
				if (giraffe < 2)
					targettext [12].text = (giraffe).ToString ();

				// The win needs two snakes and one giraffe.
				if (snake >= 2 && giraffe >= 1) 
				{
					if (j == 0) 
					{

						StartCoroutine ("successwait");

						j = 1;
					}
				}
			}

			if (Currentlevel1 == 8) 
			{
				if (i == 0) 
				{

					Enemy [13].SetActive (true);
					Enemy [14].SetActive (true);
					Enemy [15].SetActive (true);
					Enemy [16].SetActive (true);
					Enemy [17].SetActive (true);
					Enemy [18].SetActive (true);
					Enemy [19].SetActive (true);
					Enemy [22].SetActive (true);
					i = 1;
				}

				Images [7].SetActive (true);
				if (snake < 2)
					targettext [13].text = (snake).ToString ();
				if (tiger < 2)
					targettext [14].text = (tiger).ToString ();

				if (snake >= 1 && tiger >= 1) 
				{
					if (j == 0) 
					{

						StartCoroutine ("successwait");

						j = 1;
					}
				}
			}
		}

		if (Isdead == true) 
		{
			// Score is read, increased and written back through PlayerPrefs, so the +300 is saved
			// at once and survives the reload.
			int totalscore = PlayerPrefs.GetInt ("Totalscore");
			PlayerPrefs.SetInt ("Totalscore", (totalscore + 300));
			TotalScore = PlayerPrefs.GetInt ("Totalscore");
			totalScoreScene.text = TotalScore.ToString ();
			Isdead = false;
		}

		if (playerdead == true) 
		{
			// The flag is cleared right after starting failwind so the next frame does not start
			// it again.
			StartCoroutine ("failwind");
			playerdead = false;
		}
	}


	/// <summary>
	/// Shows the model and info page for one animal chosen in the icon grid and offers the back
	/// button, which BackToIcon reverses. indexno must be valid in both Animals and Animalsinfo.
	/// </summary>
	public void animalInfoFunction(int indexno)
	{

		Animals [indexno].SetActive (true);
		Animalsinfo [indexno].SetActive (true);
		Animalsicon.SetActive (false);
		BackBtn.SetActive (true);
	}


	/// <summary>
	/// Closes the screen opened by InfoPanelOpen. It restores fog, the scene camera, the HUD, the
	/// map, the player's HealthBarC and cfpp, and sets timeScale back to 1.
	/// </summary>
	public void EndAllinfo()
	{

		RenderSettings.fog = true;	
		infoCanvas.SetActive (false);
		Animals [12].SetActive (false);
		SceneCam.SetActive (true);	
		InfoCam.SetActive (false);
		HealthTimerCanvas.SetActive (true);
		Map.SetActive (true);


		Tiger [0].GetComponent<HealthBarC> ().enabled = true;
		cfpp.SetActive (true);

		Time.timeScale = 1;
	}


	/// <summary>
	/// Info tab: shows the icon grid and hides every animal model and page, the in-app panel and
	/// Animals[14].
	/// </summary>
	public void AnimalIconsPanel()
	{
		infotxt.text = "Info";
		moreGames.SetActive (false);
		Animalsicon.SetActive (true);
		for (int i = 0; i < Animalsinfo.Length; i++) {
			Animals [i].SetActive (false);
			Animalsinfo [i].SetActive (false);
		}
		inappPanel.SetActive (false);
		Animals [14].SetActive (false);
	}


	/// <summary>
	/// Textures tab: the loop hides every model and Animals[14] is then re-enabled, so it is the
	/// only model shown beside the in-app panel. The back button is hidden.
	/// </summary>
	public void InappPanel()
	{
		inappPanel.SetActive (true);
		moreGames.SetActive (false);
		infotxt.text = "Textures";
		for (int i = 0; i < Animalsinfo.Length; i++) {
			Animals [i].SetActive (false);
			Animalsinfo [i].SetActive (false);
		}

		Animals [14].SetActive (true);
		Animalsicon.SetActive (false);
		BackBtn.SetActive (false);
	}


	/// <summary>
	/// Games tab: shows moreGames and hides the icons, models, pages, in-app panel and Animals[12].
	/// </summary>
	public void moreGamesPanel()
	{
		infotxt.text = "Games";
		moreGames.SetActive (true);
		for (int i = 0; i < Animalsinfo.Length; i++) {
			Animals [i].SetActive (false);
			Animalsinfo [i].SetActive (false);
		}
		Animalsicon.SetActive (false);
		BackBtn.SetActive (false);
		inappPanel.SetActive (false);
		Animals [12].SetActive (false);
	}

	/// <summary>
	/// Switches to the info camera and the icon tab, and turns off fog, the HUD, the map, the
	/// player's HealthBarC and cfpp. It leaves timeScale unchanged, while EndAllinfo later sets it
	/// to 1.
	/// </summary>
	public void InfoPanelOpen()
	{
		RenderSettings.fog = false;	
		print ("open");
		if (!adsOff) {
			allAdsObj.showAllAds ("moregames");
		}
		infoCanvas.SetActive (true);
		InfoCam.SetActive (true);
		SceneCam.SetActive (false);

		AnimalIconsPanel ();
		HealthTimerCanvas.SetActive (false);
		Map.SetActive (false);
		Tiger [0].GetComponent<HealthBarC> ().enabled = false;

		cfpp.SetActive (false);

	}


	/// <summary>
	/// Returns from a single animal page to the icon grid by hiding every model and page.
	/// </summary>
	public void BackToIcon()
	{
		for(int i=0;i < Animalsinfo.Length;i++)
		{
			Animals[i].SetActive(false);
			Animalsinfo[i].SetActive(false);
		}
		Animalsicon.SetActive(true);
		BackBtn.SetActive(false);
	}
	 

	/// <summary>
	/// Advances the active track by one level, saves both level keys, resets the tallies and
	/// latches, and reloads the scene so the next level starts in Start. Example: on M2 at level 4,
	/// Level1 is saved as 5, and Level is rewritten with its own stored value.
	/// </summary>
	public void CompleteMission()
	{
		Currentlevel = PlayerPrefs.GetInt ("Level");
		TigerMate.SetActive (false);

		for (int i = 0; i < Enemy.Length; i++) {
			Enemy [i].SetActive (false);
		}

		print ("b");

		if (PlayerPrefs.GetString ("SceneSelection") == "M2") 
		{
			Currentlevel1 = Currentlevel1 + 1;
		}
		if (PlayerPrefs.GetString ("SceneSelection") == "M1") 
		{
			Currentlevel = Currentlevel + 1;
		}

		PlayerPrefs.SetInt ("Level", Currentlevel);
		PlayerPrefs.SetInt ("Level1", Currentlevel1);

		Currentlevel = PlayerPrefs.GetInt ("Level");

		Success.SetActive (false);

		for (int i = 0; i < Images.Length; i++) {
			Images [i].SetActive (false);
		}

		// Zeroed here as well as in Start because static fields outlive the scene reload.
		horse = 0;
		hare = 0;
		zebra = 0;
		gazelle = 0;
		fox = 0;
		lion = 0;
		tiger = 0;
		cheeta = 0;
		wolf = 0;
		crocodile = 0;
		jaguar = 0;
		elephant = 0;
		boar = 0;
		bison = 0;
		snake = 0;
		gorila = 0;
		giraffe = 0;
		sheep = 0;
		buffalo = 0;
		rhino = 0;
		hen = 0;
		deer = 0;
		duck = 0;

		find = false;

		i = 0;
		j = 0;
		m = 0;

		// Reloads the active scene; from here on, the new scene's Start takes over.
		Application.LoadLevel (Application.loadedLevel);
	}



	/// <summary>
	/// Started once per level by Update. After 3 s it adds 300 to the saved total and shows
	/// Success. After 1 s more it shows an ad unless adsOff is set, then calls CompleteMission.
	/// WaitForSeconds counts scaled time, so pausing with exit holds the sequence.
	/// </summary>
	IEnumerator successwait()
	{
		print ("win");

		yield return new WaitForSeconds (3);

		TotalScore = PlayerPrefs.GetInt ("Totalscore");

		PlayerPrefs.SetInt ("Totalscore", TotalScore + 300);

		Success.SetActive (true);

		yield return new WaitForSeconds (1);

		if (!adsOff) {
			allAdsObj.showAllAds ("success");
		}

		CompleteMission ();
	}


	/// <summary>
	/// Shows the fail ad unless adsOff is set, waits 2 s of scaled time, then replays the same
	/// level through Restart.
	/// </summary>
	IEnumerator failwind()
	{
		if (!adsOff) {
			allAdsObj.showAllAds ("fail");
		}

		yield return new WaitForSeconds (2); 

		Restart ();
	}


	/// <summary>
	/// Each of these three methods opens a fixed store page through Application.OpenURL and changes
	/// nothing else.
	/// </summary>
	public void FuriousTiger ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.solnovik.furious.tiger");
	}

	public void FuriousBear()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.solnovik.bear.furious");
	}


	public void Furiousdragon()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.solnovik.wolf.furious");
	}


	/// <summary>
	/// Sets leaf and shows Leaves, then clears leaf after 40 s of scaled time; Leaves itself stays
	/// active.
	/// </summary>
	IEnumerator Activeleaves()
	{
		leaf = true;
		Leaves.SetActive (true);
		yield return new WaitForSeconds (40);
		leaf = false;
	}


	/// <summary>
	/// Started from M1 level 2. After 1 s it shows info when Currentlevel is 2 or info1 when it is
	/// 9, checking only the M1 counter. After 3 s more it hides both and sets timeScale to 1.
	/// </summary>
	IEnumerator infogame()
	{
		yield return new WaitForSeconds (1);
		if (Currentlevel == 2) {
			info.SetActive (true);
		}

		if (Currentlevel == 9) {
			info1.SetActive (true);
		}
		yield return new WaitForSeconds (3);
		Time.timeScale = 1;
		info.SetActive (false);
		info1.SetActive (false);
				
	}



	/// <summary>
	/// Opens the pause menu. It hides the canvases, map and cfpp, disables the player's HealthBarC
	/// and freezes scaled time; Resume undoes each step.
	/// </summary>
	public void exit()
	{
		TotalScore = PlayerPrefs.GetInt ("Totalscore");
		pause.SetActive (true);
		cfpp.SetActive (false);
		AllCanvases.SetActive (false);
		Tiger [0].GetComponent<HealthBarC> ().enabled = false;
		Map.SetActive (false);

		Time.timeScale = 0;
	}

	public void Resume()
	{
		Time.timeScale = 1;
		pause.SetActive (false);
		cfpp.SetActive (true);	
		AllCanvases.SetActive (true);
		Tiger [0].GetComponent<HealthBarC> ().enabled = true;
		Map.SetActive (true);
	}

	/// <summary>
	/// Stores Restart as 1 and reloads the current scene. The level keys are left unchanged, so the
	/// same level replays.
	/// </summary>
	public void Restart()
	{
		Currentlevel = PlayerPrefs.GetInt ("Level");
		PlayerPrefs.SetInt ("Restart", 1);
		Application.LoadLevel (Application.loadedLevel);
	}

	public void mainmenu()
	{
		// Loads the scene at build index 0.
		Application.LoadLevel (0);
	}


}
