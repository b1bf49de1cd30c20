using UnityEngine;

/// <summary>
/// Holds only the tag of the livestock farm this draggable belongs to.
/// </summary>
public class VatNuoiDrag : MonoBehaviour {
    public string trangTraiTag;//tag của trang trại vật nuôi
}
