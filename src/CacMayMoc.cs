/*
 * Keeps a saved list of unique name strings and rebuilds MayMoc objects from it. themMayMoc
 * appends a name only if it is absent, then rewrites the whole list to one .sav file through
 * Dtcdt. load reads that file back through SaveDataBinder, replaces the in-memory list, and spawns
 * one child per entry. Instance is assigned in Awake, so callers need this component awake first.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Linq;
public class CacMayMoc : MonoBehaviour {
	public static CacMayMoc Instance;

	private List<string> cacMayMocNameList = new List<string> ();

	void Awake(){
		Instance = this;
	}

	public void themMayMoc(string mayMocName){
		if (!cacMayMocNameList.Contains(mayMocName)) {
			cacMayMocNameList.Add (mayMocName);
			save(); 
		} else {
		}
	}

	void save(){
		BinaryFormatter bf = new BinaryFormatter ();
		FileStream file = new FileStream (Application.persistentDataPath + "CacMayMocList" + ".sav", FileMode.Create);
		Dtcdt data = new Dtcdt (cacMayMocNameList);
		bf.Serialize (file, data);
		file.Close ();
	}

	public void load(){
		if (File.Exists (Application.persistentDataPath + "CacMayMocList" + ".sav")) {
			BinaryFormatter bf = new BinaryFormatter ();
			bf.Binder = new SaveDataBinder ();
			using FileStream file = new FileStream (Application.persistentDataPath + "CacMayMocList" + ".sav", FileMode.Open);
			Dtcdt data = bf.Deserialize (file) as Dtcdt;
			// OfType<string> drops any null entries in the stored array, so the list holds only
			// real names.
			cacMayMocNameList = data.dtcNames.OfType<string>().ToList ();

			file.Close ();
			foreach (string mayMocName in cacMayMocNameList) {
				// The text before the first '@' is the prefab key, so "X@42" looks up "X"; a name
				// with no '@' uses the whole string. The object gets the full name.
				string[] dataEachMayMoc = mayMocName.Split (new char[]{ '@' });
				MayMoc mayMocPrefab = GameManagment.Instance.getMayMocPrefab (dataEachMayMoc [0]);
				// Names whose key has no prefab are skipped, but they stay in the list and are
				// written again on the next save.
				if (mayMocPrefab != null) {
					MayMoc mayMocObj = Instantiate (mayMocPrefab, this.transform, false);
					mayMocObj.loadData (mayMocName);
				}
			}
		}else{
		}
	}
}
