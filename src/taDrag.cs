/*
 * Adds three "taga" items when none are stored, then, whenever its trigger touches a collider on
 * the vatNuoiLayer layer, calls that VatNuoi's choAn and refreshes the HienThiSoLuong count.
 */
using UnityEngine;

public class taDrag : MonoBehaviour {
    public string vatNuoiLayer;
    HienThiSoLuong htsl;
	// Use this for initialization
	void Awake () {
        htsl = GetComponent<HienThiSoLuong>();
        if (NhaKhoManager.Instance.getItem("taga") == 0) {
            NhaKhoManager.Instance.addItem("taga", 3);
        }
	}
	
	void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.layer == LayerMask.NameToLayer(vatNuoiLayer))
        {
            col.GetComponent<VatNuoi>().choAn();
            htsl.update();
        }
    }
}
