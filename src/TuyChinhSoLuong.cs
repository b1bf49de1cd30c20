/*
 * Quantity picker for stocking a sale crate. setData receives a storage item and its count and
 * proposes a starting amount, and the plus and minus buttons adjust it. sell then passes the
 * amount to the currently opened crate and closes the parent panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class TuyChinhSoLuong : MonoBehaviour {
    public static TuyChinhSoLuong Instance;
    public Button tangBtn;
    public Button giamBtn;
    public Button putOnSaleBtn;
    public Text slText;
    public Transform imgPos;
    Image image;
    int sl;
    /// <summary>
    /// How many units storage holds; the plus button and sell never go above it.
    /// </summary>
    int slCoTheBan;
    public int soLuong
    {
        get
        {
            // Reading soLuong clamps the stored amount to the range 0 to 10 and writes it back.
            if (sl > 10)
            {
                sl = 10;
            }
            else if (sl < 0)
            {
                sl = 0;
            }
            return sl;
        }
    }
    public string tenSp;
    private void Awake()
    {
        Instance = this;
        tangBtn.onClick.AddListener(tang);
        giamBtn.onClick.AddListener(giam);
        putOnSaleBtn.onClick.AddListener(sell);
    }
    private void OnEnable()
    {
        // If a crate is open, the amount starts from that crate's count.
        if (ShopBanHang.Instance.currentOpenedThungHang!=null)
        {
            sl = ShopBanHang.Instance.currentOpenedThungHang.CurrentSL;
        }
        slText.text = soLuong + string.Empty;
    }
    public void setData(ItemNhaChua sp, string tsp, int sl)
    {
        tenSp = tsp;
        // Starts at half the stock, rounded down, when stock is below 20, and otherwise at the
        // cap: 7 in storage proposes 3, 25 proposes 10.
        if (sl < 20)
        {
            this.sl = sl / 2;
        }
        else
        {
            this.sl = 10;
        }
        slCoTheBan = sl;
        slText.text = soLuong + string.Empty;

        // Replaces any previous preview icon with a copy of the item's icon, which sell passes to
        // the crate to clone.
        if (imgPos.childCount > 0)
        {
            Destroy(imgPos.GetChild(0).gameObject);
        }
        GameObject imgObj = Instantiate(sp.GetComponentInChildren<Image>().gameObject, imgPos, false);
        image = imgObj.GetComponent<Image>();
    }
    void tang()
    {
        SoundController.Instance.playsound(0);
        if (sl < 10 && sl < slCoTheBan)
        {
            sl++;
        }
        slText.text = soLuong + string.Empty;
    }
    void giam()
    {
        SoundController.Instance.playsound(0);
        if (sl > 0)
        {
            sl--;
        }
        slText.text = soLuong + string.Empty;
    }
    void sell()
    {
        SoundController.Instance.playsound(0);
        // Requires 1 to 10 units and no more than storage holds; the panel closes even if the
        // crate then refuses the amount.
        if (soLuong > 0 && soLuong <= 10 && soLuong <= slCoTheBan)
        {
            if (tenSp!=string.Empty)
            {
                ShopBanHang.Instance.currentOpenedThungHang.banSanPham(image.gameObject, tenSp, soLuong);
            }
        
            transform.parent.gameObject.SetActive(false);
        }
    }
    public void reset()
    {
        tenSp = string.Empty;
        sl = 0;
        if (imgPos.childCount>0)
        {
            Destroy(imgPos.GetChild(0).gameObject);
        }

    }
}
