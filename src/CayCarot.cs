/*
 * Harvesting adds 2 Carot to storage, grants the crop's exp and hides the plant; planting takes
 * one Carot.
 */
using UnityEngine;

public class CayCarot : CayLuongThuc
{
    public override void AthuHoach()
    {
        NhaKhoManager.Instance.addCarot(2);
        LevelManager.Instance.addExp(exp);
        this.gameObject.SetActive(false);
    }

    public override void ATrong()
    {
        NhaKhoManager.Instance.addCarot(-1);
    }
}
