/*
 * Closes a panel either by destroying it or by deactivating it, depending on destroy, and forwards
 * shop closing to the stable canvas's OpenCloseShop.
 */
using UnityEngine;

public class CloseUIPanel : MonoBehaviour {
    public GameObject panel;
    public bool destroy = false;
    OpenCloseShop ocShop;
    void Awake()
    {
        ocShop = GameManagment.Instance.stableCanvas.GetComponent<OpenCloseShop>();
    }
    public void close()
    {
        if (destroy)
        {
            Destroy(panel);
        }
        else {
            panel.SetActive(false);
        }
        
    }
    public void closeShop() {
        ocShop.close();
    }
}
