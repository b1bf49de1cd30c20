/*
 * Builds the six animal farms from one table. Each farm prefab gets a herd of hidden animals, plus
 * shop buttons for the farm and its animal and a hidden panel with a feed icon and a harvest-tool
 * icon. gm receives the built farms and panels by table index, so the rows must stay in the order
 * chicken coop, turkey coop, dairy, cattle, pig, sheep. The shop pages used come from Shop, which
 * therefore must run first.
 */
using System;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Each row holds the farm tag, English name, animal tag and layer, animal component type,
    /// display name, price, experience, feed item, harvest-tool component and unlock level.
    /// </summary>
    static readonly (string farm, string english, string animal, Type kind, string name, int price, int exp, string feed, Type tool, int level)[] farms =
    {
        ("ttgatrung", "Chicken Coop", "gatrung", typeof(ConGaTrung), "Chicken", 10, 2, "taga", typeof(GioThuHoachDrag), 1),
        ("ttgathit", "Turkey Coop", "gathit", typeof(ConGaTay), "Turkey", 15, 3, "taga", typeof(DaoThuHoach), 2),
        ("ttbosua", "Dairy Farm", "bosua", typeof(ConBoSua), "Dairy Cow", 30, 4, "tabo", typeof(XoThuHoachDrag), 1),
        ("ttbothit", "Cattle Farm", "bothit", typeof(ConBoThit), "Beef Cow", 30, 4, "tabo", typeof(DaoThuHoach), 3),
        ("ttheo", "Pigsty", "heo", typeof(ConHeo), "Pig", 40, 5, "taheo", typeof(DaoThuHoach), 4),
        ("ttcuu", "Sheepfold", "cuu", typeof(ConCuu), "Sheep", 50, 6, "tacuu", typeof(KeoThuHoachDrag), 5),
    };

    /// <summary>The six animal farms with their animals, their shop buttons and their panels of feed and tool.</summary>
    static void Animals()
    {
        var prefabs = new TrangTraiVatNuoi[farms.Length];
        var panels = new GameObject[farms.Length];
        for (int f = 0; f < farms.Length; f++)
        {
            var d = farms[f];
            var panel = panels[f] = Ui(d.farm + "Panel", menus, 0, -250);
            panel.SetActive(false);

            var farm = Template(d.farm);
            farm.tag = d.farm;
            var item = GroundItem(farm, d.farm, d.english, 10, 2);
            var herd = Obj("Animals", farm.transform);
            item.vatNuoiParent = herd.transform;
            // Chicken coops hold six animals, the others five.
            int count = d.animal == "gatrung" ? 6 : 5;
            var animals = new VatNuoi[count];
            for (int i = 0; i < count; i++)
            {
                // Five per row 0.3 apart, rows 0.5 apart: the sixth chicken (i = 5) sits at -0.6,
                // 0.2, above the first.
                var a = Obj(d.name + (i + 1), herd.transform, -0.6f + 0.3f * (i % 5), -0.3f + 0.5f * (i / 5));
                a.SetActive(false);
                a.tag = d.animal;
                // The feed's taDrag below is given this same name, so a layer of that name must
                // exist.
                a.layer = LayerMask.NameToLayer(d.animal);
                a.AddComponent<SkeletonAnimation>();
                var idle = a.AddComponent<AnimalIdleAnimation>();
                idle.idle = "idle";
                idle.walk = "walk";
                idle.ssThuHoach = "ready";
                idle.doi = "hungry";
                idle.startOrder = i;
                a.AddComponent<AudioSource>();
                a.AddComponent<MeshRenderer>();
                Box<BoxCollider2D>(a, 0.3f, 0.3f);
                // The cast throws unless the row's kind derives from VatNuoi.
                var animal = (VatNuoi)a.AddComponent(d.kind);
                animal.englishName = d.name;
                animal.giaMua = d.price;
                animal.exp = d.exp;
                animal.thoiGianThuHoach = 20;
                animals[i] = animal;
            }
            farm.AddComponent<saveLoadTrangTrai>();
            prefabs[f] = farm.AddComponent<TrangTraiVatNuoi>();
            prefabs[f].cacVatNuoi = animals;
            // Farm buttons sit 130 apart from x -300 and cost 50 more each: the sheepfold (f = 5)
            // is at x 350 and costs 350.
            ShopButton(d.farm, farmPage, -300 + f * 130, farm, 100 + 50 * f, d.level);

            var calf = Template(d.animal + "Drag");
            calf.AddComponent<SpriteRenderer>();
            // Matches the tag given to the farm above, tying a dragged animal to its farm type.
            calf.AddComponent<VatNuoiDrag>().trangTraiTag = d.farm;
            ShopButton(d.animal, animalPage, -450 + f * 150, calf, d.price, d.level);

            // Chickens and turkeys share taga, and both cattle farms share tabo, so a feed
            // template of one name is built once per such farm.
            var feed = Template(d.feed + "Drag");
            feed.AddComponent<SpriteRenderer>();
            Box<BoxCollider2D>(feed, 0.3f, 0.3f, true);
            var stock = feed.AddComponent<HienThiSoLuong>();
            stock.tenItem = d.feed;
            feed.AddComponent<taDrag>().vatNuoiLayer = d.animal;
            // A stock name is passed, so the icon has a HienThiSoLuong; the template's counter is
            // then pointed at that icon's label and diamond image.
            var shown = DragIcon(d.farm + "Feed", panel.transform, -60, feed, 1, d.feed).GetComponent<HienThiSoLuong>();
            stock.showText = shown.showText;
            stock.kimcuong = shown.kimcuong;

            var tool = Template(d.farm + "Tool");
            tool.AddComponent<SpriteRenderer>();
            Box<BoxCollider2D>(tool, 0.3f, 0.3f, true);
            tool.AddComponent(d.tool);
            DragIcon(d.farm + "Collect", panel.transform, 60, tool, 1, null);
        }
        // Index order follows the farms table.
        gm.ttGaTrung = prefabs[0];
        gm.ttGaThit = prefabs[1];
        gm.ttBoSua = prefabs[2];
        gm.ttBoThit = prefabs[3];
        gm.ttHeo = prefabs[4];
        gm.ttCuu = prefabs[5];
        gm.uiGaTrung = panels[0];
        gm.uiGaThit = panels[1];
        gm.uiBoSua = panels[2];
        gm.uiBoThit = panels[3];
        gm.uiHeo = panels[4];
        gm.uiCuu = panels[5];
    }
}
