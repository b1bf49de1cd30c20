/*
 * Locks or unlocks a button against LevelManager's current level each time the object is enabled,
 * tinting it and recording the result in Activated. When a ShopItem shares the object, an unlocked
 * button also shows the item's cost and gold icon while HienThiSoLuong reports room below the cap.
 * A locked shop item becomes non-interactable and shows its unlock level instead. setActive
 * changes the state and tint without checking the level.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelRequireManager : MonoBehaviour {
    public int levelRequire;
    public Text infoText;
    public Image goldImage;
    private Button btn;
    private bool activated;
    /// <summary>
    /// hienthisl and shopItem may be null; OnEnable checks them before each use.
    /// </summary>
    void Awake()
    {
        btn = GetComponent<Button>();
        hienthisl = GetComponent<HienThiSoLuong>();
        shopItem = GetComponent<ShopItem>();
    }
    public bool Activated {
        get {
            return activated;
        }
    }
    private HienThiSoLuong hienthisl;
    private ShopItem shopItem;
    void OnEnable()
    {
        // Refreshes the count text first, so a locked button can clear it afterwards.
        if(hienthisl != null && hienthisl.showText != null)
            hienthisl.update();
     
        // Example: levelRequire 5 unlocks at Level 5 or higher and stays locked at Level 4.
        if (levelRequire <= LevelManager.Instance.Level)
        {
            btn.image.color = new Color32(255, 248, 188, 255);
            activated = true;
            // An unlocked shop item takes clicks again unless it is at its cap.
            if (shopItem != null)
            {
                btn.interactable = hienthisl == null || hienthisl.enableCost();
            }
            // Cost and gold icon appear only for an unlocked shop item below its cap; at the cap
            // both are cleared.
            if (shopItem != null && hienthisl != null && hienthisl.enableCost()) {
                if (infoText != null)
                {
                    infoText.text = shopItem.cost + "";
                }
                if (goldImage != null) {
                    goldImage.gameObject.SetActive(true);
                }
            }
            else {
                if (infoText != null) {
                    infoText.text = string.Empty;
                }
                if (goldImage != null)
                {
                    goldImage.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            // Locked buttons turn half-transparent. Only shop items become non-interactable and
            // show the unlock level, until an OnEnable at the required level makes them
            // interactable again.
            btn.image.color = new Color32(255, 255, 255, 128);
            if (hienthisl != null && hienthisl.showText != null)
            {
                hienthisl.showText.text = string.Empty;
            }
            activated = false;
            if (GetComponent<ShopItem>() != null)
            {
                btn.interactable = false;
                if (infoText != null)
                {
                    infoText.text = "Unlocks at level " + levelRequire;
                }
                if (goldImage != null)
                {
                    goldImage.gameObject.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Changes only activated and the tint; interactable and the texts stay as OnEnable left them.
    /// </summary>
    public void setActive(bool b) {
        activated = b;
        if (b)
        {
            btn.image.color = new Color32(255, 248, 188, 255);
        }
        else
        {
            btn.image.color = new Color32(255, 255, 255, 128);
        }
    }
}
