/*
 * Runs a confirm dialog for two upgrades that each cost five diamonds. khoidong stores the case in
 * truonghop, shows cauhoi and hides dail1 (case 1) or dail2 (case 2). btYes pays and calls the
 * matching NhaKhoManager level-up, and btNo just brings back the hidden dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class upgradeKhoLuong : MonoBehaviour
{

    public GameObject dail1;
    public GameObject cauhoi;
    public GameObject dail2;
    public GameObject nutyes;
    /// <summary>
    /// Static, so every instance shares the pending case; btYes and btNo do nothing for values
    /// other than 1 or 2.
    /// </summary>
    public static  int truonghop;
    public void khoidong(int id)
    {
        truonghop = id;
        cauhoi.SetActive(true);
        if (id == 1)
        {
            dail1.SetActive(false);
            Until.checkShowPanel = true;
        }
        else if (id == 2)
        {

            dail2.SetActive(false);
        }
    }
    public void btYes()
    {
        SoundController.Instance.playsound(0);
        if (truonghop == 1)
        {
            if (Currency.Instance.Diamond >= 5)
            {
                // Example: with 7 diamonds the check passes and 2 remain.
                Currency.Instance.addDiamond(-5);

                SoundController.Instance.playsound(0);
                NhaKhoManager.Instance.lvlUpKhoLuongThuc();
                dail1.SetActive(true);
                cauhoi.SetActive(false);
            }
            else if (Currency.Instance.Diamond < 5)
            {
                // When there are too few diamonds, the Yes button is disabled and dimmed to 30%
                // alpha; nothing in this class turns it back on.
                nutyes.GetComponent<Button>().enabled = false;
                nutyes.GetComponent<Image>().color = new Color(1, 1, 1, 0.3f);
            }
        }
        else if (truonghop == 2)
        {
            if (Currency.Instance.Diamond >= 5)
            {
                Currency.Instance.addDiamond(-5);
                SoundController.Instance.playsound(0);
                NhaKhoManager.Instance.lvlUpNhaChua();
                dail2.SetActive(true);
                cauhoi.SetActive(false);
            }
            else if (Currency.Instance.Diamond < 5)
            {
                nutyes.GetComponent<Button>().enabled = false;
                nutyes.GetComponent<Image>().color = new Color(1, 1, 1, 0.3f);
            }
        }
    }
    public void btNo()
    {
        SoundController.Instance.playsound(0);
        if (truonghop ==1)
        {
            SoundController.Instance.playsound(0);
            dail1.SetActive(true);
            cauhoi.SetActive(false);
        }
        else if (truonghop ==2)
        {
            SoundController.Instance.playsound(0);
            dail2.SetActive(true);
            cauhoi.SetActive(false);
        }
    }
}
