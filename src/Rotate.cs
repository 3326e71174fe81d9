using UnityEngine;

public class Rotate : MonoBehaviour {
	
	
	public float angleXPerSecond = 0;
	public float angleYPerSecond = 0;
	public float angleZPerSecond = 140.0f;
	
	// Update is called once per frame
	void Update () {
		
		// Only the Y rate is applied, scaled by frame time so it is per second.
		transform.Rotate (0, angleYPerSecond * Time.deltaTime, 0);

		
	}
}
