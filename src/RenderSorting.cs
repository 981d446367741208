/*
 * Copies sortingValue into the Renderer's sortingOrder once at Start. It does nothing when there
 * is no Renderer.
 */
using UnityEngine;

public class RenderSorting : MonoBehaviour
{
    public int sortingValue = 100;

    void Start()
    {
        Renderer rend = gameObject.GetComponent<Renderer>();
        if (rend != null)
            rend.sortingOrder = sortingValue;
    }
}
