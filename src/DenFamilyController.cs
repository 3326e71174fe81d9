/*
 * Toggles the player, mate and child between active and resting or sleeping in the den, and shows
 * pati only while enterINDen.denEntrance is true. sleep, stayinDen and SitinDen each flip their
 * own bool, so successive calls alternate between entering and leaving that pose, independently of
 * the other two. While a pose holds, the mate and child controllers are disabled; only sleep also
 * disables the player.
 */
using UnityEngine;
using System.Collections;

public class DenFamilyController : MonoBehaviour {
	public Animation Playeranim;
	bool sleepplayer=false;
	bool stayFamily=false;
	public Animation Mateanim;
	public Animation Childanim;
	public AIfriendC mate;
	public AIfriendC child;
	public PlayerAnimationC player;
	public GameObject pati;
	public GameObject RestingMarker;
	bool Sit=false;
	void Start () {
		pati.SetActive (false);
	}

	void Update () {
		if (enterINDen.denEntrance == true) {
			pati.SetActive (true);
		}
		if (enterINDen.denEntrance == false) {
			pati.SetActive (false);
		}
	}
	public void sleep () {
		// The first call starts resting; a second call wakes everyone and re-enables the
		// controllers.
		sleepplayer = ! sleepplayer;
		if (sleepplayer) {
			RestingMarker.SetActive (false);
			Playeranim.Play ("StartRest");
			Mateanim.Play ("StartRest");
			Childanim.Play ("StartRest");
			StartCoroutine (startsleep ());
			player.enabled=false;
			mate.enabled=false;
			child.enabled=false;
		} 
		if (sleepplayer == false) {
			RestingMarker.SetActive (true);
			Playeranim.Play ("EndRest");
			Mateanim.Play ("EndRest");
			Childanim.Play ("EndRest");
			player.enabled=true;
			mate.enabled=true;
			child.enabled=true;
		}

	}
	public void stayinDen () {
		stayFamily = ! stayFamily;

		if (stayFamily) {
			Mateanim.Play ("StartRest");
			Childanim.Play ("StartRest");
			mate.enabled=false;
			child.enabled=false;
		} else {
			mate.enabled=true;
			child.enabled=true;
			Mateanim.Play ("EndRest");
			Childanim.Play ("EndRest");
			mate.enabled=true;
			child.enabled=true;
		}

	}
	public void SitinDen () {
		Sit = ! Sit;
		
		if (Sit) {
			Playeranim.Play ("Rest");
			Mateanim.Play ("Rest");
			Childanim.Play ("Rest");
			mate.enabled=false;
			child.enabled=false;
		} else {
			mate.enabled=true;
			child.enabled=true;
			Playeranim.Play ("End Rest");
			Mateanim.Play ("End Rest");
			Childanim.Play ("End Rest");
			mate.enabled=true;
			child.enabled=true;
		}
		
	}
	/// <summary>
	/// Runs one second after StartRest so that Go To Sleep follows it; sleep starts a new one each
	/// time it starts resting.
	/// </summary>
	IEnumerator startsleep () {
		yield return new WaitForSeconds (1);
		// Woken within the second: the family stays awake.
		if (sleepplayer) {
			Playeranim.Play ("Go To Sleep");
			Mateanim.Play ("Go To Sleep");
			Childanim.Play ("Go To Sleep");
		}
	}
}
