/*
 * Abstract base for a creature held in a TrangTraiVatNuoi, timing its cycle in whole seconds of
 * local clock time. choAn, gated by the subclass's AChoAn, stores the current moment and sets the
 * collect moment thoiGianThuHoach seconds later; thuHoach, gated by AThuHoach, resets the state
 * once that moment has passed. process, speedUp and Load keep the animation flags and an optional
 * UIThoiGian popup in step with that state, and each state change is saved through trangTrai.save.
 * A short tap opens the popup, which Update keeps positioned above the creature.
 */
using System;
using UnityEngine;
using Spine.Unity;

public abstract class VatNuoi : MonoBehaviour, ISU {

    public string englishName;
    public int exp;
    public int giaMua;
    /// <summary>
    /// Wait in seconds between a successful choAn and the moment thuHoach is allowed.
    /// </summary>
    public int thoiGianThuHoach;
    private TrangTraiVatNuoi trangTrai;
    private OnGroundItem onGroundItem;
    private long thoiDiemChoAn;
    /// <summary>
    /// Both moments are whole seconds taken from DateTime.Now.Ticks / TicksPerSecond.
    /// </summary>
    private long thoiDiemThuHoach;
    public int ThoiGianConLai{
        get{
            // Clamped to 0 once the moment has passed; e.g. collect at 1000 and now 970 gives 30,
            // now 1010 gives 0. A creature with no stored moment gives 0.
            long m = thoiDiemThuHoach - System.DateTime.Now.Ticks/TimeSpan.TicksPerSecond;
            if(m > 0){
                return (int)m;
            }else{
                return 0;
            }   
        }
    }
    /// <summary>
    /// changeAmim records that process has turned animList.fed on for the current wait, so each
    /// switch of animation happens once.
    /// </summary>
    private bool changeAmim = false;
    private bool dachoan=false;
    public bool DaChoAn{
        get{
            return dachoan;
        }
    }
    private SkeletonAnimation anim;
    private AnimalIdleAnimation animList;

	// Use this for initialization
	void Awake () {
        anim = GetComponent<SkeletonAnimation>();
        animList = GetComponent<AnimalIdleAnimation>();
        // Searches from the parent upward, so the creature must sit below a TrangTraiVatNuoi that
        // also carries an OnGroundItem.
        trangTrai = transform.parent.GetComponentInParent<TrangTraiVatNuoi>();
        onGroundItem = trangTrai.GetComponent<OnGroundItem>();
	}
    private float startClickTime;
    private Vector2 startCamPos;
    void OnMouseDown()
    {
        // Taps are ignored while the farm item is dragged; the start time and camera position let
        // OnMouseUp tell a tap from a pan.
        if (!onGroundItem.getDrag())
        {
            startClickTime = Time.time;
            startCamPos = Camera.main.transform.position;
            trangTrai.OnMouseDown();
        }
    }
    void OnMouseUp()
    {
        if (!UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())
        {
            if (!onGroundItem.getDrag())
            {
                // A tap counts only if it is not over a UI element, is released within 0.5 s, and
                // the camera moved less than 0.2 units.
                if ((Time.time - startClickTime <= 0.5f))
                {
                    float dis = Vector2.Distance(startCamPos, Camera.main.transform.position);
                    if (dis < 0.2f) {
                        trangTrai.OnMouseUp();
                        uithoigian = Instantiate<UIThoiGian>(GameManagment.Instance.uiThoiGian, GameManagment.Instance.stableCanvas.transform, false);
                        // Converts the point 0.6 units above the creature to canvas-local
                        // coordinates: subtracting the screen centre makes (0,0) the canvas
                        // centre, then the result is divided by scaleFactor.
                        uithoigian.GetComponent<RectTransform>().localPosition = (Camera.main.WorldToScreenPoint(transform.position + new Vector3(0, 0.6f, 0)) - new Vector3(Screen.width / 2, Screen.height / 2, -Camera.main.transform.position.z))/CameraController.Instance.scaleFactor;
                        uithoigian.setISU(this);
                        if (dachoan)
                        {
                            uithoigian.showing(ThoiGianConLai, thoiGianThuHoach, Currency.Instance.getDiamondCost(ThoiGianConLai), englishName, "Ready to collect");
                        }
                        else
                        {
                            uithoigian.showing(ThoiGianConLai, thoiGianThuHoach, Currency.Instance.getDiamondCost(ThoiGianConLai), englishName, "Hungry");
                        }
                        CameraController.Instance.setCurrentHiddenUI2(uithoigian.gameObject);
                    }
                }
            }
        }
    }
    private float nextTime = 0;

    private UIThoiGian uithoigian;
    public void choAn()
    {
        // Example: thoiGianThuHoach 300 and a successful call at second 1000 make the creature
        // collectable at second 1300.
        if (!dachoan)
        {
            if (AChoAn())
            {
                GetComponent<AudioSource>().Play();
                thoiDiemChoAn = System.DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
                thoiDiemThuHoach = thoiDiemChoAn + thoiGianThuHoach;
                dachoan = true;
                anim.AnimationName = animList.idle;
                trangTrai.save();
            }
        }
    }
    public void thuHoach()
    {
        if (dachoan)
        {
            // Requires the full wait to have passed; AThuHoach can still refuse, leaving every
            // field unchanged.
            if (ThoiGianConLai <= 0)
            {
                if (AThuHoach())
                {
                    dachoan = false;
                    anim.AnimationName = animList.doi;
                    changeAmim = false;
                    trangTrai.save();
                }
            }
        }
    }
    public void setThoiGianConLaiToZero()
    {
        // Moves both moments back so the wait ends now while their difference stays
        // thoiGianThuHoach.
        thoiDiemChoAn = (System.DateTime.Now.Ticks / TimeSpan.TicksPerSecond) - thoiGianThuHoach;
        thoiDiemThuHoach = (System.DateTime.Now.Ticks / TimeSpan.TicksPerSecond);
    }
    /// <summary>
    /// Returns true while waiting and false otherwise. The first call after the wait ends switches
    /// to the ssThuHoach animation, once, through changeAmim; after the wait the popup text depends
    /// on dachoan.
    /// </summary>
    public bool process()
    {
        if (ThoiGianConLai > 0)
        {
            if (!changeAmim)
            {
                animList.fed = true;
                changeAmim = true;
            }
            if (uithoigian != null) {
                uithoigian.showing(ThoiGianConLai,thoiGianThuHoach, Currency.Instance.getDiamondCost(ThoiGianConLai),englishName,"Ready to collect");
            }
            return true;
        }
        else
        { 
          
            if (dachoan)
            {
                if (changeAmim)
                {
                    animList.fed = false;
                    anim.AnimationName = animList.ssThuHoach;
                    changeAmim = false;
                }
                if (uithoigian != null) {
                    uithoigian.showing(ThoiGianConLai,thoiGianThuHoach, Currency.Instance.getDiamondCost(ThoiGianConLai), englishName, "Ready to collect");
                }
            }
            else
            {
                if (uithoigian != null)
                {
                    uithoigian.showing(ThoiGianConLai, thoiGianThuHoach, Currency.Instance.getDiamondCost(ThoiGianConLai), englishName, "Hungry");
                }
            }
            return false;
        }
    }
    
    public long getThoiDiemChoAn()
    {
        return thoiDiemChoAn;
    }
    /// <summary>
    /// Repositions the popup every frame with the same conversion as OnMouseUp, so it follows the
    /// creature as the camera moves or zooms.
    /// </summary>
    void Update(){
        if (uithoigian != null)
        {
            uithoigian.GetComponent<RectTransform>().localPosition = (Camera.main.WorldToScreenPoint(transform.position + new Vector3(0, 0.6f, 0)) - new Vector3(Screen.width / 2, Screen.height / 2, -Camera.main.transform.position.z))/CameraController.Instance.scaleFactor;
        }
    }
    public bool speedUp()
    {
        // The cost is priced from the remaining seconds; with too few diamonds, or nothing left to
        // wait, nothing changes and false is returned.
        if (ThoiGianConLai > 0)
        {
            int cost = Currency.Instance.getDiamondCost(ThoiGianConLai);
            if (cost <= Currency.Instance.Diamond)
            {
                Currency.Instance.addDiamond(-cost);
                setThoiGianConLaiToZero();
                process();
                trangTrai.save();
                return true;
            }
        }
        return false;
    }
    public abstract bool AChoAn();
    public abstract bool AThuHoach();
    /// <summary>
    /// Restores saved values: the collect moment is recomputed from tdca and the current
    /// thoiGianThuHoach, and changeAmim is preset when already due so the next process call
    /// switches to ssThuHoach. With dca false the stored moments are left as they are.
    /// </summary>
    public void Load(bool dca,long tdca){
        dachoan = dca;
        if (dca)
        {
            thoiDiemChoAn = tdca;
            thoiDiemThuHoach = thoiDiemChoAn + thoiGianThuHoach;
            if (thoiDiemThuHoach <= (System.DateTime.Now.Ticks / TimeSpan.TicksPerSecond))
            {
                changeAmim = true;
            }
        }
    }
}
