/*
 * Calls thuHoach on the VatNuoi of any collider tagged vatnuoitag that enters this object's
 * trigger.
 */
using UnityEngine;

public class XoThuHoachDrag : MonoBehaviour {
    public string vatnuoitag = "bosua";
    
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == vatnuoitag)
        {
            col.gameObject.GetComponent<VatNuoi>().thuHoach();
        }
    }
}
