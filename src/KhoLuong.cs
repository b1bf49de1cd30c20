/*
 * A storage panel that, each time it is enabled, shows the current total over capacity, plays a
 * scale-in tween and then refreshes its item buttons one per frame. Its close button plays a click
 * and hides the panel after a short delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class KhoLuong : MonoBehaviour
{
    public static KhoLuong Instance;
    public GameObject itemOptionPanel;
    public Text amoutText;
    public Button closeBtn;
    public ItemNhaChua[] items;
    int i;
    int itemLength;
    Animation anim;
    void Awake()
    {
        Instance = this;
        itemLength = items.Length;
        closeBtn.onClick.AddListener(close);
        anim = GetComponent<Animation>();
    }
    private void OnEnable()
    {
        i = 0;
        amoutText.text = NhaKhoManager.Instance.getCurrentTotalItemKhoLuongThuc() + "/" + NhaKhoManager.Instance.SucChuaLuongThuc;
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0.8f, 0.8f, 0f), "time", 0.2f, "easetype", iTween.EaseType.linear));
    }
    void close()
    {
        SoundController.Instance.playsound(0);
        StartCoroutine(delayClose());
    }
    IEnumerator delayClose()
    {
        yield return new WaitForSeconds(0.02f);
        gameObject.SetActive(false);
    }
    void Update()
    {
        // One item per frame: with 12 items, the list is fully refreshed 12 frames after the panel
        // opens.
        if (i < itemLength)
        {
            items[i].getData();
            i++;

        }
    }
}
