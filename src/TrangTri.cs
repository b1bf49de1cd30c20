/*
 * A decoration on the ground that registers itself as the ISave of its OnGroundItem. On create it
 * adds its saveName to CacTrangTri, and it saves and loads through SaveLoadTrangTri. Loading
 * restores the bought flag, the name and the x and y position, with z fixed at -1.
 */
using UnityEngine;

public class TrangTri : MonoBehaviour, ISave
{
    private SaveLoadTrangTri saveload;
    private OnGroundItem onGroundItem;

    private void Awake()
    {
        saveload = GetComponent<SaveLoadTrangTri>();
        onGroundItem = GetComponent<OnGroundItem>();
        onGroundItem.setISave(this);
    }

    public void loadData(string saveName)
    {
        TrangTriData data = saveload.LoadTrangTri(saveName);
        if (data != null)
        {
            onGroundItem.setDaMua(true);
            onGroundItem.saveName = saveName;
            transform.position = new Vector3(data.vitriStats[0], data.vitriStats[1], -1f);

            // Decorations store no build time, so 0 is passed.
            onGroundItem.loadData(0);
        }
    }
    public void create()
    {
        CacTrangTri.Instance.themTrangTri(onGroundItem.saveName);
    }

    public void save()
    {
        saveload.SaveTrangTri(onGroundItem);
    }
}
