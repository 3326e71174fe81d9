/*
 * Shows Waterbtn and sets the static swim flag while a Player-tagged collider stays in this
 * trigger, and clears both when it leaves.
 */
using UnityEngine;

public class Enterwater : MonoBehaviour {
	public GameObject Waterbtn;
	public static bool swim=false;
	void Start () {
		Waterbtn.SetActive (false);
	}
	
	void Update () {
	}
	void OnTriggerStay(Collider col)
	{
		if (col.gameObject.tag == "Player") {
			Waterbtn.SetActive (true);
		} 
		if (col.gameObject.tag == "Player") {
			swim=true;		
		} 
	}
	void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "Player") {
			Waterbtn.SetActive (false);
		} 
		if (col.gameObject.tag == "Player") {
			swim=false;	
		} 
	}
}
