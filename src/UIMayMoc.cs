/*
 * Shows a machine's queue slots and its buy and speed-up buttons, and forwards presses to the
 * MayMoc bound by setMayMoc, which must run before any button is used.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMayMoc : MonoBehaviour
{
    public Button[] buySlotButtons;
    public Button speedUpButton;

    private ISU isu;
    private MayMoc maymoc;
    public Image[] slots;
    private IExpand IE;
 
    private void Awake()
    {
        foreach(Button buyslotButton in buySlotButtons)
        {
            buyslotButton.onClick.AddListener(buySlot);
        }      
        speedUpButton.onClick.AddListener(speedUp);
    }

    public void setMayMoc(MayMoc maymoc)
    {
        IE = maymoc.GetComponent<IExpand>();
        isu = maymoc.GetComponent<ISU>();
        this.maymoc = maymoc;

        for (int i = 0; i < slots.Length; i++)
        {
            // Indices 0 and 1 are not touched here. From index 2, each slot's child 2 is a buy
            // overlay priced (i - 1) * 5, which matches MayMoc.expand, so index 4 costs 15. Owned
            // slots hide the overlay, the slot at index getSlot shows it, and later slots are left
            // as they are.
            if (i > 1)
            {
                slots[i].transform.GetChild(2).GetComponentInChildren<Text>().text = ((i - 1) * 5) + string.Empty;
                if (i < maymoc.getSlot())
                {
                    slots[i].gameObject.SetActive(true);
                    slots[i].transform.GetChild(2).gameObject.SetActive(false);
                }
                else if (i == maymoc.getSlot())
                {
                    slots[i].gameObject.SetActive(true);
                }
            }
        }
    }

    private void reloadUI()
    {
        for (int i = 2; i < slots.Length; i++)
        {            
            if (i < maymoc.getSlot())
            {
                slots[i].gameObject.SetActive(true);
                slots[i].transform.GetChild(2).gameObject.SetActive(false);
            }
            else if (i == maymoc.getSlot())
            {
                slots[i].gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Every buy button calls this, and it always buys the next slot, not the one pressed.
    /// </summary>
    private void buySlot()
    {
        SoundController.Instance.playsound(0);
        if (maymoc.expand())
        {
            reloadUI();
        }
    }

    private void speedUp()
    {
        SoundController.Instance.playsound(0);
        maymoc.speedUp();
        reloadUI();
    }
}
