/*
 * Spawns a random customer at this object's position every 30 to 59 seconds of wall-clock time.
 * The last spawn time is kept in whole seconds in PlayerPrefs, so the gap carries across restarts.
 * muaHangKhiOff credits purchases for the time since the last spawn.
 */
using UnityEngine;

public class NhanVatGenerator : MonoBehaviour
{
    public static NhanVatGenerator Instance;
    public NhanVatBehaviour[] cacNhanVat;
    public Transform pTarget;
    public Transform pEnd;
    private long lanTaoCuoi;
    private int khoangThoiGian;

    private void Awake()
    {
        Instance = this;
        // On first run the last spawn time is seeded with now, so the parse below has a value to
        // read.
        if (PlayerPrefs.GetInt("nvgFirstTime") == 0)
        {
            PlayerPrefs.SetInt("nvgFirstTime", 1);
            lanTaoCuoi = System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond;
            PlayerPrefs.SetString("lanTaoCuoi", lanTaoCuoi.ToString());
        }

        lanTaoCuoi = long.Parse(PlayerPrefs.GetString("lanTaoCuoi"));
        khoangThoiGian = Random.Range(30, 60);
    }

    private void Update()
    {
        if((int)(System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond- lanTaoCuoi) > khoangThoiGian)
        {
            khoangThoiGian = Random.Range(30, 60);
            lanTaoCuoi = System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond;
            PlayerPrefs.SetString("lanTaoCuoi", lanTaoCuoi.ToString());
            NhanVatBehaviour nv = Instantiate<NhanVatBehaviour>(cacNhanVat[Random.Range(0, cacNhanVat.Length)]);
            nv.setPos(transform.position, pTarget.position, pEnd.position);
        }
    }

    public void muaHangKhiOff()
    {
        // One purchase per full minute since the last spawn, so 185 s gives 3; the loop stops at
        // the first purchase ShopBanHang refuses.
        int so = (int)(System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond - lanTaoCuoi) / 60;
        if(so>0)
        {
            for(int i =0; i<so;i++)
            {
                if(!ShopBanHang.Instance.khachDenMuaHang())
                {
                    break;
                }
            }
        }
    }
}
