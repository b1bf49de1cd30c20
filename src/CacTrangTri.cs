/*
 * Keeps a list of placed decorations as strings whose first '@'-separated field is a prefab name.
 * Each new entry rewrites the whole list to one binary file. On load it reads the file back and
 * spawns a prefab under this object for each entry.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class CacTrangTri : MonoBehaviour {
    /// <summary>
    /// Set in Awake; StartGame reaches load through it.
    /// </summary>
    public static CacTrangTri Instance;
    List<string> cacTrangTriNameList = new List<string>(); // luu data trang trái dạng {name@ViTri@Rotate@Amout}
    private void Awake() {
        Instance = this;
    }
    public void themTrangTri(string trangTriName)
    {

        // Exact duplicates are ignored, so an identical string is stored once and triggers no
        // save.
        if (!cacTrangTriNameList.Contains(trangTriName))
        {
            cacTrangTriNameList.Add(trangTriName);
            save();
        }
    }
    private void save()
    {
        BinaryFormatter bf = new BinaryFormatter();
        // FileMode.Create truncates any existing file, so each save rewrites the full list.
        FileStream file = new FileStream(Application.persistentDataPath + "CacTrangTriList.sav", FileMode.Create);
        Dtcdt data = new Dtcdt(cacTrangTriNameList);
        bf.Serialize(file, data);
        file.Close();
    }
    public void load()
    {
        if (File.Exists(Application.persistentDataPath + "CacTrangTriList.sav"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SaveDataBinder();
            using FileStream file = new FileStream(Application.persistentDataPath + "CacTrangTriList.sav", FileMode.Open);
            Dtcdt data = bf.Deserialize(file) as Dtcdt;
            // Replaces the in-memory list with the file's contents, so entries added before load
            // are dropped.
            cacTrangTriNameList = data.dtcNames.OfType<string>().ToList();
            file.Close();

            foreach(string trangTriName in cacTrangTriNameList)
            {
                string[] dataEachTrangTri = trangTriName.Split('@');
                TrangTri trangTriPrefab = GameManagment.Instance.getTrangTriPrefab(dataEachTrangTri[0]);
                // An entry whose prefab name is not found spawns nothing but stays in the list and
                // is saved again on the next add.
                if (trangTriPrefab != null)
                {
                    TrangTri trangTriObj = Instantiate(trangTriPrefab, transform, false);
                    trangTriObj.loadData(trangTriName);
                }
            }

        }

    }

}
