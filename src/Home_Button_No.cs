/*
 * Clicking this object resumes normal time and destroys the assigned exit box.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Home_Button_No : MonoBehaviour {
    public GameObject boxExit;
    void OnMouseDown()
    {
            Time.timeScale = 1;
            Destroy(boxExit);
    }
}
