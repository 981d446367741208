/*
 * Declares the EventFunc delegate type and a private targetObject field.
 */
using UnityEngine;

public class EffectManager: MonoBehaviour
{
    public delegate void EventFunc();

    GameObject targetObject;
}
