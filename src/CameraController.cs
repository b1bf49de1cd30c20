/*
 * Drives the main orthographic camera from touch input and tracks the pop-up panels that a tap
 * outside should close. Update works in priority order: an eased focus move started by forcusTo
 * suspends all touch handling until it finishes. Otherwise one finger first closes or destroys the
 * registered panels, then either pans the camera within fixed bounds or, for a touch starting on a
 * ShopItem, spawns its prefab on an upward drag and carries it under the finger until release,
 * where the drop is resolved; two fingers pinch-zoom. Other scripts register panels through the
 * setCurrent methods and a carried object through setTarget.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class CameraController : MonoBehaviour
{
    private static CameraController instance;
    public float scaleFactor;
    /// <summary>
    /// Cleared when the current touch started over UI or after setTarget, which stops one-finger
    /// panning until the touch ends.
    /// </summary>
    bool move = true;
    Camera camera;
    /// <summary>
    /// decideMove is true only when a touch began off the UI with panning allowed, so startMousePos
    /// then holds a valid pan anchor.
    /// </summary>
    private bool focusCam, decideMove, zoom;
    private Vector3 focusPos;
    Vector3 startMousePos;
    /// <summary>
    /// While true, the camera does not pan.
    /// </summary>
    bool haveADragItem = false;
    /// <summary>
    /// Object carried under the finger; the touch-ended step places or drops it.
    /// </summary>
    GameObject target;
    ShopItem currentShopItemClick;
    /// <summary>
    /// World y where the touch on a ShopItem began; the upward drag distance is measured from it.
    /// </summary>
    float startDragShopUIPosY;

    //1. Zoom 
    float fingersDistance;
    /// <summary>
    /// Orthographic size when the second finger touched down; each pinch size is computed from it,
    /// not from the previous frame.
    /// </summary>
    float cameraSize;
    float targetZoom;
    /// <summary>
    /// HiddenUI slots are hidden and DestroyUI slots destroyed when replaced or when a touch lands
    /// outside them; slot 3 holds a selection marker hidden on any new touch.
    /// </summary>
    GameObject currentHiddenUI;
    GameObject currentHiddenUI2;
    GameObject currentDestroyUI;
    GameObject currentDestroyUI2;
    GameObject currentHiddenUI3;
    public static CameraController Instance
    {
        get
        {
            return instance;
        }
    }
    public GameObject Target
    {
        get
        {
            return target;
        }
    }
    private void Awake()
    {
        instance = this;
        camera = Camera.main;
        // Reads GameManagment.Instance, so that singleton must already be assigned when this Awake
        // runs.
        scaleFactor = GameManagment.Instance.stableCanvas.GetComponent<Canvas>().scaleFactor;
    }

    /// <summary>
    /// Replaces the first hidden panel: the old one is hidden, the pending destroy panel destroyed
    /// and the selection marker hidden before the new panel is shown; passing null only closes the
    /// old ones.
    /// </summary>
    public void setCurrentHiddenUI(GameObject ui)
    {
        if (currentHiddenUI != null)
        {
            currentHiddenUI.SetActive(false);
        }
        if (currentDestroyUI != null)
        {
            Destroy(currentDestroyUI);
        }
        if (currentHiddenUI3 != null)
        {
            currentHiddenUI3.SetActive(false);
        }
        currentHiddenUI = ui;
        if (currentHiddenUI != null)
        {
            currentHiddenUI.SetActive(true);
        }
    }
    /// <summary>
    /// Same steps as setCurrentHiddenUI for the second slot pair.
    /// </summary>
    public void setCurrentHiddenUI2(GameObject ui)
    {
        if (currentHiddenUI2 != null)
        {
            currentHiddenUI2.SetActive(false);
        }
        if (currentDestroyUI2 != null)
        {
            Destroy(currentDestroyUI2);
        }
        if (currentHiddenUI3 != null)
        {
            currentHiddenUI3.SetActive(false);
        }
        currentHiddenUI2 = ui;
        if (currentHiddenUI2 != null)
        {
            currentHiddenUI2.SetActive(true);
        }
    }
    /// <summary>
    /// Unlike the hidden slot, the new panel is not activated here; the old destroy panel is
    /// destroyed without clearing the field, which Unity's null comparison then treats as null.
    /// </summary>
    public void setCurrentDestroyUI(GameObject ui)
    {
        if (currentHiddenUI != null)
        {
            currentHiddenUI.SetActive(false);
        }
        if (currentDestroyUI != null)
        {
            Destroy(currentDestroyUI);
        }
        if (currentHiddenUI3 != null)
        {
            currentHiddenUI3.SetActive(false);
        }
        currentDestroyUI = ui;
    }
    /// <summary>
    /// Second-slot counterpart, but it leaves currentHiddenUI2 open.
    /// </summary>
    public void setCurrentDestroyUI2(GameObject ui)
    {
        if (currentDestroyUI2 != null)
        {
            Destroy(currentDestroyUI2);
        }
        if (currentHiddenUI3 != null)
        {
            currentHiddenUI3.SetActive(false);
        }
        currentDestroyUI2 = ui;
    }
    /// <summary>
    /// Only stores the marker; it is hidden by the next setter call or the next touch that begins.
    /// </summary>
    public void setCurrentHiddenUI3(GameObject ui)
    {
        currentHiddenUI3 = ui;
    }
    /// <summary>
    /// Reparents other under the second destroy panel so it goes away with that panel; does nothing
    /// if none is registered.
    /// </summary>
    public void joinToDestroyUI2(Transform other)
    {
        if (currentDestroyUI2 != null)
        {
            other.parent = currentDestroyUI2.transform;
        }
    }

    private void Update()
    {
        // This branch always returns, so no zoom or touch input is processed until the camera
        // arrives or the target is rejected.
        if (focusCam)
        {
            // A target at the zero vector or outside the pan bounds (x between -8.7 and 8.7, y
            // between 12.1 and 22.5) cancels the focus at once.
            if (focusPos != Vector3.zero && focusPos.x > -8.7f && focusPos.x < 8.7f && focusPos.y > 12.1f && focusPos.y < 22.5f)
            {
                // Each frame covers the fraction 5 * deltaTime of the remaining distance, about 8%
                // at 60 fps, so the move slows as it nears; z is fixed at -10.
                transform.position = Vector3.Slerp(transform.position, new Vector3(focusPos.x, focusPos.y, -10), 5 * Time.deltaTime);
                float distance = Vector2.Distance(transform.position, focusPos);
                // Measured in x and y only; within 0.2 units the focus stops and focusPos returns
                // to the zero sentinel.
                if (distance < 0.2f)
                {
                    focusPos = Vector3.zero;
                    focusCam = false;
                }
            }
            else
            {
                focusCam = false;
            }
            return;
        }
        if (zoom)
        {
            Camera.main.orthographicSize = Mathf.Lerp(Camera.main.orthographicSize, targetZoom, 0.8f * Time.deltaTime);
            if (Camera.main.orthographicSize == targetZoom)
            {
                zoom = false;
            }
        }
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                // For a ground item being placed, a new tap on UI or one that misses that item
                // calls its yes(); tapping the item itself leaves it alone.
                OnGroundItem g = GameManagment.Instance.getDragGroundItem();
                if (g != null)
                {
                    if (!EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
                    {
                        bool check = false;
                        // A zero-length cast acts as a point test, returning every 2D collider
                        // under the finger.
                        RaycastHit2D[] hit = Physics2D.RaycastAll(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position), Vector2.down, 0);
                        foreach (RaycastHit2D h in hit)
                        {
                            if (h.collider.gameObject.layer == LayerMask.NameToLayer("OnGround") && h.collider.GetComponent<OnGroundItem>() == GameManagment.Instance.getDragGroundItem())
                            {
                                g = h.collider.GetComponent<OnGroundItem>();
                                check = true;
                            }
                        }
                        if (!check)
                        {
                            if (g != null)
                            {
                                g.yes();
                            }
                        }
                    }
                    else
                    {
                        if (g != null)
                        {
                            g.yes();
                        }
                    }
                }
                // Destroy panels are removed only for taps off the UI, and never when the selected
                // UI object is inside them.
                if (currentDestroyUI != null)
                {
                    if (!EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
                    {
                        if (EventSystem.current.currentSelectedGameObject == null || (EventSystem.current.currentSelectedGameObject != null && !EventSystem.current.currentSelectedGameObject.transform.IsChildOf(currentDestroyUI.transform)))
                        {
                            Destroy(currentDestroyUI);
                            currentDestroyUI = null;
                        }
                    }
                }
                if (currentDestroyUI2 != null)
                {
                    if (!EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
                    {
                        if (EventSystem.current.currentSelectedGameObject == null || (EventSystem.current.currentSelectedGameObject != null && !EventSystem.current.currentSelectedGameObject.transform.IsChildOf(currentDestroyUI2.transform)))
                        {
                            Destroy(currentDestroyUI2);
                            currentDestroyUI2 = null;
                        }
                    }
                }
                // Hidden panels close even when the tap is on UI, as long as the selected object
                // is not part of them.
                if (currentHiddenUI != null)
                {
                    if (EventSystem.current.currentSelectedGameObject == null || (EventSystem.current.currentSelectedGameObject != null && !EventSystem.current.currentSelectedGameObject.transform.IsChildOf(currentHiddenUI.transform)))
                    {
                        currentHiddenUI.SetActive(false);
                        currentHiddenUI = null;
                    }
                }
                if (currentHiddenUI2 != null)
                {
                    if (EventSystem.current.currentSelectedGameObject == null || (EventSystem.current.currentSelectedGameObject != null && !EventSystem.current.currentSelectedGameObject.transform.IsChildOf(currentHiddenUI2.transform)))
                    {
                        currentHiddenUI2.SetActive(false);
                        currentHiddenUI2 = null;
                    }
                }
                // The selection marker is hidden on every new touch.
                if (currentHiddenUI3 != null)
                {
                    currentHiddenUI3.SetActive(false);
                    currentHiddenUI3 = null;
                }

                // A touch starting on UI disables panning until release; if the selected object is
                // a ShopItem, its start height is kept for the drag-out check.
                if (EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
                {
                    move = false;
                    var g1 = EventSystem.current.currentSelectedGameObject;
                    if (g1 != null && g1.GetComponent<ShopItem>() != null)
                    {
                        currentShopItemClick = g1.GetComponent<ShopItem>();
                        startDragShopUIPosY = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).y;
                    }
                    else
                    {
                        currentShopItemClick = null;
                    }
                }
                else
                {
                    // Otherwise the world point under the finger becomes the pan anchor, with z
                    // zeroed to match later points.
                    if (move)
                    {
                        startMousePos = camera.ScreenToWorldPoint(Input.GetTouch(0).position);
                        startMousePos.z = 0;
                        decideMove = true;
                    }
                }
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                if (decideMove)
                {
                    if (move && !haveADragItem)
                    {
                        // Moving by anchor minus current point keeps the anchored world point
                        // under the finger: anchor x 1 with the finger now at world x 0.5 shifts
                        // the camera by +0.5. The point is taken before the move, so each frame
                        // corrects only the new offset.
                        Vector3 pos = camera.ScreenToWorldPoint(Input.GetTouch(0).position);
                        pos.z = 0;
                        camera.transform.position += startMousePos - pos;
                        // Clamps to the same bounds the focus check uses.
                        if (camera.transform.position.x > 8.7f)
                        {
                            camera.transform.position = new Vector3(8.7f, camera.transform.position.y, camera.transform.position.z);
                        }
                        else if (camera.transform.position.x < -8.7f)
                        {
                            camera.transform.position = new Vector3(-8.7f, camera.transform.position.y, camera.transform.position.z);
                        }
                        if (camera.transform.position.y > 22.5f)
                        {
                            camera.transform.position = new Vector3(camera.transform.position.x, 22.5f, camera.transform.position.z);
                        }
                        else if (camera.transform.position.y < 12.1f)
                        {
                            camera.transform.position = new Vector3(camera.transform.position.x, 12.1f, camera.transform.position.z);
                        }
                    }
                }
                else
                {
                    // Reached only when the touch began on UI. Once the finger rises more than 0.3
                    // world units above its start, the prefab is spawned as the target and the
                    // shop hidden; clearing currentShopItemClick makes this happen once per touch.
                    if (currentShopItemClick != null)
                    {
                        float dragDistance = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).y - startDragShopUIPosY;
                        if (dragDistance > 0.3f)
                        {
                            SoundController.Instance.playsound(1);
                            target = Instantiate(currentShopItemClick.prefab);
                            GameManagment.Instance.stableCanvas.GetComponent<OpenCloseShop>().shop.SetActive(false);
                            currentShopItemClick = null;
                        }
                    }
                }

                if (target != null)
                {
                    // Adding 10 on z offsets the camera depth (set to -10 by the focus step) so
                    // the object lies near z = 0; OnGroundItem objects are also shifted right by
                    // half their chieuCao.
                    if (target.GetComponent<OnGroundItem>() != null)
                    {
                        target.transform.position = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position) + new Vector3(target.GetComponent<OnGroundItem>().chieuCao * 0.5f, 0, 10);
                    }
                    else
                    {
                        target.transform.position = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position) + new Vector3(0, 0, 10);
                    }
                }
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                // Release restores panning for the next touch.
                move = true;
                decideMove = false;
                if (target != null)
                {
                    // Objects on the OnGround layer stay in the scene: they are parented under
                    // itemsParent, initBuy is called and target is cleared.
                    if (target.layer == LayerMask.NameToLayer("OnGround"))
                    {
                        target.transform.parent = GameManagment.Instance.itemsParent.transform;
                        target.GetComponent<OnGroundItem>().initBuy();

                        target = null;
                        return;
                    }




                    // Other carried objects are dropped: a point test under the finger looks for a
                    // collider with the matching trangTraiTag or a MayMoc component to hand the
                    // item to.
                    if (target.GetComponent<VatNuoiDrag>() != null)
                    {
                        //kiem tra xem chuot da tha tren nguon vat nuoi
                        RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position), Vector2.up, 0.0f);
                        if (hit.collider != null && hit.collider.tag == target.GetComponent<VatNuoiDrag>().trangTraiTag)
                        {
                            hit.collider.GetComponent<TrangTraiVatNuoi>().muaVatNuoi();
                        }
                    }
                    else if (target.GetComponent<SPCLDrag>() != null)
                    {
                        //kiem tra xem chuot da tha tren nguon tram sua
                        RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position), Vector2.up, 0.0f);
                        if (hit.collider != null && hit.collider.GetComponent<MayMoc>() != null)
                        {
                            hit.collider.GetComponent<MayMoc>().themSanPham(target.GetComponent<SPCLDrag>().tenSP);
                        }
                    }
                    // Every other target is destroyed 0.1 s later whether or not the drop hit
                    // anything; the field is not cleared, and Unity's null comparison then treats
                    // the destroyed object as null.
                    StartCoroutine(waitMouseUp(target));
                    return;
                }
            }
        }
        else if (Input.touchCount == 2)
        {
            // A second finger cancels any eased zoom in progress, and the one-finger pan, whose
            // anchor the pinch would leave stale.
            decideMove = false;
            if (zoom)
            {
                zoom = false;
            }
            if (Input.GetTouch(1).phase == TouchPhase.Began)
            {
                // Only the second finger's phase is checked; its touch-down records the start
                // distance and size.
                fingersDistance = Vector2.Distance(Input.GetTouch(1).position, Input.GetTouch(0).position);
                cameraSize = Camera.main.orthographicSize;
            }
            else if (Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                float distance = Vector2.Distance(Input.GetTouch(1).position, Input.GetTouch(0).position);
                // Pinching in enlarges the size, zooming out, while it is below 3.4; spreading
                // shrinks it while above 2. Size is start size plus pixel change / Screen.height /
                // 2, e.g. 3.0 + 384 / 1920 / 2 = 3.1. The limit is tested before assigning, so one
                // step can pass it.
                if (fingersDistance - distance > 0)
                {
                    if (Camera.main.orthographicSize < 3.4f)
                    {
                        Camera.main.orthographicSize = cameraSize + (fingersDistance - distance) / Screen.height / 2;
                    }
                }
                else if (fingersDistance - distance < 0)
                {
                    if (Camera.main.orthographicSize > 2)
                    {
                        Camera.main.orthographicSize = cameraSize + (fingersDistance - distance) / Screen.height / 2;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Clearing move keeps the same touch from also panning the camera.
    /// </summary>
    public void setTarget(GameObject target)
    {
        this.target = target;
        move = false;
    }
    public void setHaveADragItem(bool b)
    {
        haveADragItem = b;
    }
    public bool getHaveADragItem()
    {
        return haveADragItem;
    }
    public void setMove(bool b)
    {
        move = b;
    }
    /// <summary>
    /// Starts the eased focus handled in Update; positions outside the pan bounds are dropped
    /// there.
    /// </summary>
    public void forcusTo(Vector3 pos)
    {
        focusPos = pos;
        focusCam = true;
    }
    /// <summary>
    /// Delays destruction of a dropped object by 0.1 s.
    /// </summary>
    IEnumerator waitMouseUp(GameObject g)
    {
        yield return new WaitForSeconds(0.1f);

        Destroy(g);
    }
  
}
