/*
 * Enables the Animator of any collider entering this trigger and disables it on exit, so it
 * animates only inside.
 */
using UnityEngine;

public class hfLOD : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D col)
    {
        Animator anim = col.GetComponent<Animator>();
        if (anim != null)
        {
            anim.enabled = true;
        }
    }
    private void OnTriggerExit2D(Collider2D col)
    {
        Animator anim = col.GetComponent<Animator>();
        if (anim != null)
        {
            anim.enabled = false;
        }
    }
}
