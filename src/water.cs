using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Drink button, shown by Enterwater in a water zone. drinkWater is true while it is held.
/// </summary>
public class water : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
	public static bool drinkWater = false;

	public void OnPointerDown (PointerEventData eventData) {
		drinkWater = true;
	}

	public void OnPointerUp (PointerEventData eventData) {
		drinkWater = false;
	}
}
