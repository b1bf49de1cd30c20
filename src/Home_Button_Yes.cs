/*
 * Clicking this object's collider loads the scene named Thank.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Home_Button_Yes : MonoBehaviour {
   
    void OnMouseDown()
    {
       
            SceneManager.LoadScene("Thank");
        
    }
}
