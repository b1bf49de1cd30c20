/*
 * Destroys load and this object together, 4.417 seconds after Start.
 */
using UnityEngine;

public class loadingg : MonoBehaviour
{
    public GameObject load;

    void Start()
    {

       Invoke("xog", 4.417f);
    }
    void xog()
    {
        Destroy(load);
        Destroy(gameObject);
    }
    void Update()
    {

    }
}
