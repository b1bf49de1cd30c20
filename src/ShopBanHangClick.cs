/*
 * Clicking this ground object opens the uiShopBanHang panel and clears the camera's current hidden
 * UI.
 */
using UnityEngine;

public class ShopBanHangClick : OnGroundClick
{
    public override void doSomeThing()
    {
        GameManagment.Instance.uiShopBanHang.SetActive(true);
        CameraController.Instance.setCurrentHiddenUI(null);
    }
}
