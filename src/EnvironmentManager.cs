/*
 * Holds a static night flag, true by default, shared across code.
 */
using UnityEngine;


public class EnvironmentManager : MonoBehaviour
{
    public static bool _Night = true;
}
