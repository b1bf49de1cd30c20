/*
 * A UI button mutes or unmutes all game audio through the global AudioListener pause, mirroring
 * that state in a static flag and its sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtVolumm : MonoBehaviour
{
    public static bool on = true;
    public Sprite tat;
    public Sprite bat;


	// Use this for initialization
	void Start () {
        // Reapplies the static flag on each start, so pause and sprite match after a scene reload.
        if (on)
        {
            gameObject.GetComponent<Image>().sprite = bat;
            AudioListener.pause = false;
        }
        else if (!on)
        {
            gameObject.GetComponent<Image>().sprite = tat;
            AudioListener.pause = true;
        }
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void click()
    {
        gameObject.GetComponent<AudioSource>().Play();
        if(on)
        {
            on = false;
            AudioListener.pause = true;
            gameObject.GetComponent<Image>().sprite = tat;
        }
        else if(!on)
        {
            on = true;
            AudioListener.pause = false;
            gameObject.GetComponent<Image>().sprite = bat;
        }
    }
}
