using UnityEngine;

public class CayHoangDa : OnGroundClick
{
    public bool cayNho;

    /// <summary>
    /// Unless cayNho is set, opens uiCuaCay as the current hidden panel and focuses the camera;
    /// both paths show the selection marker, which hides on the next touch.
    /// </summary>
    public override void doSomeThing()
    {
        if (cayNho)
        {

        }
        else
        {
            GameManagment.Instance.uiCuaCay.SetActive(true);
            CameraController.Instance.setCurrentHiddenUI(GameManagment.Instance.uiCuaCay);

            CameraController.Instance.forcusTo(transform.position);
        }

        onGroundItem.selection.SetActive(true);

        CameraController.Instance.setCurrentHiddenUI3(onGroundItem.selection);
    }


}
