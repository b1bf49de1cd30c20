/*
 * Writes and reads one .sav file per DatTrongCay item under persistentDataPath, named by the
 * item's saveName. SaveDatTrongCay builds a DatTrongCayData snapshot and overwrites the file.
 * LoadDatTrongCay deserializes it through SaveDataBinder and returns null when the file is missing
 * or holds another type.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System;


public class SaveLoadDatTrongCay : MonoBehaviour {
	public void SaveDatTrongCay(OnGroundItem ongroundItem,DatTrongCay datTrongCay){
		BinaryFormatter bf = new BinaryFormatter ();
		FileStream file = new FileStream (Application.persistentDataPath+ongroundItem.saveName + ".sav", FileMode.Create);
		DatTrongCayData data = new DatTrongCayData (ongroundItem,datTrongCay);
		bf.Serialize (file, data);
		file.Close ();
	}

	public DatTrongCayData LoadDatTrongCay(string saveName){
		if (File.Exists (Application.persistentDataPath + saveName + ".sav")) {
			BinaryFormatter bf = new BinaryFormatter ();
			bf.Binder = new SaveDataBinder ();
			using FileStream file = new FileStream (Application.persistentDataPath + saveName + ".sav", FileMode.Open);
			// The 'as' cast gives null instead of throwing when the stream holds a different
			// allowed type.
			DatTrongCayData data = bf.Deserialize (file) as DatTrongCayData;
			file.Close ();
			return data;
		}
		return null;
	}
}

[System.Serializable]
public class DatTrongCayData{
	public string saveName;
	public float[] vitriStats;
	public int rotate;
	public long thoiDiemXayDung;

	public int caydangtrongIndex;
	public long thoidiemtrongcay;
	/// <summary>
	/// Stores only the x and y position, the rotate sign and the build start time. A plant index of
	/// -1 means nothing is planted, and thoidiemtrongcay then stays 0.
	/// </summary>
	public DatTrongCayData(OnGroundItem ongroundItem,DatTrongCay datTrongCay){
		vitriStats = new float[2];
		vitriStats [0] = ongroundItem.transform.position.x;
		vitriStats [1] = ongroundItem.transform.position.y;
		saveName = ongroundItem.saveName;
		rotate = ongroundItem.Rotate;
		thoiDiemXayDung = ongroundItem.ThoiDiemXayDung;

		caydangtrongIndex = datTrongCay.getCayDangTrongIndex ();
		if (caydangtrongIndex != -1) {
			thoidiemtrongcay = datTrongCay.getCayDangTrong().getThoiDiemTrong ();
		}
	}
}
