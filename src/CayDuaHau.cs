/*
 * Harvesting adds 2 DuaHau to storage, grants the crop's exp and hides the plant; planting takes
 * one DuaHau.
 */
using UnityEngine;

public class CayDuaHau : CayLuongThuc
{
    public override void AthuHoach()
    {
        NhaKhoManager.Instance.addDuaHau(2);
        LevelManager.Instance.addExp(exp);
        this.gameObject.SetActive(false);
    }

    public override void ATrong()
    {
        NhaKhoManager.Instance.addDuaHau(-1);
    }
}
