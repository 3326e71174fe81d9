/*
 * Fills ProgressFill while the eat button is held and, once it passes 0.7, sets eatgameplay.end
 * and resets the fill.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class EatButton : MonoBehaviour,IPointerDownHandler,IPointerUpHandler
{
	public static bool press=false;
	public Image ProgressFill;
	
	void Start () {
		
	}
	
	void Update () {
		if (press == true) {
			// Starting from 0, the 24th frame passes 0.7.
			ProgressFill.fillAmount+=0.03f;
			if(ProgressFill.fillAmount>0.7f)
			{
				eatgameplay.end=true;
				press=!press;
				ProgressFill.fillAmount=0;
			}
		}
	}
	public void OnPointerDown(PointerEventData eventData)
	{
		press=!press;
		
	}
	public void OnPointerUp(PointerEventData eventData)
	{
		press=!press;
		
		
	}
}
