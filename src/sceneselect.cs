using UnityEngine;

/// <summary>
/// Map choice: saves the chosen map ("M1" or "M2") as "SceneSelection", which loading and gameplay
/// read, and goes on to the loading screen.
/// </summary>
public class sceneselect : MonoBehaviour {
	public void selectMap (string map) {
		PlayerPrefs.SetString ("SceneSelection", map);
		Application.LoadLevel ("loading");
	}
}
