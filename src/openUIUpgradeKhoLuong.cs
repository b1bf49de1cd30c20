/*
 * Shows the assigned upgrade panel and hides the parent panel in one call.
 */
using UnityEngine;
using UnityEngine.UI;

public class openUIUpgradeKhoLuong : MonoBehaviour {

    public GameObject uiUpgradeKhoLuong;
    public GameObject parentPanel;
    public void openUI()
    {
        uiUpgradeKhoLuong.SetActive(true);
        parentPanel.SetActive(false);
    }
}
