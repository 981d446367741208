/*
 * Empty hooks, so only the table row drives this debuff's effects.
 */
using UnityEngine;

public class DebuffFocused : Debuff
{
    protected override void StartEvent()
    {
    }

    protected override void EndNotCureEvent()
    {
    }

    protected override void EndCureEvent()
    {
    }
}
