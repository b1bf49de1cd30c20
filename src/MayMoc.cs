/*
 * Runs one production building: a queue of products waiting or in progress, a row of finished
 * products waiting to be collected, and a slot count that caps the queue. Update calls producing
 * about once per second. That method first handles the construction timer, then starts the front
 * product, refreshes the bound UIMayMoc panel and moves a product to the finished row when its
 * time runs out. A press collects the oldest finished product, a tap opens the panel (or the build
 * timer popup while still under construction), and queue and slot changes are written through save
 * to SaveLoadMayMoc.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Spine.Unity;

public class MayMoc : MonoBehaviour, IExpand, ISave
{
    /// <summary>
    /// Queued products, front first. The entries are the elements of cacLoaiSpCanLam themselves
    /// rather than copies, so the front product's start and end times live on that shared object,
    /// and a product queued twice appears as the same object twice.
    /// </summary>
    private List<SanPhamCanLam> spclList = new List<SanPhamCanLam>();
    /// <summary>
    /// Finished products are instantiated copies parented under sphtPos, oldest at index 0, which
    /// is the one a press collects.
    /// </summary>
    private List<SanPhamCanLam> spHoanThienList = new List<SanPhamCanLam>();
    private SaveLoadMayMoc saveload;

    public SkeletonAnimation sa;
    public UIMayMoc ui;
    public Transform sphtPos;
    public GameObject notification;
    public SanPhamCanLam[] cacLoaiSpCanLam;
    /// <summary>
    /// Queue capacity, raised by expand up to maxSlot and restored from save data.
    /// </summary>
    private int slot = 2;
    private int maxSlot = 5;

    private float startClickTime;
    private float nextTime;
    private Vector2 startTouchPos;

    private OnGroundItem onGroundItem;
    private UIThoiGian uithoigian;
    private UIMayMoc uimaymoc;

    private bool click;
    /// <summary>
    /// True while the front product's timer runs; producing starts a timer only when this is false,
    /// so a loaded queue keeps its saved end time.
    /// </summary>
    private bool sx;
    /// <summary>
    /// Set while the construction animation is on, so producing switches it on once and switches it
    /// off on the first tick after construction ends.
    /// </summary>
    private bool changedAnim;

    private ISU isu
    {
        get
        {
            return currentSPCL.GetComponent<ISU>();
        }
    }

    public SanPhamCanLam currentSPCL
    {
        get
        {
            if (spclList.Count > 0)
            {
                return spclList[0];
            }
            else
            {
                return null;
            }
        }
    }

    private void Awake()
    {
        saveload = GetComponent<SaveLoadMayMoc>();
        onGroundItem = GetComponent<OnGroundItem>();
        onGroundItem.setISave(this);
    }

    public void create()
    {
        CacMayMoc.Instance.themMayMoc(onGroundItem.saveName);
    }

    public void save()
    {
        saveload.SaveMayMoc(onGroundItem, this);
    }

    /// <summary>
    /// Does nothing when no data exists for saveName. Only the front product gets its saved end
    /// time; later queued products get theirs when producing starts them.
    /// </summary>
    public void loadData(string saveName)
    {
        MayMocData data = saveload.LoadMayMoc(saveName);
        if (data != null)
        {
            onGroundItem.setDaMua(true);
            onGroundItem.saveName = saveName;
            transform.position = new Vector3(data.vitriStats[0], data.vitriStats[1], -1);
            slot = data.slots;

            //đang sx
            string[] cacsp = data.cacSPCL;
            if (cacsp != null && cacsp.Length > 0)
            {
                sx = true;

                for (int i = 0; i < cacsp.Length; i++)
                {
                    spclList.Add(getSpcl(cacsp[i]));
                }

                currentSPCL.Load(data.thoiDiemKetThucSPCL);
                sa.AnimationName = "animation";
            }

            //sp hoàn thiện
            string[] cacsphoanthien = data.cacSPHT;
            if (cacsphoanthien != null && cacsphoanthien.Length > 0)
            {
                for (int i = 0; i < cacsphoanthien.Length; i++)
                {
                    SanPhamCanLam temp = Instantiate<SanPhamCanLam>(getSpcl(cacsphoanthien[i]), sphtPos, false);
                    // Finished products fan out from sphtPos by 0.15 right and 0.05 up per earlier
                    // item, so the third one sits at +0.30, +0.10.
                    temp.transform.position = sphtPos.position + new Vector3(0.15f * spHoanThienList.Count, 0.05f * spHoanThienList.Count, 0f);
                    spHoanThienList.Add(temp);
                }
            }

            onGroundItem.loadData(data.thoiDiemXayDung);
        }
    }

    /// <summary>
    /// Unknown names do nothing. A known product is queued only if storage holds its ingredients
    /// and the queue is below slot, and its ingredients are then taken at once, before production
    /// starts.
    /// </summary>
    public void themSanPham(string tsp)
    {
        SanPhamCanLam spcl = getSpcl(tsp);
        if(spcl!=null)
        {
            if (spcl.kiemTraNguyenLieu() && spclList.Count < slot)
            {
                spcl.layNguyenLieu();
                spclList.Add(spcl);
                sa.AnimationName = "animation";
                save();
            }
        }

    }

    /// <summary>
    /// Returns the matching element of cacLoaiSpCanLam itself, or null when no name matches.
    /// </summary>
    private SanPhamCanLam getSpcl(string tsp)
    {
        foreach(SanPhamCanLam spcl in cacLoaiSpCanLam)
        {
            if(spcl.tenSanPham==tsp)
            {
                return spcl;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns null rather than an empty array when nothing is finished; getSPCLList does the same
    /// for the queue.
    /// </summary>
    public string[] getCacSPHT()
    {
        if (spHoanThienList.Count > 0)
        {
            string[] cacsphoanthien = new string[spHoanThienList.Count];

            for (int i = 0; i < spHoanThienList.Count; i++)
            {
                cacsphoanthien[i] = spHoanThienList[i].tenSanPham;
            }

            return cacsphoanthien;
        }
        return null;
    }

    private void Update()
    {
        if(Time.time > nextTime)
        {
            nextTime = Time.time + 1f;
            producing();
        }
    }

    public void OnMouseDown()
    {
        // Reads touch 0, so it needs an active touch. If nhanSP refuses because storage is full,
        // the finished product stays in place.
        if (!EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId) && !onGroundItem.getDrag())
        {
            startClickTime = Time.time;
            startTouchPos = Input.GetTouch(0).position;

            if (spHoanThienList.Count > 0)
            {
                if (spHoanThienList[0].nhanSP())
                {
                    spHoanThienList.RemoveAt(0);
                }
            }
            click = true;
        }
    }

    public void OnMouseUp()
    {
        if (!EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId) && !onGroundItem.getDrag() && click)
        {
            // A tap is a release within 0.5 s whose finger moved less than ten times the camera's
            // scaleFactor in screen pixels.
            if (Time.time - startClickTime <= 0.5f)
            {
                float distance = Vector2.Distance(startTouchPos, Input.GetTouch(0).position);
                if (distance < CameraController.Instance.scaleFactor * 10)
                {
                    onGroundItem.selection.SetActive(true);
                    CameraController.Instance.setCurrentHiddenUI3(onGroundItem.selection);

                    if (onGroundItem.getXayDungXong())
                    {
                        // The shared panel is found by itemName and rebound to this machine each
                        // time it opens.
                        uimaymoc = GameManagment.Instance.getUI(onGroundItem.itemName).GetComponent<UIMayMoc>();
                        uimaymoc.gameObject.SetActive(true);
                        uimaymoc.setMayMoc(this);
                        CameraController.Instance.setCurrentHiddenUI(uimaymoc.gameObject);
                        CameraController.Instance.forcusTo(transform.position + new Vector3(-onGroundItem.chieuCao * 0.472f, 0));
                    }
                    else
                    {
                        uithoigian = Instantiate<UIThoiGian>(GameManagment.Instance.uiThoiGian, GameManagment.Instance.stableCanvas.transform, false);
                        // Converts the world point above the building to screen pixels, shifts the
                        // origin to the screen centre and divides by scaleFactor to get the
                        // popup's local position on stableCanvas.
                        uithoigian.GetComponent<RectTransform>().localPosition = (Camera.main.WorldToScreenPoint(transform.position + new Vector3((-onGroundItem.chieuCao / 2f), (onGroundItem.chieuCao) * 0.25f + 0.5f, 0)) - new Vector3(Screen.width / 2, Screen.height / 2, -Camera.main.transform.position.z)) / CameraController.Instance.scaleFactor;
                        uithoigian.setISU(onGroundItem);
                        uithoigian.showing(onGroundItem.thoiGianXayDungConLai, onGroundItem.thoiGianXayDung, Currency.Instance.getDiamondCost(onGroundItem.thoiGianXayDungConLai), onGroundItem.englishName);
                        CameraController.Instance.setCurrentDestroyUI(uithoigian.gameObject);
                    }
                    onGroundItem.selection.SetActive(true);
                    CameraController.Instance.setCurrentHiddenUI3(onGroundItem.selection);
                }
            }
        }
        click = false;
    }

    public int getSlot()
    {
        return slot;
    }

    /// <summary>
    /// Costs (slot - 1) * 5 diamonds: going to 3 slots costs 5, to 4 costs 10 and to 5 costs 15.
    /// Returns false without charging when at maxSlot or short of diamonds.
    /// </summary>
    public bool expand()
    {
        if (slot < maxSlot && Currency.Instance.Diamond >= ((slot - 1) * 5))
        {
            Currency.Instance.addDiamond(-(slot - 1) * 5);
            slot++;
            save();
            return true;
        }
        else
        {

            return false;
        }
    }

    /// <summary>
    /// Needs a queued product, since isu reads the front one. On success producing runs at once, so
    /// the finished product leaves the queue without waiting for the next tick.
    /// </summary>
    public void speedUp()
    {
        if (isu.speedUp())
        {
            producing();
            save();
        }
    }

    public string[] getSPCLList()
    {
        if (spclList.Count > 0)
        {
            string[] cacspcl = new string[spclList.Count];

            for (int i = 0; i < spclList.Count; i++)
            {
                cacspcl[i] = spclList[i].tenSanPham;
            }

            return cacspcl;
        }
        return null;
    }

    private void producing()
    {
        // Until construction finishes, only the build timer popup and the animation are updated;
        // the queue is left alone.
        if (!onGroundItem.getXayDungXong())
        {
            if (uithoigian != null)
            {
                uithoigian.showing(onGroundItem.thoiGianXayDungConLai, onGroundItem.thoiGianXayDung, Currency.Instance.getDiamondCost(onGroundItem.thoiGianXayDungConLai), onGroundItem.englishName);
                if (onGroundItem.thoiGianXayDungConLai <= 0)
                {
                    Destroy(uithoigian.gameObject);
                }
            }
            if(!changedAnim)
            {
                changedAnim = true;
                onGroundItem.enableXayDungAnim(true);
            }
            return;
        }

        if (spclList.Count > 0)
        {
            if (notification != null)
            {
                notification.SetActive(true);
            }
            // Starts the front product's timer on the first tick it is at the front; for example,
            // a 120 s product started at second 1000 ends at 1120.
            if (!sx)
            {
                sx = true;
                spclList[0].batDauSanXuat();
                save();
            }

            if (uimaymoc != null)
            {
                if (currentSPCL != null)
                {
                    // Slot i shows queued product i's sprite; only slot 0 shows a countdown, the
                    // other filled slots read Waiting, and slots past the queue read Empty.
                    for (int i = 0; i < slot; i++)
                    {
                        if (i < spclList.Count)
                        {
                            uimaymoc.slots[i].transform.GetChild(1).gameObject.SetActive(true);
                            uimaymoc.slots[i].transform.GetChild(1).GetComponent<Image>().sprite = spclList[i].spSprite;

                            if (i > 0)
                            {
                                uimaymoc.slots[i].transform.GetChild(0).GetComponent<Text>().text = "Waiting";
                            }
                        }
                        else
                        {
                            uimaymoc.slots[i].transform.GetChild(1).gameObject.SetActive(false);
                            uimaymoc.slots[i].transform.GetChild(0).GetComponent<Text>().text = "Empty";
                        }
                    }

                    uimaymoc.slots[0].transform.GetChild(0).GetComponent<Text>().text = GameManagment.Instance.convertSecondToTime(currentSPCL.ThoiGianConLai);
                    uimaymoc.speedUpButton.gameObject.SetActive(true);
                }
                else
                {
                    uimaymoc.speedUpButton.gameObject.SetActive(false);
                }
            }


            // Once time runs out, a copy goes to the finished row and the front is removed;
            // clearing sx lets the next queued product start on the following tick.
            if (currentSPCL.ThoiGianConLai <= 0)
            {
                SanPhamCanLam temp = Instantiate<SanPhamCanLam>(currentSPCL, sphtPos, false);
                temp.transform.position = sphtPos.position + new Vector3(0.15f * spHoanThienList.Count, 0.05f * spHoanThienList.Count, 0f);
                spHoanThienList.Add(temp);
                spclList.Remove(currentSPCL);
                sx = false;
                save();
            }
        }
        else
        {           
            if (notification != null)
            {
                notification.SetActive(false);
            }
            sa.AnimationName = null;

            if (uimaymoc != null)
            {
                uimaymoc.slots[0].transform.GetChild(0).GetComponent<Text>().text = string.Empty;
                uimaymoc.slots[0].transform.GetChild(1).gameObject.SetActive(false);
                uimaymoc.speedUpButton.gameObject.SetActive(false);
            }
        }

        // Reached only after construction is done, so this switches off the animation turned on
        // during the build.
        if(changedAnim)
        {
            onGroundItem.enableXayDungAnim(false);
            changedAnim = false;
        }
    }
}
