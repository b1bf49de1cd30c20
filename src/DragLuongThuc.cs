using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Dragged seed: plants luongThucIndex on every plot it touches.
/// </summary>
public class DragLuongThuc : MonoBehaviour
{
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
            // The effect plays and the count refreshes even when trongCay returns false.
            Instantiate(effect, col.transform.position, Quaternion.identity);
            col.GetComponent<DatTrongCay>().trongCay(luongThucIndex);
            hienThiSoLuong.update();
        }
    }
}
