/*
 * Refreshes its item buttons one per frame after each enable, spreading the updates across frames.
 */
using UnityEngine;

public class LuongThucView : MonoBehaviour {
    public ItemNhaChua[] items;
    int i;
    int itemLength;
    void Awake () {
        itemLength = items.Length;
	}
    void OnEnable()
    {
        i = 0;
    }
	void Update () {
        if (i < itemLength)
        {
            items[i].getData();
            i++;
        }
	}
}
