/*
 * Makes a customer clickable once it reaches its slot and hands the sale to PanelSell. OnEnable
 * starts OnBox, which enables the collider after 13 seconds, then sets checkbox and shows hd two
 * seconds later. A click records index in ControllerCustomer.idtest and PanelSell.idtake, opens
 * the panel and blocks the other customers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class TouchCustomers : MonoBehaviour
{
    public int index;
    public int oderStart;
    public GameObject panelSell;

    public GameObject[] CustomerResidual;
    public GameObject hd;
    public bool checkbox;
    void OnEnable()
    {
        // Read on every enable, so it takes whatever order the renderer holds at that moment.
        oderStart = GetComponent<Renderer>().sortingOrder;
        StartCoroutine(OnBox());
    }
    IEnumerator OnBox()
    {
        yield return new WaitForSeconds(13);
        GetComponent<Collider2D>().enabled = true;
        yield return new WaitForSeconds(2);
        checkbox = true;
       hd.SetActive(true);
    }
    void OnMouseDown()
    {
        if (GetComponent<Collider2D>().enabled && checkbox)
        {
            SoundController.Instance.playsound(0);
            hd.SetActive(false);
            GetComponent<Collider2D>().enabled = false;
            ControllerCustomer.Instance.idtest = index;
            panelSell.GetComponent<PanelSell>().idtake = index;
            panelSell.SetActive(true);
            for(int i = 0; i < CustomerResidual.Length;i++)
            {
                CustomerResidual[i].GetComponent<Collider2D>().enabled = false;
            }
        }
    }
    public void batboxx()
    {
        if(checkbox)
        {
            GetComponent<Collider2D>().enabled = true;
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == "ChiecXe")
        {
            // Drawn far behind while overlapping ChiecXe; leaving it restores oderStart.
            GetComponent<Renderer>().sortingOrder = -5998;
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.name == "ChiecXe")
        {
            GetComponent<Renderer>().sortingOrder = oderStart;
        }
    }
}
