/*
 * Builds the remaining pieces: the exit confirmation box, the music, sound and ad buttons on the
 * HUD, a watcher and a view box on the camera, the gift box, and one dim overlay toggled by four
 * panels. It reads gm.uiShopBanHang, shop and kho, so it runs after the code that sets them.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The box that Escape brings up: No goes back to the game, Yes to the thank-you scene.</summary>
    static GameObject ExitBox()
    {
        var box = Template("BoxExit");
        box.AddComponent<SpriteRenderer>();
        // No and Yes sit one unit either side of the box's centre; No keeps the box so it can
        // close it.
        var no = Obj("ExitNo", box.transform, -1);
        Box<BoxCollider2D>(no, 1, 0.6f);
        no.AddComponent<Home_Button_No>().boxExit = box;
        var yes = Obj("ExitYes", box.transform, 1);
        Box<BoxCollider2D>(yes, 1, 0.6f);
        yes.AddComponent<Home_Button_Yes>();
        return box;
    }

    /// <summary>Music and sound buttons, the exit box's watcher, the gift box and the ad button, and the small helpers of panels and effects.</summary>
    static void Extras()
    {
        // The canvas's first child is taken as the HUD.
        var hud = canvas.GetChild(0);
        // The HUD buttons form a column at x -560, 80 apart: music at 250, sound at 170, ad at 90.
        var music = Btn("MusicButton", hud, -560, 250);
        music.gameObject.AddComponent<AudioSource>();
        var bt = music.gameObject.AddComponent<BtMusic>();
        bt.tat = new Sprite();
        bt.bat = new Sprite();
        // kho must carry a SoundController; this button toggles its background source's object.
        bt.nhacnen = kho.GetComponent<SoundController>().bgSource.gameObject;
        music.onClick.AddListener(bt.click);
        var sound = Btn("SoundButton", hud, -560, 170);
        sound.gameObject.AddComponent<AudioSource>();
        var volume = sound.gameObject.AddComponent<BtVolumm>();
        volume.tat = new Sprite();
        volume.bat = new Sprite();
        sound.onClick.AddListener(volume.click);

        Camera.main.gameObject.AddComponent<Home_BoxExit>();
        var view = Obj("View", Camera.main.transform);
        // On Ignore Raycast, this box stays out of the object list that Program.Show prints.
        view.layer = LayerMask.NameToLayer("Ignore Raycast");
        Box<BoxCollider2D>(view, 11, 6, true);
        view.AddComponent<hfLOD>();

        Obj("Ads").AddComponent<MobileRewardVideoAd>();
        var gift = Obj("GiftBox", null, 3, 18, -1);
        Box<BoxCollider2D>(gift, 0.8f, 0.8f);
        gift.AddComponent<MouseDownHopqua>();
        var adButton = Btn("AdButton", hud, -560, 90);
        adButton.onClick.AddListener(adButton.gameObject.AddComponent<quangcaofulll>().showfull);

        var dim = Ui("Dim", canvas);
        dim.AddComponent<Image>();
        dim.SetActive(false);
        // One dim object is shared by all four panels.
        foreach (var panel in new[] { shop, gm.uiShopBanHang, kho.khoLuongUI, kho.nhaChuaUI })
            panel.AddComponent<tatbatmanden>().manden = dim;
    }
}
