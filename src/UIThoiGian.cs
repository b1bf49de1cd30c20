/*
 * Shows a countdown panel with a fill bar, time left, diamond cost and name for a timed task
 * reached through ISU. setISU must be called before the speed-up button is pressed; when
 * isu.speedUp() returns true, the panel destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIThoiGian : MonoBehaviour
{
    public Image fillImage;
    public Text timeText;
    public Text diamondCostText;
    public Text nameText;

    public Button speedUpButton;

    private ISU isu;

    void Awake()
    {
        speedUpButton.onClick.AddListener(speedUp);
    }
    public void setISU(ISU isu)
    {
        this.isu = isu;
    }

    void speedUp()
    {
        SoundController.Instance.playsound(0);
        if (isu.speedUp())
        {
            Destroy(gameObject);
        }
    }

    public void showing(int currentLeftTime, int maxFillTime, int diamondCost, string name)
    {
        showing(currentLeftTime, maxFillTime, diamondCost, name, string.Empty);
    }

    public void showing(int currentLeftTime, int maxFillTime, int diamondCost, string name, string status)
    {
        if (currentLeftTime > 0)
        {
            timeText.text = GameManagment.Instance.convertSecondToTime(currentLeftTime);
            diamondCostText.text = diamondCost.ToString();
        }else
        {
            timeText.text = status;
            // When no time is left, the status text takes the time's place and the parent of the
            // cost text is hidden; nothing here shows it again.
            diamondCostText.transform.parent.gameObject.SetActive(false);
        }
        

        // The fill grows as time runs out: 30 seconds left of 120 gives 1 - 30/120 = 0.75.
        fillImage.fillAmount = 1f - (float)currentLeftTime / maxFillTime;
        nameText.text = name;

        
    }
}
