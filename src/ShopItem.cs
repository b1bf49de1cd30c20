/*
 * Holds a shop entry's prefab, cost and images; Awake copies the cost onto the prefab's
 * OnGroundItem when it has one, and each enable shows all the images again.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItem : MonoBehaviour
{

    public GameObject prefab;

    public int cost;

    public GameObject[] images;
    void Awake()
    {
        if (prefab.GetComponent<OnGroundItem>() != null)
        {
            prefab.GetComponent<OnGroundItem>().cost = cost;
        }
    }
    void OnEnable()
    {
        enableImages(true);
    }

    public void enableImages(bool b)
    {
        foreach (GameObject g in images)
        {
            g.SetActive(b);
        }
    }
    
       
}
