using UnityEngine;

public class Rotate : MonoBehaviour {
	
	
	public float angleXPerSecond = 0;
	public float angleYPerSecond = 0;
	public float angleZPerSecond = 140.0f;
	
	// Update is called once per frame
	void Update () {
		
		// Each rate is scaled by frame time so it is per second.
		transform.Rotate (angleXPerSecond * Time.deltaTime, angleYPerSecond * Time.deltaTime, angleZPerSecond * Time.deltaTime);

		
	}
}
