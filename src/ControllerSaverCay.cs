/*
 * Restores and records which cay objects are hidden, keyed by each object's name in PlayerPrefs.
 * About four seconds after Start, tailai hides every entry stored as 1 and shows the rest; luulai
 * stores 1 for one index and saves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ControllerSaverCay : MonoBehaviour
{

    public static ControllerSaverCay Instance;
    public GameObject[] cay;
    public int[] idcay;
    void Start()
    {
        Instance = this;
       StartCoroutine(tailai());
    }
    IEnumerator tailai()
    {
        yield return new WaitForSeconds(4.01f);
        for (int i = 0; i < cay.Length; i++)
        {
            idcay[i] = PlayerPrefs.GetInt(cay[i].name);
            if (idcay[i] == 1)
            {
                cay[i].SetActive(false);
            }
            else
            {
                cay[i].SetActive(true);
            }
        }
    }
    void Update()
    {

    }
    public void luulai(int id)
    {
        idcay[id] = 1;
        PlayerPrefs.SetInt(cay[id].name, idcay[id]);
        PlayerPrefs.Save();
    }
}
