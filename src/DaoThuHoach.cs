/*
 * When a collider tagged bothit, gathit or heo enters this trigger, that animal's thuHoach is
 * called.
 */
using UnityEngine;

public class DaoThuHoach : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "bothit" || col.tag == "gathit" || col.tag == "heo")
        {
            col.gameObject.GetComponent<VatNuoi>().thuHoach();
        }
    }
}
