/*
 * Holds the game's audio sources and plays clips on them. Each play call swaps the source's clip,
 * so a new sound cuts off whatever that source was playing.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
    public static SoundController Instance;
    public AudioSource bgSource;
    public AudioSource secondSource;
    public AudioSource thirdSource;
    public AudioSource loa4;
    public AudioClip gieoHat;
    public AudioClip[] soundgame;

    private void Awake()
    {
        Instance = this;
    }
    void Start()
    {

    }
    public void playSecondSource(AudioClip clip)
    {
        secondSource.clip = clip;
        secondSource.Play();
    }
    public void playThirdSource(AudioClip clip)
    {
        thirdSource.clip = clip;
        thirdSource.Play();
    }
    public void playsound(int id)
    {
        // id indexes soundgame and must be within it; the click used across the UI is index 0.
        loa4.clip = soundgame[id];
        loa4.Play();
    }
}
