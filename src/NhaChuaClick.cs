/*
 * When triggered through OnGroundClick, opens NhaKhoManager's nhaChuaUI and shows the object's
 * selection, handing it to CameraController.
 */
using UnityEngine;

public class NhaChuaClick : OnGroundClick
{
	 public override void doSomeThing()
    {
        NhaKhoManager.Instance.nhaChuaUI.gameObject.SetActive(true);
        onGroundItem.selection.SetActive(true);
        CameraController.Instance.setCurrentHiddenUI3(onGroundItem.selection);
    }
}
