/*
 * Keeps a saved list of unique name strings for DatTrongCay objects and defines the save-file
 * helpers that the list classes share. themODat adds a name once and rewrites the list file. load
 * reads the file back through SaveDataBinder and creates one datTrongCayPrefab child per name,
 * without a lookup by key. Dtcdt carries the list as a string array, and SaveDataBinder limits
 * which types deserialization may resolve.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Linq;

public class CacODatTrongCay : MonoBehaviour {


	public static CacODatTrongCay Instance;
	private List<string> cacODatNameList = new List<string>();

	void Awake(){
		Instance = this;
	}

	public void themODat(string odatName){
		if (!cacODatNameList.Contains(odatName)) {
			cacODatNameList.Add (odatName);
			save ();
		} else {
		}
	}

	void save(){
		BinaryFormatter bf = new BinaryFormatter ();
		FileStream file = new FileStream (Application.persistentDataPath + "CacODatTrongCayList" + ".sav", FileMode.Create);
		Dtcdt data = new Dtcdt (cacODatNameList);
		bf.Serialize (file, data);
		file.Close ();
	}

	public void load(){
		if (File.Exists (Application.persistentDataPath + "CacODatTrongCayList" + ".sav")) {
			BinaryFormatter bf = new BinaryFormatter ();
			bf.Binder = new SaveDataBinder ();
			using FileStream file = new FileStream (Application.persistentDataPath + "CacODatTrongCayList" + ".sav", FileMode.Open);
			Dtcdt data = bf.Deserialize (file) as Dtcdt;
			cacODatNameList = data.dtcNames.OfType<string>().ToList();

			file.Close ();
			foreach (string odatName in cacODatNameList) {
				// Every entry uses the same prefab, unlike the other list classes, which split the
				// name on '@' to pick one.
				DatTrongCay datTrongCayObj = Instantiate (GameManagment.Instance.datTrongCayPrefab, this.transform, false);
				datTrongCayObj.loadData(odatName);
			}
		}else{
		}
	}
}

/// <summary>
/// A serializable wrapper that copies the list element by element into a new array. Later changes
/// to the list don't alter a Dtcdt already built, and an empty list gives a zero-length array.
/// </summary>
[System.Serializable]public class Dtcdt{
	public string[] dtcNames;
	public Dtcdt(List<string> list){
		dtcNames = new string[list.Count];
		for (int i = 0; i < list.Count; i++) {
			dtcNames[i] = list[i];
		}
	}
}

public class SaveDataBinder : SerializationBinder {
	/// <summary>
	/// Resolves each type named in the stream from its type name and assembly name. If the type
	/// can't be found or isAllowed rejects it, it throws SerializationException, which aborts
	/// Deserialize.
	/// </summary>
	public override Type BindToType(string assemblyName, string typeName){
		Type type = Type.GetType (typeName + ", " + assemblyName);
		if (type == null || !isAllowed (type)) {
			throw new SerializationException ("Type not allowed in save file: " + typeName);
		}
		return type;
	}

	/// <summary>
	/// Arrays are checked by element type, so string[] passes. Primitives, string and any type from
	/// Dtcdt's assembly pass. Generic types from List&lt;&gt;'s assembly in
	/// System.Collections.Generic pass only if every type argument does: List&lt;string&gt; passes,
	/// List&lt;object&gt; fails.
	/// </summary>
	private static bool isAllowed(Type type){
		if (type.IsArray) {
			return isAllowed (type.GetElementType ());
		}
		if (type.IsPrimitive || type == typeof(string) || type.Assembly == typeof(Dtcdt).Assembly) {
			return true;
		}
		if (type.IsGenericType && type.Assembly == typeof(List<>).Assembly && type.Namespace == "System.Collections.Generic") {
			return type.GetGenericArguments ().All (isAllowed);
		}
		return false;
	}
}
