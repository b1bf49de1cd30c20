/*
 * A seed item dragged over the farm: entering a trigger tagged DatTrongCay asks that plot to plant
 * the crop at luongThucIndex. The cayLon effect prefab is loaded at Start, and the HienThiSoLuong
 * on this object is fetched in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class DragLuongThuc : MonoBehaviour
{
    /// <summary>
    /// This indexes each target plot's cacLoaiCay, so every plot must list its crops in the same
    /// order.
    /// </summary>
    public int luongThucIndex;
    private HienThiSoLuong hienThiSoLuong;
    private GameObject effect;

    private void Start()
    {
        effect = Resources.Load("cayLon", typeof(GameObject)) as GameObject;
    }

    private void Awake()
    {
        hienThiSoLuong = GetComponent<HienThiSoLuong>();
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "DatTrongCay")
        {
            // The effect plays only when trongCay plants; the count refreshes either way.
            if (col.GetComponent<DatTrongCay>().trongCay(luongThucIndex))
            {
                Instantiate(effect, col.transform.position, Quaternion.identity);
            }
            hienThiSoLuong.update();
        }
    }
}
