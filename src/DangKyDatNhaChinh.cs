/*
 * Marks each ODat it touches on the "MatDat" layer as used and hired, and deactivates itself after
 * 36 such contacts.
 */
using UnityEngine;

public class DangKyDatNhaChinh : MonoBehaviour
{
    int i = 0;
    int dienTich = 36;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.layer == LayerMask.NameToLayer("MatDat"))
        {
            col.gameObject.GetComponent<ODat>().setUse(true);
            col.gameObject.GetComponent<ODat>().setHired(true);
            i++;
            if (i == dienTich)
            {
                this.gameObject.SetActive(false);
            }
        }
    }


}
