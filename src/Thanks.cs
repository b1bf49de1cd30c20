/*
 * On start calls Until._showQC, restores Time.timeScale to 1 and starts two 2 s timers; once
 * either sets the static check flag, Update calls Application.Quit, and until then Update starts
 * another delaycheck each frame.
 */
using System.Collections;
using UnityEngine;

public class Thanks : MonoBehaviour
{
    public static bool check = false;
    void Start ()
    {
        Until._showQC();
        Time.timeScale = 1;
        StartCoroutine(delayExitGame());
        StartCoroutine(delaycheck());
    }
    private void Update()
    {
        if(check)
        {
            Application.Quit();
        }
        else
        {
            StartCoroutine(delaycheck());
        }
    }

    IEnumerator delayExitGame()
    {
        yield return new WaitForSeconds(2);
        check = true;
        Application.Quit();
    }

    IEnumerator delaycheck()
    {
        yield return new WaitForSeconds(2);
        check = true;
    }
}
