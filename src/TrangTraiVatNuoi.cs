/*
 * A building that owns a fixed pool of VatNuoi slots. It activates and charges for them one
 * purchase at a time, and on each timed tick advances one owned animal in round-robin order. A
 * short tap opens a panel that reflects the animals' readiness, or a construction-timer popup
 * while the building is unfinished. It saves and loads the owned animals as "flag@time" strings
 * through saveLoadTrangTrai, matched by position in the pool.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Random = UnityEngine.Random;
using System;
using System.Linq;

/// <summary>
/// Implements ISave and registers itself with the sibling OnGroundItem in Awake, so save and load
/// calls can be routed back here.
/// </summary>
public class TrangTraiVatNuoi : MonoBehaviour, ISave
{
    /// <summary>
    /// Pool of slots set in the inspector; an inactive GameObject means the slot is not owned yet.
    /// </summary>
    public VatNuoi[] cacVatNuoi;

    /// <summary>
    /// Owned animals in the order they were activated; both the round-robin tick and
    /// getCacVatNuoiData walk this order.
    /// </summary>
    private List<VatNuoi> cacVatNuoiDangNuoi = new List<VatNuoi>();

    private saveLoadTrangTrai saveload;
    private float startClickTime;
    /// <summary>
    /// Time after which Update runs its next tick.
    /// </summary>
    private float nextTime = 0.0F;
    private Vector2 startTouchPos;
    private OnGroundItem onGroundItem;
    private UIThoiGian uithoigian;
    private GameObject ui;
    /// <summary>
    /// Round-robin cursor into cacVatNuoiDangNuoi, wrapped back to 0 when it reaches Count.
    /// </summary>
    private int i = 0;
    private bool click = false;
    /// <summary>
    /// True while the construction animation is switched on, so enableXayDungAnim runs only when
    /// the built state changes rather than on every tick.
    /// </summary>
    private bool changedAnim = false;
    private void Awake()
    {
        saveload = GetComponent<saveLoadTrangTrai>();
        onGroundItem = GetComponent<OnGroundItem>();
        onGroundItem.setISave(this);
        ui = GameManagment.Instance.getUI(onGroundItem.itemName);
    }



    /// <summary>
    /// Needs a finished building and at least one free slot. It takes the first inactive slot whose
    /// price is within current gold, deducts the price, activates and records the slot, then saves.
    /// The return limits each call to one purchase; if no slot is affordable, nothing changes.
    /// </summary>
    public void muaVatNuoi()
    {

        if (this.onGroundItem.getXayDungXong() && this.cacVatNuoiDangNuoi.Count < this.cacVatNuoi.Length)
        {
            foreach (VatNuoi vatNuoi in this.cacVatNuoi)
            {
                if (!vatNuoi.gameObject.activeSelf && vatNuoi.giaMua <= Currency.Instance.Gold)
                {
                    vatNuoi.gameObject.SetActive(true);
                    this.cacVatNuoiDangNuoi.Add(vatNuoi);
                    Currency.Instance.addGold(-vatNuoi.giaMua);
                    NhaKhoManager.Instance.addUnsavableItem(vatNuoi.tag);
                    this.save();
                    return;
                }
            }
        }
    }
    

    public void OnMouseDown()
    {
        // Ignores presses over UI or while the building is being dragged; otherwise it records the
        // time and position so OnMouseUp can tell a tap from a drag.
        if (!EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId) && !onGroundItem.getDrag())
        {
            startClickTime = Time.time;
            startTouchPos = Input.GetTouch(0).position;
            click = true;
        }
    }
    public void OnMouseUp()
    {
        // Counts as a tap only if released within 0.5 s and moved less than 10 × scaleFactor, e.g.
        // under 20 px when scaleFactor is 2.
        if (!EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId) && !onGroundItem.getDrag() && click
            && Time.time - startClickTime <= 0.5)
        {
            float currentDis = Vector2.Distance(this.startTouchPos, Input.GetTouch(0).position);
            if (currentDis < 10f * CameraController.Instance.scaleFactor)
            {
                if (onGroundItem.getXayDungXong())
                {
                    // The panel opens only when at least one animal is owned.
                    if (cacVatNuoiDangNuoi.Count > 0)
                    {
                        ui.SetActive(true);
                        CameraController.Instance.setCurrentHiddenUI(ui);
                        CameraController.Instance.forcusTo(this.transform.position + new Vector3(-onGroundItem.chieuCao * 0.472f, 0, 0));
                        
                        bool sanSangThuHoach = false;
                        bool dangDoi = false;

                        // A finished timer with DaChoAn set marks harvest as ready, and a finished
                        // timer without it marks feeding as due. Animals whose time is still
                        // running set neither flag.
                        foreach (VatNuoi a in cacVatNuoiDangNuoi)
                        {
                            if (a.ThoiGianConLai <= 0)
                            {
                                if (a.DaChoAn)
                                {
                                    sanSangThuHoach = true;
                                }
                                else
                                {
                                    dangDoi = true;
                                }
                            }
                        }

                        if (sanSangThuHoach)
                        {
                            // Child 1 is shown only if some animal is ready to harvest, and child
                            // 0 only if some animal is waiting.
                            ui.transform.GetChild(1).GetComponent<LevelRequireManager>().setActive(true);
                        }
                        else
                        {
                            ui.transform.GetChild(1).GetComponent<LevelRequireManager>().setActive(false);
                        }

                        if (dangDoi)
                        {
                            ui.transform.GetChild(0).GetComponent<LevelRequireManager>().setActive(true);
                        }
                        else
                        {
                            ui.transform.GetChild(0).GetComponent<LevelRequireManager>().setActive(false);
                        }
                    }
                }
                else
                {
                    // Converts a world point above the building to screen space, shifts it so the
                    // screen centre becomes the origin, then divides by scaleFactor to get the
                    // popup's local position on the canvas.
                    uithoigian = Instantiate(GameManagment.Instance.uiThoiGian, GameManagment.Instance.stableCanvas.transform, false);
                    uithoigian.GetComponent<RectTransform>().localPosition = (Camera.main.WorldToScreenPoint(transform.position + new Vector3(-onGroundItem.chieuCao * 0.5F,
                    onGroundItem.chieuCao * 0.25F + 0.5f, 0f)) 
                    - new Vector3(Screen.width / 2, Screen.height / 2, -Camera.main.transform.position.z)) / CameraController.Instance.scaleFactor;
                    uithoigian.setISU(onGroundItem);
                    uithoigian.showing(onGroundItem.thoiGianXayDungConLai, onGroundItem.thoiGianXayDung, Currency.Instance.getDiamondCost(onGroundItem.thoiGianXayDungConLai), onGroundItem.englishName);
                    CameraController.Instance.setCurrentDestroyUI(uithoigian.gameObject);
                }
                onGroundItem.selection.SetActive(true);
                CameraController.Instance.setCurrentHiddenUI3(onGroundItem.selection);
            }
        }
        // Reset on every release, so a release without a matching accepted press is never taken as
        // a tap.
        click = false;
    }
    private void Update()
    {
        if (Time.time > nextTime)
        {

            // The interval is 1 / pool size. With 4 slots a tick comes every 0.25 s, so with all 4
            // owned each animal is processed once per second; with 2 owned, each is processed
            // twice per second.
            nextTime = Time.time + 1F / cacVatNuoi.Length;
            if (!onGroundItem.getXayDungXong())
            {
                if (uithoigian != null)
                {
                    uithoigian.showing(onGroundItem.thoiGianXayDungConLai, onGroundItem.thoiGianXayDung, Currency.Instance.getDiamondCost(onGroundItem.thoiGianXayDungConLai), onGroundItem.englishName);
                    // The popup keeps refreshing and removes itself once the remaining build time
                    // reaches zero.
                    if (onGroundItem.thoiGianXayDungConLai <= 0) Destroy(uithoigian.gameObject);
                }
                if (!changedAnim)
                {
                    changedAnim = true;
                    onGroundItem.enableXayDungAnim(true);
                }
            }
            else
            {
                if (changedAnim)
                {
                    onGroundItem.enableXayDungAnim(false);
                    changedAnim = false;
                }
                 // Exactly one owned animal is processed per tick.
                 if (cacVatNuoiDangNuoi.Count > 0)
                 {
                     cacVatNuoiDangNuoi[i].process();

                     i++;
                     if (i == cacVatNuoiDangNuoi.Count)
                     {
                         i = 0;
                     }
                 }
            }
        }
    }
    public void create()
    {
        CacTrangTrai.Instance.themTrangTrai(onGroundItem.saveName);
    }

    public void save()
    {
        saveData();
    }

    private void saveData()
    {
        saveload.SaveTrangTrai(onGroundItem, this);
    }

    /// <summary>
    /// Entry i is split on '@' into a bool and a long and restored into slot i, so the saved order
    /// must match the pool order. Convert.ToBoolean and long.Parse throw on malformed text, and
    /// already-active slots are skipped.
    /// </summary>
    public void loadData(string saveName)
    {

        TrangTraiData data = saveload.LoadTrangTrai(saveName);
        if (data != null)
        {
            onGroundItem.setDaMua(true);
            onGroundItem.saveName = saveName;
            this.transform.position = new Vector3(data.vitriStats[0], data.vitriStats[1], -1);
            if (data.vatnuoiData != null)
            {
                if (data.vatnuoiData.Length > 0)
                {
                    for (int i = 0; i < data.vatnuoiData.Length; i++)
                    {
                        string[] dataEachVatNuoi = data.vatnuoiData[i].Split('@');
                        if (!cacVatNuoi[i].gameObject.activeSelf)
                        {
                            cacVatNuoi[i].gameObject.SetActive(true);
                            this.cacVatNuoiDangNuoi.Add(cacVatNuoi[i]);
                            cacVatNuoi[i].Load(Convert.ToBoolean(dataEachVatNuoi[0]), long.Parse(dataEachVatNuoi[1]));
                        }
                    }
                }
            }
            // The construction state is restored last, after the position and animals.
            onGroundItem.loadData(data.thoiDiemXayDung);
        }
    }

    /// <summary>
    /// Writes one "DaChoAn@time" string per owned animal, or returns null when none are owned, a
    /// case that loadData's null check accepts.
    /// </summary>
    public string[] getCacVatNuoiData()
    {
        if (this.cacVatNuoiDangNuoi.Count > 0)
        {
            string[] s = new string[this.cacVatNuoiDangNuoi.Count];
            for (int i = 0; i < this.cacVatNuoiDangNuoi.Count; i++)
            {
                s[i] = this.cacVatNuoiDangNuoi[i].DaChoAn + "@" + this.cacVatNuoiDangNuoi[i].getThoiDiemChoAn();
            }
            return s;
        }
        else return null;
    }
}
