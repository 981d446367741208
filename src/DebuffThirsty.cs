/*
 * A debuff type whose start, cured-end and uncured-end hooks all do nothing.
 */
using UnityEngine;

public class DebuffThirsty : Debuff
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
