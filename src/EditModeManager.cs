/*
 * Debug overlay that toggles the first player's view flash. Awake fills any missing references
 * from the player's ViewGroup children. Each OnGUI frame, a bottom-right button labelled by the
 * current state switches ViewFlash and turns ViewFlash_X off.
 */
using UnityEngine;

public class EditModeManager : MonoBehaviour
{
	public GameObject viewFlash;
	public GameObject viewFlashX;
	
	void Awake ()
	{
		GameObject[] players  = GameObject.FindGameObjectsWithTag("Player");
		// With no Player-tagged object, the references stay unset and OnGUI draws nothing while
		// viewFlash is null.
		if(players.Length == 0)
			return;

		GameObject target  =  players[0];
				
		if(viewFlash == null)
		{
			viewFlash = target.transform.Find("ViewGroup/ViewFlash").gameObject;
		}

		if(viewFlashX == null)
		{
			viewFlashX = target.transform.Find("ViewGroup/ViewFlash_X").gameObject;
		}
	}

	private bool viewOn = false;
	void OnGUI ()
	{		
		// One eighth of the screen's width and height, placed in the bottom-right corner.
		Rect buttonRect = new Rect(0,0,Screen.width/8,Screen.height/8);
		buttonRect.x = Screen.width - buttonRect.width;
		buttonRect.y = Screen.height - buttonRect.height;

		string textTitle = "ViewTiltOn";	

		if(viewFlash == null)
			return;
		
		if(viewFlash.activeSelf == true || viewFlashX.activeSelf == true)
		{
			textTitle = "ViewTiltOff";
			viewOn = true;
		}
		else
		{
			viewOn = false;
		}
		
		if( GUI.Button(buttonRect, textTitle) )
		{
			// When either flash is on, this turns ViewFlash off; otherwise it turns it on.
			if(viewOn == true)
				viewFlash.SetActive(false);
			else
				viewFlash.SetActive(true);

			viewFlashX.SetActive(false);
		}																										
	}
}
