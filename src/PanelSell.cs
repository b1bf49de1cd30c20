/*
 * Offers to sell a random stored item when the panel opens. OnEnable pops DailogSell in and, a
 * tenth of a second later, Caculate picks an item, reads its stock from NhaKhoManager and fills
 * the sprite, count and gold texts. Yes removes the items, adds gold and closes; No only closes.
 * Both go through yesno, which re-arms the clickable objects in vat and, for customers (idtake 0
 * to 2), sends the customer away; for idtake 3, Yes restarts the CongNong trip instead.
 */
using UnityEngine;
using UnityEngine.UI;
public class PanelSell : MonoBehaviour
{

    public Image items;
    public Sprite[] ImgItemsShow;
    public string[] nameItems;
    public Text numBer;
    public Text nbGold;
    public Text textShow;
    public int[] prices;
    bool YesSell;
    int ItemRd;
    int nb;
    public string[] texxt;
    public GameObject DailogSell;
    public GameObject objBandc;
    /// <summary>
    /// Read only when the panel closes, so openers may set it after activating the panel: 0 to 2
    /// for a customer, 3 for CongNong.
    /// </summary>
    public int idtake;
    public GameObject[] vat;
    int CalculateCircular;
    void OnEnable()
    {
        CalculateCircular = 0;
        SoundController.Instance.playsound(1);
        iTween.ScaleTo(DailogSell, iTween.Hash("scale", new Vector3(0.4f, 0.4f, 0), "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
        Invoke("Caculate", 0.1f);
    }
    void Caculate()
    {
        ItemRd = Random.Range(0, nameItems.Length);
        amout = NhaKhoManager.Instance.getItem(nameItems[ItemRd]);
        if (amout >= 2)
        {
            items.sprite = ImgItemsShow[ItemRd];
            textShow.text = texxt[1];
            // Int Random.Range excludes the upper bound, so with 5 in stock nb is 4 or 5.
            nb = Random.Range(amout - 1, amout + 1);
            
            numBer.text = "" + nb;
            nbGold.text = "" + prices[ItemRd] * nb;
            YesSell = true;
        }
        if (amout < 1)
        {
            CalculateCircular++;
            // Retries with a new random item; after nine empty draws it gives up, shows texxt[0]
            // and hides objBandc.
            if (CalculateCircular < 9)
            {
                Caculate();
            }
            else
            {
                YesSell = false;
                textShow.text = texxt[0];
                objBandc.SetActive(false);
            }
        }
        if (amout == 1)
        {
            YesSell = true;
            nb = 1;
            textShow.text = texxt[1];
            items.sprite = ImgItemsShow[ItemRd];
            numBer.text = "" + nb;
            nbGold.text = "" + prices[ItemRd];
        }
    }
    int amout = -1;
    public void Yes()
    {
        if (YesSell)
        {
            SoundController.Instance.playsound(0);
           NhaKhoManager.Instance.addItem(nameItems[ItemRd], -nb);
            Currency.Instance.addGold(prices[ItemRd] * nb);
            yesno();
            gameObject.SetActive(false);
			if (idtake == 3)
            {
                CongNong.Instance.AgainSell();
            }
        }
    }
    public void No()
    {
        SoundController.Instance.playsound(0);
        yesno();
        gameObject.SetActive(false);
    }
    void yesno()
    {
        objBandc.SetActive(true);
        YesSell = false;
        DailogSell.transform.localScale = new Vector2(0, 0);
        // vat needs at least four entries: index 3 holds the CongNong and 0 to 2 hold customers.
        vat[3].GetComponent<CongNong>().batbox();
        for (int i = 0; i < 3; i++)
        {
            vat[i].GetComponent<TouchCustomers>().batboxx();
        }
        if (idtake <= 2)
        {
            ControllerCustomer.Instance.customerOut();
        }
        
    }
    public void HideDailog()
    {
        SoundController.Instance.playsound(0);
        objBandc.SetActive(true);
        gameObject.SetActive(false);
        DailogSell.transform.localScale = new Vector2(0, 0);
        vat[3].GetComponent<CongNong>().batbox();
        for (int i = 0; i < 3; i++)
        {
            vat[i].GetComponent<TouchCustomers>().batboxx();
        }
    }

}
