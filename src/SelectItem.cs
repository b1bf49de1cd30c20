/*
 * Replays a quick grow-in on every enable: the scale resets to its Awake value, then tweens up
 * from 90 percent of it over 0.25 seconds.
 */
using UnityEngine;

public class SelectItem : MonoBehaviour
{
    private Vector3 startScale;
    void Awake()
    {
        startScale = transform.localScale;
    }
    void OnEnable()
    {
        transform.localScale = startScale;
        iTween.ScaleFrom(gameObject, iTween.Hash("scale", new Vector3(0.9f * transform.localScale.x, 0.9f * transform.localScale.y, 1f),
                                                 "time", 0.25f,
                                                 "easetype", iTween.EaseType.linear));
    }
}
