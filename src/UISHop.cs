/*
 * Keeps ShopBanHang.shopOpen true exactly while this panel is active.
 */
using UnityEngine;

public class UISHop : MonoBehaviour {
    private void OnEnable()
    {
        ShopBanHang.Instance.shopOpen = true;
    }
    private void OnDisable()
    {
        ShopBanHang.Instance.shopOpen = false;
    }
}
