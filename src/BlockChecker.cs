/*
 * Tints this sprite by whether an overlapping ODat on the "MatDat" layer is free, and hands each
 * such ODat to the OnGroundItem two parents up.
 */
using UnityEngine;

public class BlockChecker : MonoBehaviour
{
    private SpriteRenderer spr;
    private OnGroundItem grandParent;

    void Awake()
    {
        GetComponent<SpriteRenderer>().sortingOrder = -5999;
        spr = GetComponent<SpriteRenderer>();
        grandParent = transform.parent.parent.GetComponent<OnGroundItem>();
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.layer == LayerMask.NameToLayer("MatDat")){
            ODat d = col.GetComponent<ODat>();
            
            // Red means the cell is not hired or is already used; only a hired, unused cell shows
            // cyan.
            if (!d.getHired() || d.getUsed())
            {
                spr.color = new Color32(135, 0, 0, 180);
            }
            else 
            {
                spr.color = new Color32(0, 185, 193, 180);
            }
            grandParent.addToCacODatAnhHuong(d);
        }
    }
}
