/*
 * Moves this object between posxe points and, while it is parked, lets a click open the sell
 * panel. Start schedules GoSell after ten seconds; GoSell shows xe[0] while moving out to posxe[1]
 * over five seconds, and distance2 brings it back to posxe[0] over five more, then arms the click.
 * A confirmed sale in PanelSell calls AgainSell, which shows xe[1] while moving to posxe[1] and
 * then posxe[2], waits, and calls GoSell again, so the trip repeats.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class CongNong : MonoBehaviour
{

    public static CongNong Instance;
    public Transform[] posxe;
    public GameObject[] xe;
    public GameObject[] khack;
    public GameObject hd;
    public GameObject objSell;
    /// <summary>
    /// Set only when the return trip ends and cleared by AgainSell; OnMouseDown and batbox both
    /// require it, so clicks while travelling are ignored.
    /// </summary>
    bool checkbox;
    void Start()
    {
        Instance = this;
        Invoke("GoSell", 10);
    }
    void OnMouseDown()
    {
     
        if (GetComponent<Collider2D>().enabled && checkbox)
        {
            SoundController.Instance.playsound(0);
            objSell.SetActive(true);
            // 3 marks this seller: PanelSell.Yes calls AgainSell for it, and yesno skips
            // customerOut because 3 is above 2.
            objSell.GetComponent<PanelSell>().idtake = 3;
            hd.SetActive(false);
            GetComponent<Collider2D>().enabled = false;
            // Other clickable objects stay blocked while the panel is open; PanelSell's yesno or
            // HideDailog turns them back on.
            for (int i = 0; i<khack.Length;i++)
            {
                khack[i].GetComponent<Collider2D>().enabled = false;
            }
        }
    }
    void GoSell()
    {
        hd.SetActive(false);
        GetComponent<Animator>().enabled = true;
        xe[0].transform.eulerAngles = new Vector2(0, 180);
        xe[0].SetActive(true);
        xe[1].SetActive(false);
        iTween.MoveTo(gameObject, iTween.Hash("position", posxe[1].position, "time", 5, "easetype", iTween.EaseType.linear));
        xe[0].transform.GetChild(0).GetComponent<Animator>().enabled = true;
        xe[0].transform.GetChild(1).GetComponent<Animator>().enabled = true;
        StartCoroutine(distance2());

    }
    IEnumerator distance2()
    {
        yield return new WaitForSeconds(5);
        GetComponent<Animator>().enabled = false;

        xe[0].transform.eulerAngles = new Vector2(0, 0);
        iTween.MoveTo(gameObject, iTween.Hash("position", posxe[0].position, "time", 5, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(5);
        checkbox = true;
        xe[0].transform.GetChild(0).GetComponent<Animator>().enabled =false;
        xe[0].transform.GetChild(1).GetComponent<Animator>().enabled = false;
        hd.SetActive(true);
        GetComponent<Collider2D>().enabled = true;

    }
    public void AgainSell()
    {
        SoundController.Instance.playsound(4);
        checkbox = false;
        GetComponent<Animator>().enabled = true;
        xe[1].SetActive(true);
        xe[0].SetActive(false);
        xe[1].transform.eulerAngles = new Vector2(0, 0);
        iTween.MoveTo(gameObject, iTween.Hash("position", posxe[1].position, "time", 5, "easetype", iTween.EaseType.linear));
        StartCoroutine(distance4());
    }
    IEnumerator distance4()
    {
        yield return new WaitForSeconds(5);
        GetComponent<Animator>().enabled = false;
        xe[1].transform.eulerAngles = new Vector2(0, 180);
        iTween.MoveTo(gameObject, iTween.Hash("position", posxe[2].position, "time", 5, "easetype", iTween.EaseType.linear));
        // The int overload gives 10 to 17 seconds; the timer starts with the 5-second move, so the
        // object idles about 5 to 12 seconds at posxe[2].
        yield return new WaitForSeconds(Random.Range(10,18));
        GoSell();
    }
    public void batbox()
    {
        if (checkbox)
        {
            GetComponent<Collider2D>().enabled = true;
        }
    }
}
