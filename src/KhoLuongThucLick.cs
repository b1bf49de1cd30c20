/*
 * When triggered through OnGroundClick, opens NhaKhoManager's khoLuongUI and shows the object's
 * selection, handing it to CameraController.
 */
using UnityEngine;

public class KhoLuongThucLick : OnGroundClick
{
	 public override void doSomeThing()
    {
        NhaKhoManager.Instance.khoLuongUI.gameObject.SetActive(true);
        onGroundItem.selection.SetActive(true);
        CameraController.Instance.setCurrentHiddenUI3(onGroundItem.selection);
    }
}
