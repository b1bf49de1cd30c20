/*
 * Harvesting adds 2 Do to storage, grants the crop's exp and hides the plant; planting takes one
 * Do.
 */
using UnityEngine;

public class CayDau : CayLuongThuc
{
    public override void AthuHoach()
    {
        NhaKhoManager.Instance.addDo(2);
        LevelManager.Instance.addExp(exp);
        this.gameObject.SetActive(false);
    }

    public override void ATrong()
    {
        NhaKhoManager.Instance.addDo(-1);
    }
}
