/*
 * Harvests an animal tagged cuu when it enters this trigger.
 */
using UnityEngine;

public class KeoThuHoachDrag : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "cuu")
        {
            col.gameObject.GetComponent<VatNuoi>().thuHoach();
        }
    }
}
