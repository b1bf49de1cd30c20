/*
 * Harvesting plays sound 3, adds 2 Lua to storage, grants the crop's exp and hides the plant;
 * planting takes one Lua.
 */
using UnityEngine;

public class CayLua : CayLuongThuc
{
    public override void AthuHoach()
    {
        SoundController.Instance.playsound(3);
        NhaKhoManager.Instance.addLua(2);
        LevelManager.Instance.addExp(exp);
        this.gameObject.SetActive(false);
    }

    public override void ATrong()
    {
        NhaKhoManager.Instance.addLua(-1);
    }
}
