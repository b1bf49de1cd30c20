/*
 * Asks the player to confirm a silo upgrade. On enable it sets the price to 100 gold per level
 * stored in PlayerPrefs and makes Yes clickable only when the player has that much gold.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeKhoLuongElements : MonoBehaviour {
    public Button yesBtn;
    public Button noBtn;

    public Text showText;

    private int neededMoney;


    void OnEnable()
    {
         neededMoney = PlayerPrefs.GetInt("lvlKhoLuongThuc") * 100;
         showText.text = "Use " + neededMoney+" gold to upgrade your Silo?";

        if (neededMoney <= Currency.Instance.Gold)
        {
            yesBtn.interactable = true;
        }
        else
        {
            yesBtn.interactable = false;
        }
    }

    public void upgrade()
    {
        //luu level moi
        NhaKhoManager.Instance.lvlUpKhoLuongThuc();
        // Charges the price worked out in OnEnable, so the amount shown and the amount paid stay
        // the same after the level rises.
        Currency.Instance.addGold(-neededMoney);
    }
}
