/*
 * Keeps manden active exactly while this component is enabled and active.
 */
using UnityEngine;
using UnityEngine.UI;
public class tatbatmanden : MonoBehaviour
{

    public GameObject manden;
    private void OnEnable()
    {
        manden.SetActive(true);
       
    }
    private void OnDisable()
    {
        manden.SetActive(false);
    }
}
