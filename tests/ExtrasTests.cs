/*
 * Covers the pause dialog and the sound buttons. Escape sets Time.timeScale to 0, so the frames of
 * Host.Run leave Time.time unchanged. The quit path is followed through Application.quitting and
 * through console text captured by Host.Printed. The second test sets the statics of BtMusic and
 * BtVolumm first, because statics keep their values across scene loads and earlier tests.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ExtrasTests
{
    [Fact]
    public void EscapePausesTheGameNoResumesItAndYesEndsItThroughTheThankYouScene()
    {
        Host.Start();
        Host.Run(7);
        Host.Do("key Escape");
        Assert.Equal(0, Time.timeScale);
        float paused = Time.time;
        Host.Run(1);
        Assert.Equal(paused, Time.time);
        Host.Do("tap ExitNo");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(GameObject.Find("ExitNo"));

        bool quit = false;
        Action onQuit = () => quit = true;
        // Application.quitting is static, so the handler is removed in finally to keep it from
        // firing during later tests.
        Application.quitting += onQuit;
        try
        {
            string ads = Host.Printed(() => Host.Do("key Escape", "tap ExitYes", "wait 0.5"));
            Assert.NotNull(GameObject.Find("Thanks"));
            Assert.Contains("full-screen ad", ads);
            Assert.False(quit);
            Host.Run(2);
            // quit is still false after 0.5 s and true two seconds later, so the Thanks scene
            // stays up for a time between those two points.
            Assert.True(quit);
        }
        finally { Application.quitting -= onQuit; }
    }

    [Fact]
    public void MusicAndSoundButtonsSwitchAndKeepTheirStateAndTheGiftBoxGrantsNothing()
    {
        // These statics are set before Start so the clicks below begin from a known state.
        BtMusic.onMusic = false;
        BtVolumm.on = true;
        Host.Start();
        Host.Run(7);
        var music = GameObject.Find("Music").GetComponent<AudioSource>();
        var button = GameObject.Find("MusicButton").GetComponent<BtMusic>();
        Assert.True(music.enabled);
        Host.Do("click MusicButton", "click SoundButton");
        Assert.False(music.enabled);
        Assert.Same(button.bat, button.GetComponent<Image>().sprite);
        Assert.True(AudioListener.pause);

        // Restart keeps both the data folder and the statics, so the muted state has to carry
        // over.
        Host.Restart();
        Assert.False(GameObject.Find("Music").GetComponent<AudioSource>().enabled);
        Assert.True(AudioListener.pause);
        Host.Do("click MusicButton", "click SoundButton");
        Assert.True(GameObject.Find("Music").GetComponent<AudioSource>().enabled);
        Assert.False(AudioListener.pause);

        string ads = Host.Printed(() => Host.Do("tap GiftBox"));
        Assert.Contains("no reward", ads);
        Assert.Equal(1000, Currency.Instance.Gold);
        Assert.Equal(100, Currency.Instance.Diamond);
    }
}
