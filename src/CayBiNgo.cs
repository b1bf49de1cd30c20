/*
 * Harvesting adds 2 BiNgo to storage, grants the crop's exp and hides the plant; planting takes
 * one BiNgo.
 */
using UnityEngine;

public class CayBiNgo : CayLuongThuc
{
    public override void AthuHoach()
    {
        NhaKhoManager.Instance.addBiNgo(2);
        LevelManager.Instance.addExp(exp);
        this.gameObject.SetActive(false);
    }

    public override void ATrong()
    {
        NhaKhoManager.Instance.addBiNgo(-1);
    }
}
