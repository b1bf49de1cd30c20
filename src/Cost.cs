/*
 * Holds a single integer cost on a GameObject for other components.
 */
using UnityEngine;

public class Cost : MonoBehaviour
{
    public int cost;
}
