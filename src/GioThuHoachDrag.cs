/*
 * Harvests any animal whose tag equals vatnuoitag, gatrung by default, when it enters this
 * trigger.
 */
using UnityEngine;

public class GioThuHoachDrag : MonoBehaviour
{
    public string vatnuoitag = "gatrung";

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == vatnuoitag)
        {
            col.gameObject.GetComponent<VatNuoi>().thuHoach();
        }
    }
}
