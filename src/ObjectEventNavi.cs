/*
 * Stores an EventNavigator handed in from outside and gives out its move target's transform. It
 * passes each assignment to EnterObjectEventNavi, which subclasses may override.
 */
using UnityEngine;

public class ObjectEventNavi : MonoBehaviour
{
    EventNavigator _eventNavigator = null;

    public bool IsNullEventNavi()
    {
        return (null == _eventNavigator);
    }

    public void SetEventNavi( EventNavigator eventNavi )
    {
        _eventNavigator = eventNavi;
        // The field is set before the hook runs, so an override can already call
        // MoveTargetTransform.
        EnterObjectEventNavi( eventNavi );
    }

    public Transform MoveTargetTransform()
    {
        if( null == _eventNavigator )
        {
            Utility.LogError( "EventNavi Null" );
            return null;
        }

        return _eventNavigator.moveTarget.transform;
    }

    public virtual void EnterObjectEventNavi( EventNavigator eventNavi )
    {
    }
}
