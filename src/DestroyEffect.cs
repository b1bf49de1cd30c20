/*
 * Removes its own GameObject two seconds after it starts.
 */
using UnityEngine;

public class DestroyEffect : MonoBehaviour
{

    void Start()
    {
        Destroy(gameObject, 2f);
    }
    void Update()
    {

    }
}
