/*
 * A farm plot that holds at most one crop, chosen by index from cacLoaiCay. It registers itself as
 * the ISave of its OnGroundItem, which carries the saveName, build timing and drag state, and
 * loadData restores position, the planted crop and its planting second. A short tap opens the
 * build timer while the plot is still under construction. Once it is built, a tap opens the crop's
 * growth timer, the harvest panel for a ripe crop, or the seed panel when the plot is empty.
 * Update refreshes the crop sprite and any open timer once per second.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DatTrongCay : MonoBehaviour, ISU, ISave
{
    private SaveLoadDatTrongCay saveload;
    private float startClickTime;//thời gian mốc khi nhấn chuột xuống
    /// <summary>
    /// The next Time.time at which Update does its once-per-second work; the growing and building
    /// branches share it.
    /// </summary>
    private float nextTime;
    private Vector2 startTouchPos;
    private OnGroundItem onGroundItem;
    /// <summary>
    /// The timer popup opened by a tap, if any; Update refreshes it and destroys it once its time
    /// runs out.
    /// </summary>
    private UIThoiGian uithoigian;

    /// <summary>
    /// Crop components, one per kind; the position in this array is the index that trongCay takes
    /// and that gets saved.
    /// </summary>
    public CayLuongThuc[] cacLoaiCay;
    /// <summary>
    /// Null when the plot is empty.
    /// </summary>
    private CayLuongThuc cayDangTrong;
    private int caydangtrongIndex;

    /// <summary>
    /// True while the crop may still be growing and process must be polled. It is cleared when
    /// process reports ripe or after a speed-up, and while it is clear a tap opens the harvest
    /// panel instead of the timer.
    /// </summary>
    private bool updating;
    /// <summary>
    /// Set only by a press that began off the UI while not dragging, so a release counts as a tap
    /// only if such a press came first.
    /// </summary>
    private bool click;


    private void Awake()
    {
        saveload = GetComponent<SaveLoadDatTrongCay>();
        onGroundItem = GetComponent<OnGroundItem>();
        // Hands this plot to OnGroundItem as its ISave implementation.
        onGroundItem.setISave(this);
    }

    public void create()
    {
        CacODatTrongCay.Instance.themODat(onGroundItem.saveName);
    }

    public void save()
    {
        saveData();
    }


    private void saveData()
    {
        saveload.SaveDatTrongCay(onGroundItem, this);
    }


    public void loadData(string saveName)
    {
        DatTrongCayData data = saveload.LoadDatTrongCay(saveName);

        // A null record leaves the plot untouched.
        if (data != null)
        {
            onGroundItem.setDaMua(true);
            onGroundItem.saveName = saveName;
            // Only x and y are stored; z is always set to -1.
            transform.position = new Vector3(data.vitriStats[0], data.vitriStats[1], -1f);
            // A negative index means the plot was saved empty, matching the -1 from
            // getCayDangTrongIndex.
            if (data.caydangtrongIndex >= 0)
            {
                // loadTrongCay is used instead of trongCay so no seed is taken from storage. The
                // saved planting second then replaces the crop's timing, so ripening counts from
                // the original planting.
                loadTrongCay(data.caydangtrongIndex);
                cayDangTrong.loadData(data.thoidiemtrongcay);
            }
            onGroundItem.loadData(data.thoiDiemXayDung);
        }
    }

    public CayLuongThuc getCayDangTrong()
    {
        return cayDangTrong;
    }

    public int getCayDangTrongIndex()
    {
        // caydangtrongIndex keeps its old value after a harvest, so this null check is what yields
        // -1 for an empty plot.
        if (cayDangTrong != null)
        {
            return caydangtrongIndex;
        }
        return -1;
    }

    private void OnMouseDown()
    {
        // Reads the first touch, so this handler expects touch input; presses over UI are ignored.
        if (!EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
        {
            // Presses that start while the plot is being dragged are not recorded as taps.
            if (!onGroundItem.getDrag())
            {
                startClickTime = Time.time;
                startTouchPos = Input.GetTouch(0).position;
                click = true;
            }
        }
    }
    private void OnMouseUp()
    {
        if (!EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
        {
            if (!onGroundItem.getDrag() && click)
            {
                // A tap must be released within 0.5 s of the press.
                if (Time.time - startClickTime <= 0.5f)
                {
                    float touchDeltaMag = Vector2.Distance(startTouchPos, Input.GetTouch(0).position);
                    // The finger must move less than 10 pixels times scaleFactor; with scaleFactor
                    // 2, a move of up to 19.9 pixels still counts.
                    if (touchDeltaMag < 10 * CameraController.Instance.scaleFactor)
                    {
                        if (onGroundItem.getXayDungXong())
                        {
                            //mở ui luong thực
                            if (cayDangTrong != null)
                            {
                                // A crop that ripened within the last second still has updating
                                // set until the next tick, so the popup opens only while time is
                                // left.
                                if (updating)
                                {
                                    if (cayDangTrong.getThoiGianConLai > 0)
                                    {
                                        uithoigian = Instantiate(GameManagment.Instance.uiThoiGian, GameManagment.Instance.stableCanvas.transform, false);
                                        // The world point half a unit above the plot is converted
                                        // to screen pixels, moved so the origin is the screen
                                        // centre, and divided by scaleFactor to give canvas units.
                                        uithoigian.GetComponent<RectTransform>().anchoredPosition = (Camera.main.WorldToScreenPoint(this.transform.position + new Vector3(0, 0.5f, 0)) - new Vector3(Screen.width / 2, Screen.height / 2, -Camera.main.transform.position.z)) / CameraController.Instance.scaleFactor;
                                        // Here the popup's ISU target is the plot itself, while
                                        // the build timer below targets onGroundItem.
                                        uithoigian.setISU(this);
                                        // The diamond cost is computed from the seconds still
                                        // remaining.
                                        uithoigian.showing(cayDangTrong.getThoiGianConLai, cayDangTrong.thoiGianThuHoach, Currency.Instance.getDiamondCost(cayDangTrong.getThoiGianConLai), cayDangTrong.englishName);
                                        CameraController.Instance.setCurrentDestroyUI(uithoigian.gameObject);
                                    }
                                }
                                else
                                {
                                    GameObject uiThuHoach = Instantiate(GameManagment.Instance.uiThuHoachLuongThuc, GameManagment.Instance.stableCanvas.transform, false);
                                    // The harvest panel is reparented under the fifth child of
                                    // stableCanvas, then placed one unit left of the plot and 0.4
                                    // units above it.
                                    uiThuHoach.transform.SetParent(GameManagment.Instance.stableCanvas.transform.GetChild(4));
                                    uiThuHoach.GetComponent<RectTransform>().localPosition = (Camera.main.WorldToScreenPoint(this.transform.position + new Vector3(-1f, 0.4f, 0)) - new Vector3(Screen.width / 2, Screen.height / 2, -Camera.main.transform.position.z)) / CameraController.Instance.scaleFactor;
                                    CameraController.Instance.setCurrentDestroyUI(uiThuHoach);
                                }
                            }
                            else
                            {
                                // An empty built plot opens the seed panel and centres the camera
                                // on the plot.
                                GameManagment.Instance.uiLuongThuc.SetActive(true);
                                CameraController.Instance.setCurrentHiddenUI(GameManagment.Instance.uiLuongThuc);
                                CameraController.Instance.forcusTo(this.transform.position);
                            }
                        }
                        else
                        {
                            uithoigian = Instantiate(GameManagment.Instance.uiThoiGian, GameManagment.Instance.stableCanvas.transform, false);
                            // The offset scales with chieuCao, placing the timer up and to the
                            // left in proportion to the building's height.
                            uithoigian.GetComponent<RectTransform>().localPosition = (Camera.main.WorldToScreenPoint(this.transform.position + new Vector3(-onGroundItem.chieuCao * 0.48f, onGroundItem.chieuCao * 0.24f + 0.5f, 0)) - new Vector3(Screen.width / 2, Screen.height / 2, -Camera.main.transform.position.z)) / CameraController.Instance.scaleFactor;
                            uithoigian.setISU(onGroundItem);
                            uithoigian.showing(onGroundItem.thoiGianXayDungConLai, onGroundItem.thoiGianXayDung, Currency.Instance.getDiamondCost(onGroundItem.thoiGianXayDungConLai), onGroundItem.englishName);
                            CameraController.Instance.setCurrentDestroyUI(uithoigian.gameObject);
                        }
                        // The selection highlight appears for every accepted tap, whether the plot
                        // is built or not.
                        onGroundItem.selection.SetActive(true);
                        CameraController.Instance.setCurrentHiddenUI3(onGroundItem.selection);
                    }
                }
            }
        }

        // Cleared on every release, so a release that follows no fresh press is never taken as a
        // tap.
        click = false;
    }

    public bool trongCay(int index)
    {
        // Planting is refused when a crop is already there or storage holds none of the seed named
        // by that crop's ten; false tells the caller to skip its effect.
        if (cayDangTrong == null)
        {
            if (NhaKhoManager.Instance.getItem(cacLoaiCay[index].ten) > 0)
            {
                cayDangTrong = cacLoaiCay[index];
                cayDangTrong.gameObject.SetActive(true);
                // trong stamps the current second as the planting time and calls ATrong, which
                // takes one seed from storage.
                cayDangTrong.trong();
                // The crop is drawn one sorting order above the plot.
                cayDangTrong.GetComponent<SpriteRenderer>().sortingOrder = onGroundItem.GetComponent<SpriteRenderer>().sortingOrder + 1;
                onGroundItem.part2 = cayDangTrong.gameObject;
                caydangtrongIndex = index;
                updating = true;
                CameraController.Instance.setCurrentHiddenUI(null);
                // Saved at once so the planting second survives a restart.
                saveData();
                SoundController.Instance.playSecondSource(SoundController.Instance.gieoHat);
                return true;
            }
        }
        return false;
    }

    public void thuHoach()
    {
        if (cayDangTrong != null)
        {
            // An unripe crop is left alone, though the camera's hidden UI is still cleared.
            if (cayDangTrong.getThoiGianConLai <= 0)
            {
                // A harvest yields 2, so storage needs room for 2 more; 48 held with capacity 50
                // passes, 49 does not.
                if ((NhaKhoManager.Instance.getCurrentTotalItemKhoLuongThuc() + 2) <= NhaKhoManager.Instance.SucChuaLuongThuc)
                {
                    cayDangTrong.AthuHoach();
                    cayDangTrong = null;
                    saveData();
                }
                else
                {
                    cayDangTrong.AthuHoach();
                }
            }
            CameraController.Instance.setCurrentHiddenUI(null);
        }
    }

    private void Update()
    {
        // A built plot ticks the crop; a plot under construction ticks the build timer.
        if (onGroundItem.getXayDungXong())
        {
            if (updating && Time.time > nextTime)
            {
                nextTime = Time.time + 1.0f;
                if (cayDangTrong != null)
                {
                    // process updates the sprite and returns false once the crop is ripe, which
                    // stops further polling.
                    if (!cayDangTrong.process())
                    {
                        updating = false;
                    }

                    if (uithoigian != null)
                    {
                        if (cayDangTrong.getThoiGianConLai > 0)
                        {
                            uithoigian.showing(cayDangTrong.getThoiGianConLai, cayDangTrong.thoiGianThuHoach,
                                Currency.Instance.getDiamondCost(cayDangTrong.getThoiGianConLai), cayDangTrong.englishName);
                        }
                        else
                        {
                            // The popup removes itself once the crop ripens.
                            Destroy(uithoigian.gameObject);
                        }
                    }
                }
                else
                {
                    if (uithoigian != null)
                    {
                        Destroy(uithoigian.gameObject);
                    }
                }
            }
        }
        else
        {
            if (Time.time > nextTime)
            {
                nextTime = Time.time + 1.0f;

                if (uithoigian != null)
                {
                    uithoigian.showing(onGroundItem.thoiGianXayDungConLai, onGroundItem.thoiGianXayDung, Currency.Instance.getDiamondCost(onGroundItem.thoiGianXayDungConLai), onGroundItem.englishName);
                    // The popup is shown once more with the final value before it is destroyed at
                    // the end of building.
                    if (onGroundItem.thoiGianXayDungConLai <= 0)
                    {
                        Destroy(uithoigian.gameObject);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Expects a crop on the plot; a crop with no time left, or too few diamonds, returns false and
    /// changes nothing.
    /// </summary>
    public bool speedUp()
    {
        if (cayDangTrong.getThoiGianConLai > 0)
        {
            int cost = Currency.Instance.getDiamondCost(cayDangTrong.getThoiGianConLai);
            if (cost <= Currency.Instance.Diamond)
            {
                Currency.Instance.addDiamond(-cost);
                // Zeroing the remaining time moves the planting second back, process then shows
                // the ripe sprite, and clearing updating makes the next tap open the harvest
                // panel.
                cayDangTrong.setThoiGianConLaiToZero();
                cayDangTrong.process();
                updating = false;
                saveData();

                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// The same setup as trongCay, but with no seed check, no trong and no save; this is for
    /// restoring a saved crop, and the caller sets the planting second afterwards.
    /// </summary>
    public void loadTrongCay(int index)
    {
        cayDangTrong = cacLoaiCay[index];
        cayDangTrong.gameObject.SetActive(true);
        cayDangTrong.GetComponent<SpriteRenderer>().sortingOrder = onGroundItem.GetComponent<SpriteRenderer>().sortingOrder + 1;
        onGroundItem.part2 = cayDangTrong.gameObject;
        caydangtrongIndex = index;
        updating = true;
        CameraController.Instance.setCurrentHiddenUI(null);
    }


}
