/*
 * Singleton that reactivates every direct child of its own transform on request; Instance holds
 * the most recently awakened copy.
 */
using UnityEngine;

public class ActiveOngroundItems : MonoBehaviour
{
    public static ActiveOngroundItems Instance;

    private void Awake()
    {
        Instance = this;
    }

    public void activeOnGroundItems()
    {
        if (transform.childCount > 0)
        {
            foreach (Transform child in transform)
            {
                child.gameObject.SetActive(true);
            }
        }
    }
}
