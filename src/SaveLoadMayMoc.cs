/*
 * Writes and reads one .sav file per MayMoc item, named by the item's saveName. SaveMayMoc
 * snapshots the item and machine state into MayMocData and overwrites the file. LoadMayMoc
 * deserializes it through SaveDataBinder and returns null if the file is absent or holds another
 * type.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System;


public class SaveLoadMayMoc : MonoBehaviour {
	public void SaveMayMoc(OnGroundItem ongroundItem,MayMoc maymoc){
		BinaryFormatter bf = new BinaryFormatter ();
		FileStream file = new FileStream (Application.persistentDataPath+ongroundItem.saveName + ".sav", FileMode.Create);
		MayMocData data = new MayMocData (ongroundItem, maymoc);
		bf.Serialize (file, data);
		file.Close ();
	}

	public MayMocData LoadMayMoc(string saveName){
		if (File.Exists (Application.persistentDataPath + saveName + ".sav")) {
			BinaryFormatter bf = new BinaryFormatter ();
			bf.Binder = new SaveDataBinder ();
			using FileStream file = new FileStream (Application.persistentDataPath + saveName + ".sav", FileMode.Open);
			MayMocData data = bf.Deserialize (file) as MayMocData;
			file.Close ();
			return data;
		}
		return null;
	}
}

[System.Serializable]
public class MayMocData{
	public string saveName;
	public float[] vitriStats;
	public int rotate;
	public long thoiDiemXayDung;
	public int slots;
	public string[] cacSPCL;
	public string[] cacSPHT;
	public long thoiDiemKetThucSPCL;
	public MayMocData(OnGroundItem ongroundItem,MayMoc mayMoc){
		// Unlike DatTrongCayData, this keeps z as well, so the position array has three entries.
		vitriStats = new float[3];
		vitriStats [0] = ongroundItem.transform.position.x;
		vitriStats [1] = ongroundItem.transform.position.y;
		vitriStats [2] = ongroundItem.transform.position.z;
		saveName = ongroundItem.saveName;
		rotate = ongroundItem.Rotate;
		thoiDiemXayDung = ongroundItem.ThoiDiemXayDung;
		slots = mayMoc.getSlot ();
		cacSPCL = mayMoc.getSPCLList ();
		// With no current product, thoiDiemKetThucSPCL stays 0.
		if (mayMoc.currentSPCL != null) {
			thoiDiemKetThucSPCL = mayMoc.currentSPCL.ThoiDiemKetThuc;
		}
		// cacSPHT stays null when the machine reports null or an empty array, so readers must
		// handle null.
		if ((mayMoc.getCacSPHT () != null) && (mayMoc.getCacSPHT ().Length > 0)) {
			cacSPHT = mayMoc.getCacSPHT ();
		}
	}
}
