/*
 * Describes one product recipe and times its production. Ingredient checks and removal go through
 * NhaKhoManager, times are whole seconds taken from DateTime ticks, and collecting adds the output
 * to storage and experience to LevelManager.
 */
using UnityEngine;

public class SanPhamCanLam : MonoBehaviour, ISU
{
    public string tenSanPham;
    public int exp;
    public Sprite spSprite;
    /// <summary>
    /// Parallel to soLuong: ingredient i needs soLuong[i] units, so soLuong needs at least as many
    /// entries.
    /// </summary>
    public string[] nguyenLieu;
    public int[] soLuong;
    public int thoiGianSanXuat;
    public int slThanhPham = 1;

    private long thoiDiemBatDau;
    private long thoiDiemKetThuc;

    public long ThoiDiemKetThuc
    {
        get
        {
            return thoiDiemKetThuc;
        }
    }

    public bool kiemTraNguyenLieu()
    {
        for (int i = 0; i < nguyenLieu.Length; i++)
        {
            if (NhaKhoManager.Instance.getItem(nguyenLieu[i]) < soLuong[i])
            {
                return false;
            }
        }
        return true;
    }

    public void layNguyenLieu()
    {
        for (int i = 0; i < nguyenLieu.Length; i++)
        {
            NhaKhoManager.Instance.addItem(nguyenLieu[i], -soLuong[i]);
        }
    }

    public void batDauSanXuat()
    {
        thoiDiemBatDau = System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond;
        thoiDiemKetThuc = thoiDiemBatDau + thoiGianSanXuat;
    }

    public int ThoiGianConLai
    {
        get
        {
            // Goes negative once the end time has passed; with an end time of 1120, it reads -5 at
            // second 1125.
            return (int)(thoiDiemKetThuc - System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond) ;
        }
    }

    public bool speedUp()
    {
        // The cost comes from the remaining seconds. On success the end time becomes now, so
        // ThoiGianConLai reads 0 and the caller treats the product as done.
        if (ThoiGianConLai > 0 && Currency.Instance.Diamond >= Currency.Instance.getDiamondCost(ThoiGianConLai))
        {
            int cost = Currency.Instance.getDiamondCost(ThoiGianConLai);
            thoiDiemKetThuc = System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond;
            thoiDiemBatDau = thoiDiemKetThuc - thoiGianSanXuat;
            Currency.Instance.addDiamond(-cost);
            return true;
        }

        return false;
    }

    public bool nhanSP()
    {
        // Refused when adding slThanhPham units would take storage past SucChuaNhaChua; then
        // neither items nor experience are added.
        if (NhaKhoManager.Instance.getCurrentTotalItemNhaChua() + slThanhPham <= NhaKhoManager.Instance.SucChuaNhaChua)
        {
            NhaKhoManager.Instance.addItem(tenSanPham, slThanhPham);
            LevelManager.Instance.addExp(exp);
            return true;
        }
        return false;
    }

    public void Load(long tdkt)
    {
        thoiDiemKetThuc = tdkt;
    }
}
