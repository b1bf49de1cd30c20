/*
 * Base for placed items that react to a tap. A press and release within 0.5 s, with the camera
 * moved less than 0.2 units, on an item whose build time is done calls the subclass's doSomeThing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public abstract class OnGroundClick : MonoBehaviour
{
    private float startClickTime;
    private Vector2 startCamPos;

    public OnGroundItem onGroundItem;

    private void Awake()
    {
        onGroundItem = GetComponent<OnGroundItem>();
    }

    public void OnMouseDown()
    {
        if (!EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId) && !onGroundItem.getDrag())
        {
            startClickTime = Time.time;
            startCamPos = Camera.main.transform.position;
        }
    }

   
    public void OnMouseUp()
    {
        if (!EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId) && !onGroundItem.getDrag())
        {
            if (Time.time - startClickTime <= 0.5f)
            {
                float distance = Vector2.Distance(startCamPos, Camera.main.transform.position);
                // Comparing camera positions rather than touch positions tells a tap from a pan;
                // the remaining build time must be exactly 0.
                if (distance < 0.2f && onGroundItem.thoiGianXayDungConLai == 0)
                {
                    doSomeThing();
                }
            }
        }
    }

    public abstract void doSomeThing();
}
