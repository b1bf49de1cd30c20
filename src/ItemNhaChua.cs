/*
 * A button for one stored item. It shows how many units storage holds and hides itself when that
 * count is zero. While the shop is open, a click hands the item and its count to the quantity
 * picker.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemNhaChua : MonoBehaviour {
    public string itemName;
    public string englishName;
    public int giaBan;
    Text amoutText;
    private void Awake()
    {
        amoutText = GetComponentInChildren<Text>();
        GetComponent<Button>().onClick.AddListener(ban);
    }
    public void getData()
    {
        int amount = NhaKhoManager.Instance.getItem(itemName);
        if (amount>0)
        {
            gameObject.SetActive(true);
            amoutText.text = amount.ToString();
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
    void ban()
    {
        // Clicks do nothing unless the shop panel is open.
        if (ShopBanHang.Instance.shopOpen)
        {
            SoundController.Instance.playsound(0);
            TuyChinhSoLuong.Instance.setData(this, itemName, NhaKhoManager.Instance.getItem(itemName));
        }
    }
}
