/*
 * Saves and loads one TrangTraiData per item in a .sav file named by its saveName. Saving
 * overwrites the file. Loading deserializes through SaveDataBinder and returns null if the file is
 * absent or holds another type.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class saveLoadTrangTrai : MonoBehaviour {

	public void SaveTrangTrai(OnGroundItem ongroundItem,TrangTraiVatNuoi ttVatNuoi){
		BinaryFormatter bf = new BinaryFormatter ();
		FileStream file = new FileStream (Application.persistentDataPath+ongroundItem.saveName + ".sav", FileMode.Create);
		TrangTraiData data = new TrangTraiData (ongroundItem, ttVatNuoi);
		bf.Serialize (file, data);
		file.Close ();
	}

	public TrangTraiData LoadTrangTrai(string saveName){
		if (File.Exists (Application.persistentDataPath + saveName + ".sav")) {
			BinaryFormatter bf = new BinaryFormatter ();
			bf.Binder = new SaveDataBinder ();
			using FileStream file = new FileStream (Application.persistentDataPath + saveName + ".sav", FileMode.Open);
			TrangTraiData data = bf.Deserialize (file) as TrangTraiData;
			file.Close ();
			return data;
		}
		return null;
	}
}
