/*
 * Harvesting adds 2 Khoai to storage, grants the crop's exp and hides the plant; planting takes
 * one Khoai.
 */
using UnityEngine;

public class CayKhoai : CayLuongThuc
{
    public override void AthuHoach()
    {
        NhaKhoManager.Instance.addKhoai(2);
        LevelManager.Instance.addExp(exp);
        this.gameObject.SetActive(false);
    }

    public override void ATrong()
    {
        NhaKhoManager.Instance.addKhoai(-1);
    }
}
