/*
 * Caches the attached BoxCollider's starting size and center when the component starts, and
 * exposes a serialized collision state that nothing here changes.
 */
using UnityEngine;


public class CharCollision : MonoBehaviour
{
	public enum E_CollisionState
    {
        NONE,
        SEARCH,
        DAMAGE
    };
    
    private BoxCollider boxCollider;

    [SerializeField]    private E_CollisionState collisionState;

    [SerializeField]    private Vector3 originalSize = Vector3.zero;
    [SerializeField]    private Vector3 originalCenter = Vector3.zero;

	void Start () 
	{
		boxCollider = transform.GetComponent<BoxCollider>();
        // Without a BoxCollider, the stored size and center keep their zero defaults.
        if( null == boxCollider )
        {
            Utility.LogError("BoxCollider Null" );
            return;
        }

		originalSize=boxCollider.size;
		originalCenter=boxCollider.center;
	}

    public E_CollisionState GetCollisionState()
    {
        return collisionState;
    }
}
