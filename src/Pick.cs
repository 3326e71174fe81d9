/*
 * Fills an image while a static flag is set: pointer down toggles the flag, release clears it, and
 * Update resets the fill once it passes 0.9.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;



public class Pick : MonoBehaviour , IPointerDownHandler ,IPointerUpHandler{


	public Image im;
	public static bool PickAnimal = false;
	void Start () {
	
	}
	
	void Update () {

		if (PickAnimal) {
			// Growth is per frame, not scaled by deltaTime, so the fill speed depends on frame
			// rate.
			im.fillAmount += 0.03f;

			if (im.fillAmount > 0.9f) {
                PickAnimal = !PickAnimal;

                im.fillAmount = 0;
			}
		}
	}

	/// <summary>
	/// Pointer down flips the flag on; release clears it.
	/// </summary>
	public void OnPointerDown(PointerEventData eventData){
        PickAnimal = !PickAnimal;
		
	}

    public void OnPointerUp(PointerEventData eventData)
    {
        PickAnimal = false;
        

    }
}
