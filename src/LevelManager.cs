/*
 * Tracks the player's level from a single persisted total of experience and keeps the bar, the
 * labels and the level-up popup in step with it. Only the total is saved; Awake loads it, and
 * levelAndExp derives the level, the progress within it and that level's cap. addExp raises the
 * total, and when the cap is reached it has NhaKhoManager set up each new level and shows the
 * popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
    public static LevelManager Instance;
    public Image expSlideImage;
    public Text levelText;
    public Text expText;
    public GameObject thongBaoLenLevel;
    public int Level
    {
        get
        {
            return level;
        }
    }

    private int level;
    private int totalExp; //tổng số exp
    private int maxExpAtCurrentLevel;
    private int expAtCurrentLevel;

    private void load()
    {
        totalExp = PlayerPrefs.GetInt("totalExp");
    }

    private void Awake()
    {
        Instance = this;
        load();
        levelAndExp(totalExp);
    }

    public void addExp(int amout)
    {
        expAtCurrentLevel += amout;
        totalExp += amout;
        expSlideImage.fillAmount = (float)expAtCurrentLevel / maxExpAtCurrentLevel;
        // A single large gain can cross several levels; levelAndExp recomputes the level from the
        // total, so it lands correctly, and each level crossed is set up.
        if (expAtCurrentLevel >= maxExpAtCurrentLevel)
        {
            Until._showQC();
            // lastLevel is the highest level already passed to setupLevel. For example, from level
            // 2 with enough exp for level 4, setupLevel(3) runs here, levelAndExp yields 4, and
            // the loop then runs setupLevel(4).
            int lastLevel = Level + 1;
            NhaKhoManager.Instance.setupLevel(Level + 1);
            levelAndExp(totalExp);
            while (lastLevel < level)
            {
                NhaKhoManager.Instance.setupLevel(++lastLevel);
            }
            thongBaoLenLevel.GetComponentInChildren<Text>().text = "Congratulations! You're at level " + level + "!";
            thongBaoLenLevel.SetActive(true);
            iTween.ScaleTo(thongBaoLenLevel, iTween.Hash("scale", new Vector3(1f, 0.8f, 1f), "time", 0.25f, "easetype", iTween.EaseType.easeOutBounce));
        }
        expText.text = expAtCurrentLevel + "/" + maxExpAtCurrentLevel;

        // Only the total is written; the level is rebuilt from it on the next Awake.
        PlayerPrefs.SetInt("totalExp", totalExp);
    }

    /// <summary>
    /// Caps start at 30 and grow by 20 per level (30, 50, 70...). The loop adds caps until the
    /// running total passes totalE, and n keeps the start of the level reached. With totalE 95, the
    /// totals 30, 80 and 150 give level 3 at 15/70. Exactly 30 gives level 2 at 0/50, and a
    /// negative total skips the loop, leaving level 0.
    /// </summary>
    private void levelAndExp(int totalE)
    {
        int increase_amout = 0;
        int max = 30;
        int n = 0, total = 0;
        level = 0;

        while (total <= totalE)
        {
            maxExpAtCurrentLevel = max + increase_amout;

            increase_amout += 20; /* increase next level's max exp */
            level++; /* increase level */
            n = total;
            total += maxExpAtCurrentLevel; /* update total exp to this */
        }

        expAtCurrentLevel = totalE - n;
        levelText.text = level + string.Empty;
        expText.text = expAtCurrentLevel + "/" + maxExpAtCurrentLevel;

        expSlideImage.fillAmount = (float)expAtCurrentLevel / maxExpAtCurrentLevel;
    }

    private void Update()
    {
        if (expAtCurrentLevel >= maxExpAtCurrentLevel)
        {           
            Until._showQC();
            StartCoroutine(delayQC());
        }
    }
    IEnumerator delayQC()
    {
        yield return new WaitForSeconds(1);
        levelAndExp(totalExp);
        NhaKhoManager.Instance.setupLevel(Level + 1);
        levelAndExp(totalExp);
        thongBaoLenLevel.GetComponentInChildren<Text>().text = "Congratulations! You're at level " + level + "!";
        thongBaoLenLevel.SetActive(true);
        iTween.ScaleTo(thongBaoLenLevel, iTween.Hash("scale", new Vector3(1f, 0.8f, 1f), "time", 0.25f, "easetype", iTween.EaseType.easeOutBounce));
    }
}
