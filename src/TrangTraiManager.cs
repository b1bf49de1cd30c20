/*
 * Keeps farm counts and caps as public fields and answers lookups by item name with a new
 * CurrentAndMax pair; Awake publishes the last awakened instance as Instance.
 */
using UnityEngine;

/// <summary>
/// Pairs a current count with its maximum; both public fields are filled by the constructor.
/// </summary>
public class CurrentAndMax
{
    public int current;
    public int max;

    public CurrentAndMax(int c, int m)
    {
        current = c;
        max = m;
    }
}
public class TrangTraiManager : MonoBehaviour
{
    public static TrangTraiManager Instance;

    public int maxODat;
    /// <summary>
    /// Default caps for livestock; maxODat has no default, so it is 0 unless set on the component.
    /// </summary>
    public int maxGaTrung = 6;
    public int maxGaTay = 6;
    public int maxBoSua = 5;
    public int maxBoThit = 5;
    public int maxHeo = 5;
    public int maxCuu = 5;
    public int cODat;
    /// <summary>
    /// The TT-prefixed caps and counts are not read by getCurrentAndMax.
    /// </summary>
    public int maxTTGaTrung;
    public int maxTTGaTay;
    public int maxTTBoSua;
    public int maxTTBoThit;
    public int maxTTHeo;
    public int maxTTCuu;
    public int cTTGaTrung;
    public int cTTGaTay;
    public int cTTBoSua;
    public int cTTBoThit;
    public int cTTHeo;
    public int cTTCuu;
    public int cGaTrung;
    public int cGaTay;
    public int cBoSua;
    public int cBoThit;
    public int cHeo;
    public int cCuu;

    // Use this for initialization

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Matches exact lowercase names such as "odat" or "heo"; any other name, null included, yields
    /// (0, 0), which looks the same as a real zero cap.
    /// </summary>
    public CurrentAndMax getCurrentAndMax(string itemName)
    {
        if (itemName == "odat")
        {
            return new CurrentAndMax(cODat, maxODat);
        }
         
        if (itemName == "gatrung")
        {
            return new CurrentAndMax(cGaTrung, maxGaTrung);
        }
         
        if (itemName == "gatay")
        {
            return new CurrentAndMax(cGaTay, maxGaTay);
        }
         
        if (itemName == "bosua")
        {
            return new CurrentAndMax(cBoSua, maxBoSua);
        }
         
        if (itemName == "bothit")
        {
            return new CurrentAndMax(cBoThit, maxBoThit);
        }
         
        if (itemName == "heo")
        {
            return new CurrentAndMax(cHeo, maxHeo);
        }
         
        if (itemName == "cuu")
        {
            return new CurrentAndMax(cCuu, maxCuu);
        }
         
        return new CurrentAndMax(0, 0);
    }
}
