/*
 * Holds scene-wide references to prefabs and UI panels behind a static Instance, and turns string
 * keys into those references. Placed items look up their prefab and their panel by the same key:
 * farm keys such as "ttheo" resolve in getTrangTraiPrefab and getUI, machine keys such as
 * "maytronta" resolve in getMayMocPrefab and getUI, and decoration keys resolve only in
 * getTrangTriPrefab. It also keeps the one item currently being dragged, toggles colliders on
 * placed items and formats seconds for timer labels.
 */
using UnityEngine;

public class GameManagment : MonoBehaviour
{
    /// <summary>
    /// Set in Awake with no duplicate check, so if two objects carry this component, callers reach
    /// the one that woke last.
    /// </summary>
    public static GameManagment Instance;
    public GameObject stableCanvas;
    public GameObject uiLuongThuc;
    public GameObject uiThuHoachLuongThuc;
    public GameObject uiGaTrung;
    public GameObject uiGaThit;
    public GameObject uiBoSua;
    public GameObject uiBoThit;
    public GameObject uiHeo;
    public GameObject uiCuu;
    public GameObject uiMayTronTA;
    public GameObject uiMayBoSua;
    public GameObject uiMayEpMia;
    public GameObject uiLoNuongBanh;
    public GameObject uiLoNuongThit;
    public UIThoiGian uiThoiGian;
    public GameObject uiCuaCay;
    public GameObject uiChatCay;
    public GameObject uiShopBanHang;
    public DatTrongCay datTrongCayPrefab;
    public TrangTraiVatNuoi ttGaTrung;
    public TrangTraiVatNuoi ttGaThit;
    public TrangTraiVatNuoi ttBoSua;
    public TrangTraiVatNuoi ttBoThit;
    public TrangTraiVatNuoi ttHeo;
    public TrangTraiVatNuoi ttCuu;
    public MayMoc mayTronTA;
    public MayMoc loNuongBanh;
    public MayMoc mayBoSua;
    public MayMoc mayEpMia;
    public MayMoc loNuongThit;
    public TrangTri caycanh1;
    public TrangTri caycanh2;
    public TrangTri caycanh3;
    public TrangTri caycanh4;
    public TrangTri caycanh5;
    /// <summary>
    /// One shared slot for the item being dragged; setDragGroundItem overwrites it, and it stays
    /// null until first set.
    /// </summary>
    private OnGroundItem dragGroundItem;
    public GameObject itemsParent;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Keys must match exactly, including case; any other key, null included, returns null, so
    /// callers need to check the result.
    /// </summary>
    public TrangTraiVatNuoi getTrangTraiPrefab(string type)
    {
        if (type == "ttgatrung")
        {
            return ttGaTrung;
        }
        if (type == "ttgathit")
        {
            return ttGaThit;
        }
        if (type == "ttbosua")
        {
            return ttBoSua;
        }
        if (type == "ttbothit")
        {
            return ttBoThit;
        }
        if (type == "ttheo")
        {
            return ttHeo;
        }
        if (type == "ttcuu")
        {
            return ttCuu;
        }
        return null;
    }

    public MayMoc getMayMocPrefab(string type)
    {
        if (type == "maytronta")
        {
            return mayTronTA;
        }
        if (type == "lonuongbanh")
        {
            return loNuongBanh;
        }
        if (type == "lonuongthit")
        {
            return loNuongThit;
        }
        if (type == "mayepmia")
        {
            return mayEpMia;
        }
        if (type == "maybosua")
        {
            return mayBoSua;
        }
        return null;
    }

    /// <summary>
    /// Only the five decoration keys resolve here; getUI has no entry for them.
    /// </summary>
    public TrangTri getTrangTriPrefab(string type)
    {
        if (type == "caycanh1")
        {
            return caycanh1;
        }
        if (type == "caycanh2")
        {
            return caycanh2;
        }
        if (type == "caycanh3")
        {
            return caycanh3;
        }
        if (type == "caycanh4")
        {
            return caycanh4;
        }
        if (type == "caycanh5")
        {
            return caycanh5;
        }
        return null;
    }

    /// <summary>
    /// Shares its farm and machine keys with the prefab lookups, so the itemName a placed object
    /// carries finds both its prefab and its panel. MayMoc calls GetComponent directly on the
    /// result, so every machine key must be present here.
    /// </summary>
    public GameObject getUI(string ttName)
    {
        if (ttName == "ttgatrung")
        {
            return uiGaTrung;
        }
        if (ttName == "ttgathit")
        {
            return uiGaThit;
        }
        if (ttName == "ttbosua")
        {
            return uiBoSua;
        }
        if (ttName == "ttbothit")
        {
            return uiBoThit;
        }
        if (ttName == "ttheo")
        {
            return uiHeo;
        }
        if (ttName == "ttcuu")
        {
            return uiCuu;
        }
        if (ttName == "maytronta")
        {
            return uiMayTronTA;
        }
        if (ttName == "lonuongbanh")
        {
            return uiLoNuongBanh;
        }
        if (ttName == "maybosua")
        {
            return uiMayBoSua;
        }
        if (ttName == "mayepmia")
        {
            return uiMayEpMia;
        }
        if (ttName == "lonuongthit")
        {
            return uiLoNuongThit;
        }
        return null;
    }

    public void setDragGroundItem(OnGroundItem item)
    {
        dragGroundItem = item;
    }

    public OnGroundItem getDragGroundItem()
    {
        return dragGroundItem;
    }

    /// <summary>
    /// Walks only the direct children of itemsParent and sets each one's PolygonCollider2D to
    /// enable, leaving trans as it is. Every other child must carry that component, because
    /// GetComponent returns null otherwise and the assignment throws.
    /// </summary>
    public void enableItemsCollider(Transform trans, bool enable)
    {
        foreach (Transform item in itemsParent.transform)
        {
            if (item != trans)
            {
                item.GetComponent<PolygonCollider2D>().enabled = enable;
            }
        }
    }

    /// <summary>
    /// For example, 125 gives "2 m 5 s" and 0 gives "0 m 0 s"; any negative count yields the fixed
    /// text with a colon instead.
    /// </summary>
    public string convertSecondToTime(int second)
    {
        if (second >= 0)
        {
            return second / 60 + " m " + second % 60 + " s";
        }
        return "0 m : 0 s";
    }
}
