/*
 * Base for a crop on a plot, timed in whole seconds taken from DateTime.Now ticks. It keeps the
 * planting second and the ripening second, which is planting plus thoiGianThuHoach, and derives
 * the remaining time from the ripening second on every read. Subclasses decide what planting and
 * harvesting do to storage through ATrong and AthuHoach. trong stamps the current second and then
 * calls ATrong, while loadData restores a saved planting second without calling it.
 */
using UnityEngine;
using System;

public abstract class CayLuongThuc : MonoBehaviour
{
    public Sprite[] sprs;
    public SpriteRenderer spr;
    public GameObject iconSp;
    public GameObject iconExp;
    public int exp;
    public string ten;
    public string englishName;

    public int thoiGianThuHoach;
    private long thoiDiemTrong;//giây

    private long thoiDiemThuHoach;

    public abstract void AthuHoach();
    public abstract void ATrong();

    public void loadData(long thoiDiemTrong)
    {
        this.thoiDiemTrong = thoiDiemTrong;
        // The ripening second is rebuilt from the saved planting second, so time that passed while
        // the game was closed still counts toward growth.
        this.thoiDiemThuHoach = thoiDiemTrong + this.thoiGianThuHoach;
    }

    public long getThoiDiemTrong()
    {
        return thoiDiemTrong;
    }

    private void Awake()
    {
        spr = GetComponent<SpriteRenderer>();
    }

    public void trong()
    {
        // Whole seconds of the local clock; every time field here uses this same unit.
        thoiDiemTrong = DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
        thoiDiemThuHoach = thoiDiemTrong + thoiGianThuHoach;
        ATrong();
    }

    public void setThoiGianConLaiToZero()
    {
        thoiDiemThuHoach = DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
        // The planting second moves back by the full duration, so planting plus duration still
        // equals the ripening second, which is now.
        thoiDiemTrong = thoiDiemThuHoach - thoiGianThuHoach;
    }

    public int getThoiGianConLai
    {
        get
        {
            // Example: ripening at second 1000 read at 970 gives 30; read at 1010 it gives -10,
            // which is returned as 0.
            int conLai = (int)(thoiDiemThuHoach - (DateTime.Now.Ticks / TimeSpan.TicksPerSecond));
            if (conLai < 0)
            {
                return 0;
            }
            else
                return conLai;
        }
    }

    /// <summary>
    /// Picks the growth stage by remaining thirds. With 90 s: 60 and up is sprs[0], below 60..30 is
    /// sprs[1], below 30 but above 0 is sprs[2], and 0 is ripe, sprs[3], returning false. sprs
    /// needs 4 entries.
    /// </summary>
    public bool process()
    {
        if (getThoiGianConLai >= (float)thoiGianThuHoach / 3 * 2)
        {
            spr.sprite = sprs[0];
            return true;
        }
        else if (getThoiGianConLai < (float)thoiGianThuHoach / 3 * 2 && getThoiGianConLai >= (float)thoiGianThuHoach / 3)
        {
            spr.sprite = sprs[1];
            return true;
        }
        else if (getThoiGianConLai < (float)thoiGianThuHoach / 3 && getThoiGianConLai > 0)
        {
            spr.sprite = sprs[2];
            return true;
        }
        else
        {
            spr.sprite = sprs[3];
            return false;
        }
    }
}
