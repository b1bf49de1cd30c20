/*
 * Saves one placed object's position and rotation to its own binary file named after its save
 * name. It can read such a file back into a data object, or return null when none exists.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class SaveLoadTrangTri : MonoBehaviour {

    public void SaveTrangTri(OnGroundItem ongroundItem)
    {
        BinaryFormatter bf = new BinaryFormatter();
        // FileMode.Create overwrites any earlier save under the same name.
        FileStream file = new FileStream(Application.persistentDataPath + ongroundItem.saveName + ".sav", FileMode.Create);
        TrangTriData data = new TrangTriData(ongroundItem);
        bf.Serialize(file, data);
        file.Close();
    }

    public TrangTriData LoadTrangTri(string saveName)
    {
        if (File.Exists(Application.persistentDataPath + saveName + ".sav"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SaveDataBinder();
            using FileStream file = new FileStream(Application.persistentDataPath + saveName + ".sav", FileMode.Open);
            // The as cast yields null if the file holds some other type, so callers must handle
            // null here as well as for a missing file.
            TrangTriData data = bf.Deserialize(file) as TrangTriData;
            file.Close();

            return data;

        }

        return null;

    }
}

[System.Serializable]
public class TrangTriData
{
    public string saveName;
    public float[] vitriStats;
    public int rotate;
    public TrangTriData(OnGroundItem ongroundItem)
    {
        // Only x and y are stored.
        vitriStats = new float[2];
        vitriStats[0] = ongroundItem.transform.position.x;
        vitriStats[1] = ongroundItem.transform.position.y;
        saveName = ongroundItem.saveName;
        rotate = ongroundItem.Rotate;
    }
}
