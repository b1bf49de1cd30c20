/*
 * A harvesting tool: when it enters a trigger tagged DatTrongCay, it spawns the thuhoachluaeffect
 * prefab loaded at Start on that plot and asks the plot to harvest.
 */
using UnityEngine;
using UnityEngine.UI;

public class DragLiem : MonoBehaviour
{
    private GameObject effect;

    private void Start()
    {
        effect = Resources.Load("thuhoachluaeffect", typeof(GameObject)) as GameObject;
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "DatTrongCay")
        {
            // The effect spawns on every contact, whether or not the crop is ripe.
            Instantiate(effect, col.transform.position, Quaternion.identity);
            col.GetComponent<DatTrongCay>().thuHoach();
        }
    }
}
