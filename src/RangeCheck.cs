/*
 * Tracks whether a character's search or damage collider is inside this trigger. Enter and exit
 * events set or clear isSearchCheck or isDamageCheck according to the other collider's
 * CharCollision state. Update clears both flags once that character's controller is gone or
 * inactive, so they do not stay set; callers poll CheckOnSearch and CheckOnDamage.
 */
using UnityEngine;

[System.Serializable]
public class RangeCheck : MonoBehaviour
{
    public bool isSearchCheck = false;
    public bool isDamageCheck = false;
    private GameObject goCharCollision;
    void OnTriggerEnter(Collider other)
    {
        SetCheck(other, true);
    }

    private void Update()
    {
        // ReferenceEquals sees any stored object, even a destroyed one. Unity's overloaded != then
        // treats a destroyed object as null, which leaves cc null and clears the flags.
        if (!ReferenceEquals(goCharCollision, null))
        {
            CharacterController cc = goCharCollision != null ? goCharCollision.transform.GetComponentInParent<CharacterController>() : null;
            if (cc == null || !cc.gameObject.activeSelf)
            {
                isDamageCheck = false;
                isSearchCheck = false;
                goCharCollision = null;
            }
        }
    }

    void SetCheck(GameObject other, bool isCheck)
    {
        // Colliders without CharCollision are ignored. Only the last object seen is stored, so
        // overlapping characters share one pair of flags.
        CharCollision chk = other.GetComponent<CharCollision>();
        if (null != chk)
        {
            goCharCollision = other;
            if (CharCollision.E_CollisionState.DAMAGE == chk.GetCollisionState())
            {
                isDamageCheck = isCheck;
            }
            if (CharCollision.E_CollisionState.SEARCH == chk.GetCollisionState())
            {
                isSearchCheck = isCheck;
            }
        }
    }

    void SetCheck(Collider other, bool isCheck)
    {
        SetCheck(other.gameObject, isCheck);
    }

    void OnTriggerExit(Collider other)
    {
        SetCheck(other, false);
    }

    public bool CheckOnSearch()
    {
        return isSearchCheck;
    }

    public bool CheckOnDamage()
    {
        return isDamageCheck;
    }
}
