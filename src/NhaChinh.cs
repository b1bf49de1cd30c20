/*
 * Publishes the last awakened instance as Instance; takeGround shows the first child, and
 * doSomeThing shows the item's selection and registers it with CameraController.
 */
using UnityEngine;

public class NhaChinh : OnGroundClick
{
    public static NhaChinh Instance;

    private void Awake()
    {
        Instance = this;
    }
    public void takeGround()
    {
        this.transform.GetChild(0).gameObject.SetActive(true);
    }
    public override void doSomeThing()
    {
        onGroundItem.selection.SetActive(true);
        CameraController.Instance.setCurrentHiddenUI3(onGroundItem.selection);
    }
}
