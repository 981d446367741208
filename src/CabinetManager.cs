/*
 * Holds four cabinet-related scene object references for other code to use.
 */
using UnityEngine;

public class CabinetManager : MonoBehaviour
{
    public GameObject CloseObject;
    public GameObject InObject;
    public GameObject MoveObject;
    public GameObject InEvent;
}
