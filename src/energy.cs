using UnityEngine;

public class energy : MonoBehaviour {
	public static bool fuel = false;
	// Use this for initialization
	void Start () {
		// Reset on start because a static field keeps its value across scene reloads.
		fuel = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider col) 
	{
		if (col.gameObject.tag == "Player")
		{

        	fuel = true;

            print(fuel);
		}
		
	 }
}
