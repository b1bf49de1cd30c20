/*
 * Copies parentSpr's sorting order onto this object's SpriteRenderer, or onto its MeshRenderer
 * when there is no SpriteRenderer, each time the object is enabled. Later changes to the parent
 * are picked up only on the next enable.
 */
using UnityEngine;

public class TakeSortingOrder : MonoBehaviour
{
    public SpriteRenderer parentSpr;

    SpriteRenderer spr;
    MeshRenderer mesh;

    private void Awake()
    {
        spr = GetComponent<SpriteRenderer>();
        // The MeshRenderer is looked up only when no SpriteRenderer exists; with neither,
        // changeOrder does nothing.
        if (spr == null)
        {
            mesh = GetComponent<MeshRenderer>();
        }
    }

    private void OnEnable()
    {
        changeOrder();
    }

    private void changeOrder()
    {
        if (spr != null)
        {
            spr.sortingOrder = parentSpr.sortingOrder;
        }
        else if(mesh != null)
        {
            mesh.sortingOrder = parentSpr.sortingOrder;
        }

    }
}
