/*
 * Dropped on a Cay with coTheChat while the store check for cua passes, it hides the tree, spawns
 * donggo, calls chatCay and adds -1 cua.
 */
using UnityEngine;

public class CuaDrag : MonoBehaviour
{
    private GameObject donggoo,anhcua,ui;


    private void Start()
    {
        ui = GameObject.Find("UI Cua Cay");
        ui.SetActive(false);
        donggoo = Resources.Load("donggo", typeof(GameObject)) as GameObject;
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if(NhaKhoManager.Instance.checkKhoHangHoa("cua", -1) && col.GetComponent<Cay>()!=null && col.GetComponent<Cay>().coTheChat)
        {
            // Sets the order on the loaded prefab itself, so the spawned copy draws at the tree's
            // order.
            donggoo.GetComponent<SpriteRenderer>().sortingOrder = col.GetComponent<SpriteRenderer>().sortingOrder;
            col.GetComponent<SpriteRenderer>().enabled = false;
            GetComponent<SpriteRenderer>().enabled = false;
            // Disabling the collider stops further triggers during the 2 s before destruction.
            GetComponent<Collider2D>().enabled = false;
            transform.position = col.transform.position;
            Instantiate(donggoo, transform.position, Quaternion.identity);


            col.GetComponent<Cay>().chatCay();
            NhaKhoManager.Instance.addItem("cua", -1);
            // Both sprites are hidden and the saw stops chopping at once; the saw object itself is
            // removed after 2 s.
            Destroy(gameObject, 2);
        }
    }
}
