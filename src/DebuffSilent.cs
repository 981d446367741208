/*
 * A debuff that turns on silent mode in the Player-tagged object's MoveChar at start and turns it
 * off on either kind of end.
 */
using UnityEngine;

public class DebuffSilent : Debuff
{
	private MoveChar playerScript;

    protected override void StartEvent()
    {
		GameObject findObj = GameObject.FindWithTag("Player");
		if (findObj != null) {
			// The cached reference lets both end hooks undo the effect.
			playerScript = findObj.GetComponent<MoveChar>();

			if (playerScript != null) {
				playerScript.SilentOn (true);
			}
		}
    }

    protected override void EndNotCureEvent()
    {
		if (playerScript != null) {
			playerScript.SilentOn (false);
		}
    }

    protected override void EndCureEvent()
    {
		if (playerScript != null) {
			playerScript.SilentOn (false);
		}
    }
}
