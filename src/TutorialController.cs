/*
 * Runs a one-time tutorial, started from a PlayerPrefs flag, built from a character dialog, its
 * animations and a camera animation. The flags s1 to s8 form a chain in which at most one is true
 * at a time; each step only advances when the previous flag is set, so calls out of order are
 * ignored. Progress comes from the next button (ok), from harvest and planting counters fed by
 * tutorItem triggers, and from the public step7 and step8. load uses fields set in Awake, so it
 * must run after Awake.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TutorialController : MonoBehaviour {

    public static TutorialController Instance;
    public GameObject character;
    public RectTransform characterPos;
    public RectTransform leftPos;
    public RectTransform rightPos;
    public RectTransform rightPos1;
    public Button nextBtn;
    public Text text;
    public AnimationClip step1Clip;
    public AnimationClip step2UIClip;
    public AnimationClip step2CamClip;
    public AnimationClip step3UIClip;
    public OnGroundItem[] startCacODat;
    /// <summary>
    /// Each counter advances the tutorial on reaching 9; later calls keep counting but trigger
    /// nothing more.
    /// </summary>
    private int firstTimeThuHoach = 0;
    private int firstTimeTrongCay = 0;
    private Animation characterAnim;
    private Animation camAnim;
	// Use this for initialization
	void Awake () {
        Instance = this;
        characterAnim = character.GetComponent<Animation>();
        camAnim = Camera.main.GetComponent<Animation>();
        nextBtn.onClick.AddListener(ok);
	}
    public void load() {
        // GetInt returns 0 when the key is absent, so on a first run the flag is written before
        // any step runs; on a later run the character and the parent of the starter fields are
        // destroyed.
        if (PlayerPrefs.GetInt("tutorial") == 0)
        {
            PlayerPrefs.SetInt("tutorial",1);
            StartCoroutine(taoodat());
            step1();
        }
        else
        {
            Destroy(character);
            Destroy(startCacODat[0].transform.parent.gameObject);
        }
    }
    /// <summary>
    /// The effect depends on the current step: from step 1 it starts the step 2 and 3 sequence, in
    /// step 2 nothing happens, in steps 3, 4, 6 and 7 it only hides the dialog, in step 5 it
    /// advances to step 6, and in step 8 it destroys the character.
    /// </summary>
    private void ok()
    {
        SoundController.Instance.playsound(0);
        if (s1){
            // step2 runs synchronously at the coroutine's start and clears s1, so a second click
            // during the 2-second wait does nothing.
            StartCoroutine(step2n3());
        }
        else if (s3 || s4)
        {
            character.SetActive(false);
        }
        else if (s5) {
            step6();
        }
        else if (s6)
        {
            character.SetActive(false);
        }
        else if (s7) {
            character.SetActive(false);
        }
        else if (s8) {
            Destroy(character);
        }
    }
    bool s1 = false;
    void step1()
    {
        SoundController.Instance.playsound(2);
        s1 = true;
        character.SetActive(true);
        text.text = "Welcome! I am Lilly and I'll show you how things work round here. Are you ready?! Time to reap what you sow!";
        // The character is placed by moving the characterPos anchor; later steps move the anchor
        // to rightPos or rightPos1 and reset the character's local position to zero.
        characterPos.position = leftPos.position;
        characterAnim.clip = step1Clip;
        characterAnim.Play();
    }
    bool s2 = false;
    void step2()
    {
        if (s1)
        {
            SoundController.Instance.playsound(2);
            s1 = false;
            s2 = true;

            characterAnim.clip = step2UIClip;
            characterAnim.Play();
            camAnim.clip = step2CamClip;
            camAnim.Play();
        }
    }
    bool s3 = false;
    void step3()
    {
        if (s2)
        {
            SoundController.Instance.playsound(2);
            s2 = false;
            s3 = true;
            text.text = "Those crops are already ripe. TAP any crop to display the reap menu and DRAG the sickle over them to harvest.";
            characterPos.position = rightPos.position;
            character.GetComponent<RectTransform>().localPosition = Vector3.zero;
            characterAnim.clip = step3UIClip;
            characterAnim.Play();
        }
    }
    IEnumerator step2n3()
    {
        step2();
        // Waits for the step 2 animations; step3 then runs only if s2 is still set.
        yield return new WaitForSeconds(2);
        character.transform.localScale = new Vector3(1f, 1f, 1f);
        character.GetComponent<RectTransform>().localPosition = new Vector3(Screen.width / 2.5f,0,0);
        step3();
    }
    /// <summary>
    /// A 0.1 s wait before each starter field staggers their appearance, so with 9 fields the last
    /// one appears after 0.9 s. SetParent keeps each field's world position.
    /// </summary>
    IEnumerator taoodat() {
        for (int i = 0; i < startCacODat.Length; i++)
        {
            yield return new WaitForSeconds(0.1f);
            startCacODat[i].transform.SetParent(GameManagment.Instance.itemsParent.transform, true);
            startCacODat[i].gameObject.SetActive(true);
            DatTrongCay dtc = startCacODat[i].GetComponent<DatTrongCay>();
            dtc.trongCay(0);//Lua chin
            dtc.getCayDangTrong().setThoiGianConLaiToZero();
            dtc.getCayDangTrong().process();
            startCacODat[i].reopen();
        }
    }
    bool s4 = false;
    void step4()
    {
        if (s3)
        {
            SoundController.Instance.playsound(2);
            s3 = false;
            s4 = true;
            text.text = "Now TAP an empty field to display the crops menu, then DRAG the Wheat over the fields";
            // Shows the dialog again, since ok hid it during step 3.
            character.SetActive(true);
        }
    }
    bool s5 = false;
    void step5() {
        if (s4)
        {
            SoundController.Instance.playsound(2);
            s4 = false;
            s5 = true;
            text.text = "Well done!. While the crops grow, let's learn about the animals";
            character.SetActive(true);
        }
    }
    bool s6=false;
    void step6()
    {
        if (s5)
        {
            SoundController.Instance.playsound(2);
            s5 = false;
            s6 = true;
            text.text = "This farm needs chickens. Let's go to store";
        }
    }
    bool s7=false;
    public void step7() {
        if (s6)
        {
            SoundController.Instance.playsound(2);
            s6 = false;
            s7 = true;
            characterPos.position = rightPos1.position;
            character.GetComponent<RectTransform>().localPosition = Vector3.zero;
            text.text = "DRAG a Chicken Coop inside the store to the Courtyard";
            character.SetActive(true);
        }
    }
    bool s8 = false;
    bool s9 = false;
    public void step8(){
        if (s7)
        {
            SoundController.Instance.playsound(2);
            s7 = false;
            s8 = true;
            characterPos.position = rightPos.position;
            text.text = "Good job! Now the Chicken Coop being built, let's wait ultil it done then you can able to buy some chicken for the Coop. Or you can skip the building process buy using your Diamonds";
            character.SetActive(true);
        }
    }
    public void thuhoach(){
        firstTimeThuHoach++;
        // Fires step4 once, on the ninth call; each tutorItem contributes at most one call, and
        // step4 ignores it unless step 3 is current.
        if (firstTimeThuHoach == 9) {
            step4();
        }
    }
    public void trongCay() {
        firstTimeTrongCay++;
        // Fires step5 on the ninth planting contact, and only advances if step 4 is current.
        if (firstTimeTrongCay == 9) {
            step5();
        }
    }
}
