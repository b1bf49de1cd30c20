using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Empty Unity callbacks; the component has no behaviour.
/// </summary>
public class MuaTrangTrai : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }  
}
