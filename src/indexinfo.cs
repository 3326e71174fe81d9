using UnityEngine;
using UnityEngine.UI;
public class indexinfo : MonoBehaviour {
	public int Indexno;

	public int Textureno;

	// Use this for initialization

	public gameplay gp;
	public inappurchase inapp;
	void Start () 
	{	
		// Both lookups run once at start; a missing object leaves the field null and its button
		// call fails.
		gp = FindObjectOfType(typeof(gameplay)) as gameplay;
		inapp = FindObjectOfType(typeof(inappurchase)) as inappurchase;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	public void button1()
	{
		gp.animalInfoFunction (Indexno);
	}

	public void button2()
	{
		inapp.textures(Textureno);

	}
}
