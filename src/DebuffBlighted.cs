/*
 * Shows the character's blighted state when the debuff starts and hides it on either ending, with
 * the second flag false only when the debuff ends without a cure.
 */
using UnityEngine;

public class DebuffBlighted : Debuff
{
    protected override void StartEvent()
    {
        // 디버프가 시작되면 상태변경
        charStatus.SetBlightedShow(true, true);
    }

    protected override void EndNotCureEvent()
    {
        charStatus.SetBlightedShow(false, false);
    }

    protected override void EndCureEvent()
    {
        // 디버프가 해제되면 상태변경
        charStatus.SetBlightedShow(false, true);
    }


}
