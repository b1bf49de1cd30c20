/*
 * Slides an options window into place whenever it is enabled, and shows one panel at a time when a
 * tab button is chosen. The buttons and panels lists are matched by index, so their orders must
 * agree; butnImages holds the idle sprite at index 0 and the selected sprite at index 1.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OptionsSwap : MonoBehaviour {

    public Sprite[] butnImages;

    public List<Button> buttons;
    public List<GameObject> panels;

    private Vector3 awakePos;
    private void Awake()
    {
        awakePos = transform.position;

    }
    private void OnEnable()
    {
        // Resetting to the position saved in Awake makes each enable replay the same 0.2 second
        // slide from the same start.
        transform.position = awakePos;
        iTween.MoveTo(gameObject, Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2 - 104.5f * CameraController.Instance.scaleFactor, Screen.height / 2 - 95f * CameraController.Instance.scaleFactor)) - new Vector3(0, 0, Camera.main.transform.position.z), 0.2f);
        iTween.ScaleTo(gameObject, new Vector3(1f, 1f, 1f), 0.2f);
    }
    public void choose(Button btn)
    {

        // Buttons are matched by GameObject name, so names must be unique; with no match FindIndex
        // gives -1 and the list indexer throws.
        GameObject panel = panels[buttons.FindIndex((o) => o.name == btn.name)];
        if (panels.Contains(panel))
        {
            foreach (GameObject g in panels)
            {
                g.SetActive(false);
            }
            panel.SetActive(true);
            iTween.ScaleFrom(panel, new Vector3(0.95f, 0.95f, 1f), 0.2f);
            // Every button is reset to idle first, so after the chosen one is disabled, given the
            // selected sprite and grown to 1.1, exactly one tab looks active.
            foreach (Button b in buttons)
            {
                b.interactable = true;
                b.image.sprite = butnImages[0];
                iTween.ScaleTo(b.gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f),
                                              "time", 0.1f,
                                              "easetype", iTween.EaseType.linear));
            }
            btn.interactable = false;
            btn.image.sprite = butnImages[1];
            iTween.ScaleTo(btn.gameObject, iTween.Hash("scale", new Vector3(1.1f, 1.1f, 1f),
                                            "time", 0.1f,
                                            "easetype", iTween.EaseType.linear));
        }
       
    }

	
}
