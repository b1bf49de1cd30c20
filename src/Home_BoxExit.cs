using UnityEngine;
using UnityEngine.SceneManagement;

public class Home_BoxExit : MonoBehaviour {
    public static Home_BoxExit Instance; //box Box bat on thoat thi them prefabs
    private GameObject boxExit; // box Exit
    private GameObject obj; // Cuoi cung cung phai destroy
	// Use this for initialization
	void Start () {
        Instance = this;
        boxExit = Resources.Load("BoxExit")as GameObject;
	}
    //update trong void nay bau moi lan bam escape 
    void Update() { 
        if (Input.GetKeyDown(KeyCode.Escape)) {
             if (obj == null) {
                // Moves the loaded prefab itself, so the copy appears at this object's x and y at
                // z -4.
                boxExit.transform.position = new Vector3(transform.position.x, transform.position.y, -4); //box Exit
                obj = Instantiate(boxExit);
                // Time stops while the box is open. A second Escape restores scale 1 and removes
                // it.
                Time.timeScale = 0;
             } else {

                Time.timeScale = 1;
                Destroy(obj);
             }
         }
     }
}
