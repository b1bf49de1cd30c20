/*
 * One sale crate. Clicking it while empty opens the product picker, and TuyChinhSoLuong then calls
 * banSanPham to stock it from storage. Each customer purchase removes one unit and adds its price
 * to the shop's earnings. Contents are saved to PlayerPrefs under the crate's GameObject name as
 * name@count, restored by load and cleared when the count reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class ThungHang : MonoBehaviour {
    public Text slText;
    public Transform spPos;

    private Button btn;
    string tenItem;
    int currentSL;
    public int CurrentSL
    {
        get
        {
            return currentSL;
        }
    }
    /// <summary>
    /// Capacity of a crate; banSanPham refuses any sale that would exceed it.
    /// </summary>
    int maxSl = 10;
    /// <summary>
    /// True while the crate holds a product; clicks on a stocked crate do nothing.
    /// </summary>
    bool cohang = false;

    private void Awake()
    {
        btn = GetComponent<Button>();
        btn.onClick.AddListener(() =>
        {
            openThungHang(true);
        });
    }
    public void load()
    {
        // Example: a saved value of lua@3 spawns the lua icon at spPos and shows 3, while a count
        // of 0 leaves the crate empty.
        string data = PlayerPrefs.GetString(name);
        if (data!=string.Empty)
        {
            string[] splits = data.Split('@');
            string ten = splits[0];
            int sl = int.Parse(splits[1]);
            if (sl > 0)
            {
                GameObject imgPref = ShopBanHang.Instance.getImage(splits[0]).gameObject;
                GameObject imgItem = Instantiate(imgPref, transform, false);
                imgItem.transform.position = spPos.position;
                currentSL += sl;
                if (currentSL > maxSl)
                {
                    currentSL = maxSl;
                }
                slText.text = currentSL + string.Empty;
                tenItem = ten;
                cohang = true;
            }
        }
    }

    public void banSanPham(GameObject img, string tensp, int slban) // su dung trong UIShop khi chon san pham
    {
        // All or nothing: with 4 in the crate, adding 6 fits to make 10 and is taken from storage,
        // while 7 is refused and nothing changes.
        if (currentSL + slban <= maxSl)
        {
            GameObject imgItem = Instantiate(img, transform, false);
            imgItem.transform.position = spPos.position;
            currentSL += slban;

            if (currentSL>maxSl)
            {
                currentSL = maxSl;
            }

            slText.text = currentSL + string.Empty;
            tenItem = tensp;
            PlayerPrefs.SetString(name, tenItem+"@"+ currentSL); // save
            NhaKhoManager.Instance.addItem(tensp, -slban);
            // Clears the picker and the shop's open crate only after a successful sale.
            TuyChinhSoLuong.Instance.reset();
            cohang = true;
            ShopBanHang.Instance.currentOpenedThungHang = null;
        }
    }
    void openThungHang(bool open)
    {
        SoundController.Instance.playsound(0);
        if (open)
        {
            if (!cohang)
            {
                ShopBanHang.Instance.currentOpenedThungHang = this;
                ShopBanHang.Instance.hienUIChonHangBan();
            }
        }
        else
        {
            ShopBanHang.Instance.currentOpenedThungHang = null;
        }
    }

    public void muaHang()
    {
        if (currentSL > 0)
        {
            int giaban = ShopBanHang.Instance.getGiaBan(tenItem);
            currentSL--;
            ShopBanHang.Instance.gomTienBanSP(giaban);
            // Saves the decremented count before reset, so a crate emptied here is stored as
            // name@0, which load treats as empty.
            PlayerPrefs.SetString(name, tenItem + "@" + currentSL); // save

            if (currentSL == 0)
            {
                reset();
            }
            update();
        }
    }
    void update()
    {
        slText.text = currentSL + string.Empty;
    }
    void reset()
    {
        tenItem = string.Empty;
        currentSL = 0;
        slText.text = string.Empty;
        // Removes the product icon by child index 2, which depends on the crate's child order.
        Destroy(transform.GetChild(2).gameObject);
        cohang = false;
    }
}
