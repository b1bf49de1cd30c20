/*
 * Harvesting adds 2 Mia to storage, grants the crop's exp and hides the plant; planting takes one
 * Mia.
 */
using UnityEngine;

public class CayMia : CayLuongThuc
{
    public override void AthuHoach()
    {
        NhaKhoManager.Instance.addMia(2);
        LevelManager.Instance.addExp(exp);
        this.gameObject.SetActive(false);
    }

    public override void ATrong()
    {
        NhaKhoManager.Instance.addMia(-1);
    }
}
