/*
 * Shows the stored count of the item named tenItem from NhaKhoManager on a Text, refreshed each
 * time the object is enabled or update is called. A positive maximum shows a plain count, or
 * count/max on shop items, which also disables the button once full. A maximum of -1 selects a
 * mode in which an empty stock shows "-1" and the kimcuong image, and clickbt then spends one
 * diamond to add one "cua".
 */
using UnityEngine;
using UnityEngine.UI;

public class HienThiSoLuong : MonoBehaviour {
    public string tenItem;
    public Text showText;
    public Image kimcuong;
    private Button btn;
    /// <summary>
    /// check is true while the kimcuong offer is showing; it gates clickbt and stops update from
    /// setting the offer up again.
    /// </summary>
    private bool check = false;
    void Awake()
    {
        btn = GetComponent<Button>();
    }
    void OnEnable()
    {
        update();
    }
    public void update()
    {
        // A maximum of 0, or any negative value other than -1, leaves the text and button
        // untouched.
        int ma = NhaKhoManager.Instance.getMaxItem(tenItem);
        if (ma > 0)
        {
            if (GetComponent<ShopItem>() == null)
            {
                if (showText != null)
                {
                    showText.text = NhaKhoManager.Instance.getItem(tenItem) + "";
                }
            }
            else
            {
                if (showText != null)
                {
                    showText.text = NhaKhoManager.Instance.getItem(tenItem) + "/" + NhaKhoManager.Instance.getMaxItem(tenItem);
                }
                // This method only ever disables the button; for shop items,
                // LevelRequireManager.OnEnable sets interactable again from enableCost.
                if (NhaKhoManager.Instance.getItem(tenItem) == NhaKhoManager.Instance.getMaxItem(tenItem))
                {
                    btn.interactable = false;
                }
            }
        }
        else if (ma == -1)
        {
            int i = NhaKhoManager.Instance.getItem(tenItem);
            if (showText != null)
            {
                if (i > 0)
                {
                    showText.text = i+"";
                    // Restocked: the diamond offer made at 0 is withdrawn.
                    if (check)
                    {
                        check = false;
                        kimcuong.gameObject.SetActive(false);
                    }
                }
                else 
                {
                    // check keeps the diamond icon and "-1" from being set again until clickbt
                    // or a restock clears it.
                    if (!check)
                    {
                        kimcuong.gameObject.SetActive(true);
                        showText.text = "-1";
                        check = true;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Returns false only when the stored count equals the maximum, e.g. 5 of 5; a count of 4 of 5,
    /// or one above the maximum, returns true.
    /// </summary>
    public bool enableCost() {
        if(NhaKhoManager.Instance.getItem(tenItem) == NhaKhoManager.Instance.getMaxItem(tenItem)) {
            return false;
        }
        return true;
    }
    public void clickbt()
    {
        // Does nothing unless update has set up the offer, so repeated clicks grant at most one
        // "cua" per empty state.
        if (check)
        {
            check = false;
            kimcuong.gameObject.SetActive(false);
            Currency.Instance.addDiamond(-1);
            NhaKhoManager.Instance.addItem("cua", 1);
        }
    }
}
