/*
 * Holds a product name, tenSP, and nothing else.
 */
using UnityEngine;

public class SPCLDrag : MonoBehaviour
{
    public string tenSP;
}
