/*
 * Plays sound 0 and hides the assigned panel whenever the Button on this same object is clicked.
 */
using UnityEngine;

public class ButtonClosePanel : MonoBehaviour {
    public GameObject panel;
	// Use this for initialization
	void Awake () {
        GetComponent<UnityEngine.UI.Button>().onClick.AddListener(close);
	}
    public void close()
    {
        SoundController.Instance.playsound(0);
        panel.SetActive(false);
    }
}
