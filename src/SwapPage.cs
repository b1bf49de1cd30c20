/*
 * Each pointer press hides the current page and shows the next one, going back to the first after
 * the last; since i starts at 0, page 0 counts as the visible page.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SwapPage : MonoBehaviour, IPointerDownHandler {

    public GameObject[] pages;

    private int i = 0;
    public void OnPointerDown(PointerEventData eventData)
    {
        swap();
    }

    public void swap()
    {
        SoundController.Instance.playsound(0);
        pages[i].SetActive(false);
        ++i;
        if(i == pages.Length)
        {
            i = 0;
        }
        pages[i].SetActive(true);
    }
	
}
