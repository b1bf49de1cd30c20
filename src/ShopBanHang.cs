/*
 * Runs the selling side of the shop. It holds the sale crates customers buy from one unit at a
 * time, a running total of earnings the player collects with a button, fixed unit prices per
 * product name, and a lookup from product name to the icon Image that crates clone. Money flows
 * from ThungHang.muaHang through gomTienBanSP and takeMoney into Currency. On start it reloads
 * crates that have saved contents, then calls NhanVatGenerator.muaHangKhiOff.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopBanHang : MonoBehaviour {
    public static ShopBanHang Instance;
    /// <summary>
    /// Mirrors whether the shop panel is active: UISHop sets it on enable and disable, and
    /// ItemNhaChua ignores clicks while it is false.
    /// </summary>
    public bool shopOpen = false;
    public GameObject uiChonHang;
    public GameObject bonusIcon;
    public ThungHang[] cacThungHang;
    /// <summary>
    /// The empty crate the player last opened; TuyChinhSoLuong sells into it, and it is cleared
    /// after a successful sale.
    /// </summary>
    public ThungHang currentOpenedThungHang;

    public Image lua;
    public Image ngo;
    public Image dau;
    public Image mia;
    public Image carot;
    public Image khoai;
    public Image duahau;
    public Image bingo;

    public Image taga;
    public Image tabo;
    public Image taheo;
    public Image tacuu;

    public Image trungga;
    public Image thitga;
    public Image suabo;
    public Image thitbo;
    public Image thitheo;
    public Image longcuu;

    public Image heonuong;
    public Image bonuong;
    public Image ganuong;
    public Image duongnau;
    public Image duongtrang;

    public Image banhmy;
    public Image banhkhoai;
    public Image banhquy;
    public Image banhbo;
    public Image banhkem;
    public Image banhphomai;

    public Image riu;
    public Image cua;

    public Button nhanTienBtn;
    public Text tienKiemDcText;

    /// <summary>
    /// Earnings not yet collected; they grow with each unit bought and go back to zero when the
    /// player takes the money.
    /// </summary>
    int tienBanSP;
    public int TienBanSP
    {
        get
        {
            return tienBanSP;
        }
    }
    private void Awake()
    {
        Instance = this;
        nhanTienBtn.onClick.AddListener(takeMoney);
    }
    private void Start()
    {
        load();
    }
    private void load()
    {
        // Checks keys thungHang1 to thungHang10 and, for each one with data, loads crate index i.
        // That crate reads PlayerPrefs by its own GameObject name, so it only restores if it is
        // named thungHang(i+1). Any key holding data also requires a crate at that index.
        for (int i = 0; i < 10; i++)
        {
            string data = PlayerPrefs.GetString("thungHang" + (i + 1));
            if (data != string.Empty)
            {
                cacThungHang[i].load();
            }
        }
        // Runs after the crate loop, so it sees the restored stock.
        NhanVatGenerator.Instance.muaHangKhiOff();
    }
    public void gomTienBanSP(int amout)
    {
        // Example: two units of mia sold add 5 each, so the total shows 10 and the collect button
        // becomes clickable.
        tienBanSP += amout;
        bonusIcon.SetActive(true);
        nhanTienBtn.interactable = true;
        tienKiemDcText.text = tienBanSP + string.Empty;
    }
    void takeMoney()
    {
        // Adds the whole pending amount to the player's gold, then clears it and disables the
        // button until the next sale.
        Currency.Instance.addGold(tienBanSP);
        tienBanSP = 0;
        tienKiemDcText.text = "0";
        nhanTienBtn.interactable = false;
        bonusIcon.SetActive(false);
    }

    public void hienUIChonHangBan()
    {
        uiChonHang.SetActive(true);
    }
    public int getGiaBan(string tensp)
    {
        // Unit price per product name. Names not listed, including riu and cua, which do have
        // icons, are worth 0, so selling them adds nothing.
        switch (tensp)
        {
            case "lua":
                return 1;
            case "ngo":
                return 2;
            case "dau":
                return 3;
            case "mia":
                return 5;
            case "carot":
                return 6;
            case "khoai":
                return 8;
            case "bingo":
                return 10;
            case "duahau":
                return 12;
            case "trungga":
                return 5;
            case "thitga":
                return 7;
            case "suabo":
                return 10;
            case "thitbo":
                return 15;
            case "thitheo":
                return 15;
            case "longcuu":
                return 20;
            case "taga":
                return 4;
            case "tabo":
                return 8;
            case "taheo":
                return 17;
            case "tacuu":
                return 20;
            case "duongnau":
                return 12;
            case "duongtrang":
                return 18;
            case "banhmy":
                return 6;
            case "banhkhoai":
                return 30;
            case "banhquy":
                return 40;
            case "banhkem":
                return 30;
            case "banhbo":
                return 42;
            case "banhphomai":
                return 80;
            case "ganuong":
                return 12;
            case "bonuong":
                return 20;
            case "heonuong":
                return 20;
            default:
                return 0;
        }
    }

    public bool khachDenMuaHang()
    {
        // Customers buy from the first crate in array order that has stock, one unit per call;
        // returns false when every crate is empty.
        foreach (ThungHang thunghang in cacThungHang)
        {
            if (thunghang.CurrentSL > 0)
            {
                thunghang.muaHang();
                return true;
            }
        }
        return false;
    }
    public Image getImage(string tensp)
    {
        // Icon lookup by product name; an unknown name returns null, and ThungHang.load uses the
        // result directly, so saved names must appear here.
        switch (tensp)
        {
            case "lua":
                return lua;
            case "ngo":
                return ngo;
            case "dau":
                return dau;
            case "mia":
                return mia;
            case "carot":
                return carot;
            case "khoai":
                return khoai;
            case "bingo":
                return bingo;
            case "duahau":
                return duahau;
            case "trungga":
                return trungga;
            case "thitga":
                return thitga;
            case "suabo":
                return suabo;
            case "thitbo":
                return thitbo;
            case "thitheo":
                return thitheo;
            case "longcuu":
                return longcuu;
            case "taga":
                return taga;
            case "tabo":
                return tabo;
            case "taheo":
                return taheo;
            case "tacuu":
                return tacuu;
            case "banhmy":
                return banhmy;
            case "banhquy":
                return banhquy;
            case "banhkhoai":
                return banhkhoai;
            case "banhbo":
                return banhbo;
            case "banhphomai":
                return banhphomai;
            case "banhkem":
                return banhkem;
            case "riu":
                return riu;
            case "cua":
                return cua;
            case "ganuong":
                return ganuong;
            case "bonuong":
                return bonuong;
            case "heonuong":
                return heonuong;
            case "duongtrang":
                return duongtrang;
            case "duongnau":
                return duongnau;
            default:
                return null;
        }
    }
}
/// <summary>
/// Plain holder for a product's name, price and quantity.
/// </summary>
public class itemSBH
{
    public string ten;
    public int gia;
    public int sl;
    public itemSBH(string ten, int gia, int sl)
    {
        this.ten = ten;
        this.gia = gia;
        this.sl = sl;
    }
}
