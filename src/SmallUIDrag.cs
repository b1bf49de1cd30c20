/*
 * Drives a toolbar button that spawns its prefab when a finger presses it and drags away.
 * MouseDown, MouseDrag and MouseUp are called in that order by pointer events: MouseDown stops
 * camera movement and records where the touch started, MouseDrag creates the prefab once the
 * finger has moved more than 0.1 world units, and MouseUp restores the button. An item whose
 * LevelRequireManager is not activated only shows an unlock message.
 */
using UnityEngine;
using UnityEngine.UI;

public class SmallUIDrag : MonoBehaviour
{

    public GameObject prefab;
    public GameObject requireObj;

    public RectTransform showInfo;
    Vector3 startPos;
    Vector3 offset;

    private Vector3 originPos;

    private bool drag;

    /// <summary>
    /// Lets originPos record the button's position on the first press after each enable only.
    /// </summary>
    private bool setPos = false;

    Button btn;

    HienThiSoLuong hienThiSoLuong;

    LevelRequireManager levelRequireManager;

    void Awake()
    {
        btn = GetComponent<Button>();
        hienThiSoLuong = GetComponent<HienThiSoLuong>();
        levelRequireManager = GetComponent<LevelRequireManager>();
    }
    void OnEnable()
    {
        setPos = false;
        drag = false;
        btn.image.enabled = true;

        if(hienThiSoLuong != null)
        {
            hienThiSoLuong.update();
        }
    }

    public void MouseDown()
    {
        CameraController.Instance.setMove(false);

        SoundController.Instance.playsound(0);

        if (prefab != null)
        {
            if (!setPos)
            {
                originPos = transform.position;
                setPos = true;
            }
            
            // Reads the first touch, so these handlers need an active touch on screen.
            startPos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);

            offset = transform.parent.position - startPos;

            if (levelRequireManager != null && levelRequireManager.Activated)
            {
                iTween.ScaleTo(gameObject, new Vector3(1.1f, 1.1f, 1f), 0.2f);
            }
            else if (showInfo != null)
            {
                // Places the lock message 100 units to the right of the button.
                showInfo.localPosition = transform.localPosition + new Vector3(100f, 0f, 0f);
                showInfo.gameObject.SetActive(true);
                showInfo.GetComponentInChildren<Text>().text = "Unlocks at level " + levelRequireManager.levelRequire;
            }

            
        }
        if (requireObj != null)
        {
            requireObj.SetActive(true);
        }
    }

    public void MouseDrag()
    {
        // drag stays true after the first spawn, so one press creates at most one instance; only
        // MouseUp clears it, and only for unlocked items.
        if (prefab != null && !drag)
        {
            if (levelRequireManager != null && levelRequireManager.Activated)
            {
                float d = Vector2.Distance(startPos, Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position));
                // Example: a finger 0.05 units from the start spawns nothing; at 0.12 the prefab
                // is created and handed to the camera as its target.
                if (d > 0.1f)
                {
                    if (requireObj != null)
                    {
                        requireObj.SetActive(false);
                    }
                    GameObject temp = Instantiate(prefab);
                    CameraController.Instance.setTarget(temp);
                    // A sorting order of 3 draws the new item above the rest; a prefab without a
                    // SpriteRenderer needs a MeshRenderer on itself or a child.
                    if(temp.GetComponent<SpriteRenderer>() != null)
                    {
                        temp.GetComponent<SpriteRenderer>().sortingOrder = 3;
                    }
                    else
                    {
                        temp.GetComponentInChildren<MeshRenderer>().sortingOrder = 3;
                    }
                    
                    drag = true;
                    // Hiding the icon and the count text makes the item look as if it left the
                    // toolbar with the finger.
                    btn.image.enabled = false;

                    if (hienThiSoLuong != null)
                    {
                        hienThiSoLuong.showText.text = string.Empty;
                    }
                }

            }
        }
    }

    public void MouseUp()
    {
        btn.image.enabled = true;

        if (hienThiSoLuong != null)
        {
            hienThiSoLuong.update();
        }

        if (prefab != null)
        {
            if (levelRequireManager != null && levelRequireManager.Activated)
            {
                CameraController.Instance.setMove(true);
                iTween.ScaleTo(gameObject, new Vector3(1f, 1f, 1f), 0.2f);
                drag = false;
            } else if (showInfo != null) {
                showInfo.gameObject.SetActive(false);
            }
        }
        if (requireObj != null)
        {
            requireObj.SetActive(false);
        }

    }

}
