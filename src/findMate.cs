/*
 * Plays the celebration when gameplay.find is set: it clears find so the branch runs a single time
 * per signal, shows love and jashn, plays attackSound, and five seconds later hides them and stops
 * the sound.
 */
using UnityEngine;
using System.Collections;

public class findMate : MonoBehaviour {
	public Animation anim;
	
	public GameObject love;
	public GameObject jashn;
	
	public AudioClip attackSound;
	
	void Start () {
		anim = GetComponent<Animation>();
		anim.Play ("Idle");
	}
	
	void Update () {
		if (gameplay.find == true) {
			anim.Play ("Sweeming Leg");
			gameplay.find=false;
			love.SetActive(true);
			jashn.SetActive(true);
			GetComponent<AudioSource>().clip=attackSound;
			GetComponent<AudioSource>().Play();
			StartCoroutine(loveEnd());
		}
	}
	IEnumerator loveEnd()
	{
		yield return new WaitForSeconds (5f);
		love.SetActive(false);
		GetComponent<AudioSource>().Stop();
		jashn.SetActive(false);
	}
}
