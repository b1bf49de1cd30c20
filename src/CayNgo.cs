/*
 * Harvesting adds 2 Ngo to storage, grants the crop's exp and hides the plant; planting takes one
 * Ngo.
 */
using UnityEngine;

public class CayNgo : CayLuongThuc
{
    public override void AthuHoach()
    {
        NhaKhoManager.Instance.addNgo(2);
        LevelManager.Instance.addExp(exp);
        this.gameObject.SetActive(false);
    }

    public override void ATrong()
    {
        NhaKhoManager.Instance.addNgo(-1);
    }
}
