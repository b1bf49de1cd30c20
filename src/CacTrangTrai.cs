/*
 * Keeps a saved list of unique name strings and rebuilds TrangTraiVatNuoi objects from it.
 * themTrangTrai adds a name only if it is absent, then overwrites the list file through Dtcdt.
 * load reads the file back through SaveDataBinder, replaces the list, and for each name looks up a
 * prefab by the text before the first '@'. It creates a child from that prefab and hands it the
 * full name.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Linq;

public class CacTrangTrai : MonoBehaviour {

	public static CacTrangTrai Instance;

	private List<string> cacTrangTraiNameList = new List<string> ();

	void Awake(){
		Instance = this;
	}

	public void themTrangTrai(string trangTraiName){
		if (!cacTrangTraiNameList.Contains(trangTraiName)) {
			cacTrangTraiNameList.Add (trangTraiName);
			save(); 
		} else {
		}
	}

	void save(){
		BinaryFormatter bf = new BinaryFormatter ();
		FileStream file = new FileStream (Application.persistentDataPath + "CacTrangTraiList" + ".sav", FileMode.Create);
		Dtcdt data = new Dtcdt (cacTrangTraiNameList);
		bf.Serialize (file, data);
		file.Close ();
	}

	public void load(){
		if (File.Exists (Application.persistentDataPath + "CacTrangTraiList" + ".sav")) {
			BinaryFormatter bf = new BinaryFormatter ();
			bf.Binder = new SaveDataBinder ();
			using FileStream file = new FileStream (Application.persistentDataPath + "CacTrangTraiList" + ".sav", FileMode.Open);
			Dtcdt data = bf.Deserialize (file) as Dtcdt;
			cacTrangTraiNameList = data.dtcNames.OfType<string>().ToList ();

			file.Close ();
			foreach (string trangTraiName in cacTrangTraiNameList) {
				// For "X@42" the key is "X"; a name with no '@' is used whole as the key.
				string[] dataEachTrangTrai = trangTraiName.Split (new char[]{ '@' });
				TrangTraiVatNuoi trangTraiPrefab = GameManagment.Instance.getTrangTraiPrefab (dataEachTrangTrai [0]);
				// A missing prefab skips only that entry; the name stays in the list.
				if (trangTraiPrefab != null) {
					TrangTraiVatNuoi trangTraiObj = Instantiate (trangTraiPrefab, this.transform, false);
					trangTraiObj.loadData (trangTraiName);
				}
			}
		}else{
		}
	}
}
