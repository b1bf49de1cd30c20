/*
 * Reports the first "liem" contact to TutorialController.thuhoach and the first "lua" contact to
 * trongCay, each once per object.
 */
using UnityEngine;

public class tutorItem : MonoBehaviour {
    private bool th,trong;
    void OnTriggerEnter2D(Collider2D col)
    {
        if (!th && col.tag == "liem")
        {
            TutorialController.Instance.thuhoach();
            th = true;
        }
        if (!trong && col.tag == "lua") {
            trong = true;
            TutorialController.Instance.trongCay();
        }
    }
}
