/*
 * Closes the shop through the assigned OpenCloseShop when this UI element is pressed.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class CloseShopBtn : MonoBehaviour, IPointerDownHandler
{
    public OpenCloseShop ocs;
    #region IPointerDownHandler implementation

    public void OnPointerDown(PointerEventData eventData)
    {
        ocs.close();
    }
    #endregion
}
