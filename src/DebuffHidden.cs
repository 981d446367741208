/*
 * A debuff that finds the Player-tagged object on start and turns on its MoveChar hidden state,
 * then turns it off when the debuff ends, whether cured or not.
 */
using UnityEngine;

public class DebuffHidden : Debuff
{
    private MoveChar playerScript;

    protected override void StartEvent()
    {
        GameObject findObj = GameObject.FindWithTag("Player");
        if (findObj != null) {
            playerScript = findObj.GetComponent<MoveChar>();
            if (playerScript != null) {
                playerScript.HiddenOn (true);
            }
        }
    }

    protected override void EndNotCureEvent()
    {
		// If no Player or MoveChar was found at start, the field stays null and ending does
		// nothing.
		if (playerScript != null) {
			playerScript.HiddenOn (false);
		}
    }

    protected override void EndCureEvent()
    {
		if (playerScript != null) {
			playerScript.HiddenOn (false);
		}
    }
}
