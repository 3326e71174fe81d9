/*
 * Runs a loading screen that shows ads unless the boost is purchased, displays one random tip and
 * fills a progress image every frame. Once the bar is nearly full, the loading text gives way to a
 * tap prompt and button, and runscene then loads the level stored in preferences.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.Events;
public class loading : MonoBehaviour {
	// Use this for initialization
	public Image im;

	public Text[] tips;
	public GameObject tapbtn;

	public Text loadingtxt,taptxt;
	public allAds Allads;


	public bool adsOff;
	void Start () 
	{
		adsOff = GameDataExample.IsBoostPurchased;
		Allads = FindObjectOfType(typeof(allAds)) as allAds;

		if (!adsOff) {
			Allads.showAllAds ("moregames");
		}

		for (int i = 0; i < tips.Length; i++) 
		{
			tips[i].gameObject.SetActive(false);
			
		}	
		// The integer range excludes 9, so tips needs at least nine entries.
		int r = UnityEngine.Random.Range (0, 9);
		tips [r].gameObject.SetActive (true);
		tapbtn.SetActive (false);
		loadingtxt.gameObject.SetActive (true);
		taptxt.gameObject.SetActive (false);
	}

	// Update is called once per frame
	void Update () 
	{
		// The fill grows per frame, so it passes 0.99 after about 496 frames.
		im.fillAmount += .002f;  
		if (im.fillAmount > 0.99) 
		{
			loadingtxt.gameObject.SetActive (false);
			taptxt.gameObject.SetActive (true);
			tapbtn.SetActive (true);
		}
			
	}
	public void runscene()
	{	
		// Any value other than M1 or M2 loads nothing.
		if (PlayerPrefs.GetString ("SceneSelection") == "M1") {  
			Application.LoadLevel (3);  
		} 
		if (PlayerPrefs.GetString ("SceneSelection") == "M2") {  
			Application.LoadLevel (4);  
		} 
	}
}
