/*
 * Builds the game's scenes from code. Register maps each scene name to its builder and stores the
 * shared templates: an exit box, four effects and a stump. Game creates the event system and the
 * GameManagment in gm, then calls the builders in a fixed order. Core runs first because it sets
 * the canvas, menus, shop and kho fields and gm's links, which Storage and Trees read. The helpers
 * make named objects at local positions and add the usual components, and GroundItem and Plot
 * assemble the placeable farm items.
 */
using System;
using Spine.Unity;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part of the engine's scene files: builds the splash and farm scenes in code, joined as the scripts' fields say.
/// Art is blank: sprites, clips and sounds are empty placeholders.
/// </summary>
public static partial class Scenes
{
    public static GameManagment gm;
    static Transform canvas, menus;
    static GameObject shop;
    static NhaKhoManager kho;

    public static void Register()
    {
        // Only the builder is stored here; it runs later, when that scene is loaded.
        SceneManager.AddScene("Splash", Splash);
        SceneManager.AddScene("Game", Game);
        SceneManager.AddScene("Thank", () => Obj("Thanks").AddComponent<Thanks>());
        // Resources.Add marks each GameObject as a template, which keeps it out of collider checks
        // and out of the Camera.main search.
        Resources.Add("BoxExit", ExitBox());
        foreach (var effect in new[] { "xaydungeffect", "cayLon", "thuhoachluaeffect", "Phaono" })
            Resources.Add(effect, Effect(effect));
        var stump = Template("donggo");
        stump.AddComponent<SpriteRenderer>();
        Resources.Add("donggo", stump);
    }

    static void Splash()
    {
        var splash = Obj("Splash");
        var overlay = Obj("Overlay", splash.transform);
        overlay.SetActive(false);
        splash.AddComponent<CsShowFullStartGame>().mandem = overlay;
    }

    /// <summary>
    /// The order matters: gm exists before Core stores its links into it, and Core sets the shared
    /// fields that the later builders read.
    /// </summary>
    static void Game()
    {
        Obj("EventSystem").AddComponent<EventSystem>();
        gm = Obj("GameManagment").AddComponent<GameManagment>();
        Core();
        Shop();
        Crops();
        Animals();
        Machines();
        Selling();
        Storage();
        Trees();
        Extras();
    }

    // ---------- helpers ----------

    static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
    {
        // SetParent with false keeps the new object's local values, and the position is set
        // afterwards, so x, y and z count from the parent, or are world coordinates when the
        // parent is null.
        var g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent, false);
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    static GameObject Ui(string name, Transform parent, float x = 0, float y = 0)
    {
        // Created with a RectTransform, so the casts to RectTransform in Core hold; a null parent,
        // as for the canvas, leaves the object at the root.
        var g = new GameObject(name, typeof(RectTransform));
        g.transform.SetParent(parent, false);
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    static Text Label(string name, Transform parent, float x = 0, float y = 0, string text = "")
    {
        var t = Ui(name, parent, x, y).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Button Btn(string name, Transform parent, float x = 0, float y = 0)
    {
        var g = Ui(name, parent, x, y);
        g.AddComponent<Image>();
        return g.AddComponent<Button>();
    }

    /// <summary>
    /// Size is set as a width and height even for PolygonCollider2D, so every collider made here is
    /// a w by h box.
    /// </summary>
    static T Box<T>(GameObject g, float w, float h, bool trigger = false) where T : Collider2D, new()
    {
        var c = g.AddComponent<T>();
        c.size = new Vector2(w, h);
        c.isTrigger = trigger;
        return c;
    }

    static GameObject Template(string name)
    {
        var g = Obj(name);
        g.IsTemplate = true;
        return g;
    }

    static GameObject Effect(string name)
    {
        var g = Template(name);
        g.AddComponent<SpriteRenderer>();
        g.AddComponent<DestroyEffect>();
        return g;
    }

    static Sprite[] Sprites(int n)
    {
        var s = new Sprite[n];
        for (int i = 0; i < n; i++) s[i] = new Sprite();
        return s;
    }

    static AudioSource Source(string name, Transform parent) => Obj(name, parent).AddComponent<AudioSource>();

    /// <summary>A ground item: sprite, box collider, layer OnGround, its checker (a trigger two levels down), selection and construction object.</summary>
    static OnGroundItem GroundItem(GameObject g, string itemName, string englishName, int buildTime, float size)
    {
        g.layer = LayerMask.NameToLayer("OnGround");
        g.AddComponent<SpriteRenderer>();
        Box<PolygonCollider2D>(g, size, size);
        var checkers = Obj("Checkers", g.transform);
        // Hidden at first, so the checker's trigger overlaps nothing until something activates it.
        checkers.SetActive(false);
        var check = Obj("Checker", checkers.transform);
        // On Ignore Raycast the checker never takes taps. Its trigger is 0.2 smaller than the
        // item, so size 1 gives 0.8 and the house's 4.8 gives 4.6; a one-unit neighbour whose edge
        // is 0.5 from its centre stays clear of the 0.4 half-width.
        check.layer = LayerMask.NameToLayer("Ignore Raycast");
        check.AddComponent<SpriteRenderer>();
        Box<BoxCollider2D>(check, size - 0.2f, size - 0.2f, true);
        var selection = Obj("Selection", g.transform);
        selection.AddComponent<SpriteRenderer>();
        selection.AddComponent<SelectItem>();
        selection.SetActive(false);
        var construction = Obj("Construction", g.transform);
        construction.AddComponent<MeshRenderer>();
        construction.SetActive(false);
        var item = g.AddComponent<OnGroundItem>();
        item.itemName = itemName;
        item.englishName = englishName;
        item.thoiGianXayDung = buildTime;
        item.chieuCao = size;
        item.checker = checkers;
        item.selection = selection;
        item.xayDungObj = construction;
        check.AddComponent<BlockChecker>();
        return item;
    }

    /// <summary>A fixed building: a ground item bought with the scene that can't be moved.</summary>
    static OnGroundItem Building(string name, Transform parent, float x, float y, float size)
    {
        // At z -1 the building is nearer the camera at z -10 than the ground tiles at z 0, so a
        // tap on it reaches the building first.
        var g = Obj(name, parent, x, y, -1);
        var item = GroundItem(g, name, name, 0, size);
        item.unmovable = true;
        return item;
    }

    // ---------- the core of the farm ----------

    static void Core()
    {
        // The canvas sits at the screen centre, so every UI child's local position counts from the
        // middle of the screen.
        var canvasObj = Ui("Canvas", null, Screen.width / 2f, Screen.height / 2f);
        canvasObj.AddComponent<Canvas>();
        canvas = canvasObj.transform;
        gm.stableCanvas = canvasObj;
        var hud = Ui("HUD", canvas);
        shop = Ui("Shop", canvas);
        shop.SetActive(false);
        var shopButton = Btn("ShopButton", canvas, 560, -300);
        var panels = Ui("Panels", canvas);
        menus = Ui("Menus", canvas).transform;
        var tutorial = Ui("Tutorial", canvas);

        var gold = Label("GoldText", hud.transform, -500, 320);
        var diamonds = Label("DiamondText", hud.transform, -300, 320);
        var level = Label("LevelText", hud.transform, 300, 320);
        var exp = Label("ExpText", hud.transform, 400, 320);
        var expBar = Ui("ExpBar", hud.transform, 400, 300).AddComponent<Image>();
        var notice = Ui("LevelUpNotice", hud.transform, 0, 100);
        notice.transform.localScale = Vector3.zero;
        Label("LevelUpText", notice.transform);

        var siloPanel = Ui("SiloPanel", panels.transform);
        siloPanel.SetActive(false);
        var barnPanel = Ui("BarnPanel", panels.transform);
        barnPanel.SetActive(false);
        var prompt = Ui("UpgradePrompt", panels.transform);
        prompt.SetActive(false);
        Label("UpgradePromptText", prompt.transform);

        var managers = Obj("Managers");
        kho = managers.AddComponent<NhaKhoManager>();
        kho.khoLuongUI = siloPanel;
        kho.nhaChuaUI = barnPanel;
        kho.upgradeKhoLuong = prompt;
        var currency = managers.AddComponent<Currency>();
        currency.coinText = gold;
        currency.diamondText = diamonds;
        var levels = managers.AddComponent<LevelManager>();
        levels.levelText = level;
        levels.expText = exp;
        levels.expSlideImage = expBar;
        levels.thongBaoLenLevel = notice;
        var sound = managers.AddComponent<SoundController>();
        sound.bgSource = Source("Music", managers.transform);
        sound.secondSource = Source("Second", managers.transform);
        sound.thirdSource = Source("Third", managers.transform);
        sound.loa4 = Source("Effects", managers.transform);
        sound.gieoHat = new AudioClip();
        sound.soundgame = new AudioClip[] { new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip() };
        var clips = managers.AddComponent<Animations>();
        clips.openUIClip = new AnimationClip();
        clips.closeUIClip = new AnimationClip();

        // The MainCamera tag is what lets Camera.main find this camera; at z -10 it is in front of
        // everything placed at z 0 and -1.
        var cam = Obj("Main Camera", null, 0, 15, -10);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.AddComponent<CameraController>();
        cam.AddComponent<Animation>();

        var ocs = canvasObj.AddComponent<OpenCloseShop>();
        ocs.shop = shop;
        ocs.openBtn = shopButton;
        ocs.AClip = new AnimationClip();

        var character = Ui("Character", tutorial.transform, -400, -200);
        character.AddComponent<Animation>();
        character.SetActive(false);
        var tc = Obj("Tutorial").AddComponent<TutorialController>();
        tc.character = character;
        tc.characterPos = (RectTransform)tutorial.transform;
        tc.leftPos = (RectTransform)Ui("LeftPos", canvas, -400, -200).transform;
        tc.rightPos = (RectTransform)Ui("RightPos", canvas, 400, -200).transform;
        tc.rightPos1 = (RectTransform)Ui("RightPos1", canvas, 400, 0).transform;
        tc.text = Label("TutorialText", character.transform);
        tc.nextBtn = Btn("Next", character.transform, 100, -80);
        tc.step1Clip = new AnimationClip();
        tc.step2UIClip = new AnimationClip();
        tc.step2CamClip = new AnimationClip();
        tc.step3UIClip = new AnimationClip();

        var loading = Ui("Loading", canvas);
        Label("LoadingText", loading.transform, 0, 0, "Loading...");
        var overlay = Obj("LoadingOverlay").AddComponent<loadingg>();
        overlay.load = loading;

        var ground = Obj("Ground");
        var startGame = Obj("StartGame").AddComponent<StartGame>();
        startGame.vungDatHua = ground.transform;
        var items = Obj("Items");
        gm.itemsParent = items;
        items.AddComponent<ActiveOngroundItems>();
        Obj("Plots").AddComponent<CacODatTrongCay>();
        Obj("Farms").AddComponent<CacTrangTrai>();
        Obj("Machines").AddComponent<CacMayMoc>();
        Obj("Decorations").AddComponent<CacTrangTri>();

        // Lays 18 rows of 29 one-unit tiles, 522 in all. Each id is row*100 + col, so row 3,
        // column 7 gets 307 at (-8, 11); ids stay unique because col stays below 100. Columns span
        // x -14 to 14 and rows span y 9 to 26.
        for (int row = 1; row <= 18; row++)
            for (int col = 1; col <= 29; col++)
            {
                var tile = Obj("ODat " + (row * 100 + col), ground.transform, col - 15, row + 8);
                tile.layer = LayerMask.NameToLayer("MatDat");
                Box<BoxCollider2D>(tile, 1, 1);
                tile.AddComponent<ODat>().setId(row * 100 + col);
            }

        var house = Building("House", items.transform, -3.5f, 18.5f, 4.8f);
        // The claim trigger is 5.8 wide, one unit more than the house's 4.8 body, and sits on
        // Ignore Raycast, so it never takes taps.
        var claim = Obj("HouseGround", house.transform);
        claim.layer = LayerMask.NameToLayer("Ignore Raycast");
        Box<BoxCollider2D>(claim, 5.8f, 5.8f, true);
        claim.AddComponent<DangKyDatNhaChinh>();
        house.gameObject.AddComponent<NhaChinh>().onGroundItem = house;
        Building("Silo", items.transform, 4, 19, 2).gameObject.AddComponent<KhoLuongThucLick>();
        Building("Barn", items.transform, 7, 19, 2).gameObject.AddComponent<NhaChuaClick>();
        var road = Obj("Road", null, 0, 12);
        Box<PolygonCollider2D>(road, 29, 0.8f, true);
        road.AddComponent<ConDuong>();

        // The plot template goes to gm. The nine start plots below use the same Plot code but stay
        // in the scene, hidden, marked bought and carrying tutorItem, and are handed to the
        // tutorial controller.
        gm.datTrongCayPrefab = Plot(Template("dattrongcay"));
        var startPlots = Obj("StartPlots");
        var plots = new OnGroundItem[9];
        for (int i = 0; i < 9; i++)
        {
            // Three columns by three rows: plot i sits at (i % 3, 14 + i / 3), so plot 5 is at (2,
            // 15).
            var plot = Obj("StartPlot" + (i + 1), startPlots.transform, i % 3, 14 + i / 3, -1);
            plot.SetActive(false);
            plot.AddComponent<tutorItem>();
            plots[i] = Plot(plot).GetComponent<OnGroundItem>();
            plots[i].daMua = true;
        }
        tc.startCacODat = plots;
    }

    /// <summary>
    /// Each crop is its component type name, ten, English name, time and exp; this order sets the
    /// child order on each plot and the silo's cell order.
    /// </summary>
    static readonly (string type, string ten, string english, int time, int exp)[] crops =
    {
        ("CayLua", "lua", "Wheat", 15, 1), ("CayNgo", "ngo", "Corn", 20, 2), ("CayKhoai", "khoai", "Potato", 25, 3),
        ("CayMia", "mia", "Sugarcane", 30, 4), ("CayDau", "dau", "Strawberry", 35, 5), ("CayCarot", "carot", "Carrot", 40, 6),
        ("CayBiNgo", "bingo", "Pumpkin", 45, 7), ("CayDuaHau", "duahau", "Watermelon", 50, 8),
    };

    /// <summary>A plot: a ground item with the eight crops, each with four growth sprites, and its save component.</summary>
    static DatTrongCay Plot(GameObject g)
    {
        g.tag = "DatTrongCay";
        GroundItem(g, "dattrongcay", "Field", 10, 1);
        var kinds = new CayLuongThuc[crops.Length];
        for (int i = 0; i < crops.Length; i++)
        {
            var c = Obj(crops[i].type, g.transform);
            c.SetActive(false);
            c.AddComponent<SpriteRenderer>();
            // The component type is looked up by name in the assembly Farm, so each type string
            // must name a CayLuongThuc class there for the cast to succeed.
            var crop = (CayLuongThuc)c.AddComponent(Type.GetType(crops[i].type + ", Farm"));
            crop.ten = crops[i].ten;
            crop.englishName = crops[i].english;
            crop.thoiGianThuHoach = crops[i].time;
            crop.exp = crops[i].exp;
            crop.sprs = Sprites(4);
            kinds[i] = crop;
        }
        g.AddComponent<SaveLoadDatTrongCay>();
        var plot = g.AddComponent<DatTrongCay>();
        // cacLoaiCay holds the crops in crops order, each on a hidden child named by its type.
        plot.cacLoaiCay = kinds;
        return plot;
    }
}
