/*
 * Opens and closes a shop panel: open plays a sound, shows the shop unless CameraController
 * reports a dragged item, and advances the tutorial; close runs two timed coroutines that bounce,
 * shrink and move the shop, then hide it and bring back the open button.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class OpenCloseShop : MonoBehaviour
{
    public GameObject shop;

    public AnimationClip AClip;

    public Button openBtn;

    void Awake()
    {
        openBtn.onClick.AddListener(open);
    }

    public void open()
    {
        SoundController.Instance.playsound(0);
        if (!(CameraController.Instance.getHaveADragItem()))
        {
            shop.SetActive(true);
        }
        CameraController.Instance.setCurrentHiddenUI(null);

        if (TutorialController.Instance.character != null)
        {
            TutorialController.Instance.character.SetActive(false);
            TutorialController.Instance.step7();
        }
    }

    public void close()
    {
        iTween.ScaleTo(shop, new Vector3(1.1f,1.1f,1f),0.2f);
        StartCoroutine(wfs());
        // Both coroutines start together, so wfs begins its 0.2s shrink-and-move at 0.2s while
        // closeShop hides the shop at 0.28s.
        StartCoroutine(closeShop());
    }

    IEnumerator closeShop()
    {
        yield return new WaitForSeconds(0.28f);
        shop.SetActive(false);
        openBtn.gameObject.SetActive(true);
        iTween.ScaleFrom(openBtn.gameObject, new Vector3(0.8f, 0.8f, 1f),0.2f);
    }

    IEnumerator wfs()
    {
        yield return new WaitForSeconds(0.2f);
        iTween.ScaleTo(shop, new Vector3(0.5f, 0.5f, 1f), 0.2f);
        iTween.MoveTo(shop, new Vector3(2791.68f, 335f, 0f), 0.2f);
    }
}
