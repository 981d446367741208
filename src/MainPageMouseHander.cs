/*
 * Forwards pointer events to the ArrowSelecter on arrowManager. Hovering moves the selection to
 * arrowObject, and clicking selects the current entry. The selecter is fetched in Start.
 */
using UnityEngine;

public class MainPageMouseHander : MonoBehaviour
{
    public GameObject arrowObject;
    public GameObject arrowManager;

    private bool IsInputEnter = false;
    private ArrowSelecter arrowSelecter = null;

    private void Start()
    {
        arrowSelecter = arrowManager.GetComponent<ArrowSelecter>();
    }

    private void Update()
    {
    }

    private void onMouseOver()
    {
        arrowSelecter.ArrowHover(arrowObject);
    }

    private void onMouseOut()
    {
    }

    private void onMouseClicked()
    {
        if (null != arrowSelecter)
        {
            arrowSelecter.ArrowSelect();
        }
    }
}
