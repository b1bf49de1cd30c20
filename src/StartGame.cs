/*
 * Loads saved game systems in a fixed order, one step per second, then removes itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StartGame : MonoBehaviour {
    private static StartGame instance;
    public static StartGame Instance
    {
        get
        {
            return instance;
        }
    }
    public Transform vungDatHua;
    int totalODat;
    public ODat odatPrefab;
    public int canhVungDat = 72;

    private void Awake()
    {
        instance = this;
        // With the default side of 72 this gives 5184; a value set in the Inspector replaces the
        // default.
        totalODat = canhVungDat * canhVungDat;
    } 
    void Start () {
        StartCoroutine(Load());
	}
    IEnumerator Load()
    {
        ActiveOngroundItems.Instance.activeOnGroundItems();
        yield return new WaitForSeconds(1f);
        CacODatTrongCay.Instance.load();
        yield return new WaitForSeconds(1f);
        CacTrangTrai.Instance.load();
        yield return new WaitForSeconds(1f);
        CacMayMoc.Instance.load();
        yield return new WaitForSeconds(1f);
        CacTrangTri.Instance.load();
        yield return new WaitForSeconds(1f);
        TutorialController.Instance.load();
        // Destroys only this component, not its GameObject, once the sequence finishes.
        Destroy(GetComponent<StartGame>()); // tu huy
    }
}
