/*
 * Serializable snapshot of a farm building: full 3D position, rotation, build time and the animal
 * data strings supplied by TrangTraiVatNuoi.
 */
using UnityEngine;

[System.Serializable]
public class TrangTraiData
{
    public string saveName;
    public float[] vitriStats;
    public int rotate;
    public long thoiDiemXayDung;
    public string[] vatnuoiData;
    public TrangTraiData(OnGroundItem ongroundItem, TrangTraiVatNuoi ttVatNuoi)
    {
        // Unlike TrangTriData, this stores z as well.
        vitriStats = new float[3];
        vitriStats[0] = ongroundItem.transform.position.x;
        vitriStats[1] = ongroundItem.transform.position.y;
        vitriStats[2] = ongroundItem.transform.position.z;
        saveName = ongroundItem.saveName;
        rotate = ongroundItem.Rotate;
        thoiDiemXayDung = ongroundItem.ThoiDiemXayDung;
        vatnuoiData = ttVatNuoi.getCacVatNuoiData();
    }
}
