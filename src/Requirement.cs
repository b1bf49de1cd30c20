/*
 * Shows, for each required item, the amount held in storage against the amount needed, coloured
 * red when short and muted green when enough. It refreshes on enable and, if the object has a
 * Button, on every click, which also plays sound 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class Requirement : MonoBehaviour
{
    public Text[] statusText;
    public string[] requirementsName;
    public int[] requirementAmout;

    Button btn;

    private void Awake()
    {
        btn = GetComponent<Button>();
        if (btn != null)
        {
            btn.onClick.AddListener(update);
            btn.onClick.AddListener(PlaySOund);
        }
    }

    private void OnEnable()
    {
        update();
    }

    public void update()
    {
        // statusText and requirementAmout are read at the same index as requirementsName, so each
        // needs at least as many entries.
        for (int i = 0; i < requirementsName.Length; i++)
        {
            int count = NhaKhoManager.Instance.getItem(requirementsName[i]);
            statusText[i].text = count + "/" + requirementAmout[i];
            // For example, 3 held against 5 needed shows 3/5 in red, while 5 held shows 5/5 in
            // green.
            if (requirementAmout[i] > count)
            {
                statusText[i].color = new Color32(230, 66, 66, 255);
            }
            else
            {
                statusText[i].color = new Color32(80, 103, 90, 255);
            }
        }
    }

    private void PlaySOund()
    {
        SoundController.Instance.playsound(0);
    }
}
