/*
 * Sets a public static flag while an object tagged Player is inside this trigger, and clears it on
 * exit.
 */
using UnityEngine;

public class enterINDen : MonoBehaviour {
	
	public static bool denEntrance = false;

	void Start () {
	
	}
	
	void Update () {
	
	}

	void OnTriggerEnter(Collider col) 
	{
		if (col.gameObject.tag == "Player")
		{
			denEntrance = true;

		}
		
	}

	void OnTriggerExit(Collider col) 
	{
		if (col.gameObject.tag == "Player")
		{
			denEntrance = false;
		}
	}

}
