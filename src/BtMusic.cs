/*
 * A UI button toggles the background music object's AudioSource on and off and swaps its own
 * sprite to match, keeping the choice in a static flag so later scene starts restore it.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtMusic : MonoBehaviour
{
    /// <summary>
    /// True means background music is disabled and the bat sprite shows; being static, it outlives
    /// this object.
    /// </summary>
    public static bool onMusic = false;
    public Sprite tat;
    public Sprite bat;
    public GameObject nhacnen;

    // Use this for initialization
	void Start () {
        if (onMusic)
        {
            if (gameObject.GetComponent<Image>() != null)
            {
                gameObject.GetComponent<Image>().sprite = bat;
            }
            nhacnen.GetComponent<AudioSource>().enabled = false;
        }
        else if (!onMusic)
        {
            if (gameObject.GetComponent<Image>() != null)
            {
                gameObject.GetComponent<Image>().sprite = tat;
            }
            nhacnen.GetComponent<AudioSource>().enabled = true;

        }
	}
	
	// Update is called once per frame
    void Update()
    {

    }
     public void click()
    {
        // The button's own AudioSource plays the click sound, so muting the background music does
        // not silence it.
        gameObject.GetComponent<AudioSource>().Play();
        if(onMusic)
        {
            onMusic=false;
            nhacnen.GetComponent<AudioSource>().enabled = true;
            gameObject.GetComponent<Image>().sprite = tat;

        }
        else if (!onMusic) 
        { 

            onMusic = true;
            nhacnen.GetComponent<AudioSource>().enabled = false;
            gameObject.GetComponent<Image>().sprite = bat;
        }

    }
}
