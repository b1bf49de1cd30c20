/*
 * Builds the five machines from one table of machines and recipes. Each machine prefab gets its
 * recipe components, a shop button on the farm page, and a hidden panel with five production
 * slots, a speed-up button and a draggable icon per recipe. Each icon has a needs list of
 * ingredient labels. gm receives the results by table index, so the order feed mill, bakery,
 * dairy, sugar mill, grill must stay.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// The needs and amounts arrays are parallel, one amount per ingredient: banhquy takes 2 lua, 1
    /// trungga and 1 duongtrang.
    /// </summary>
    static readonly (string machine, string english, (string product, int time, int exp, string[] needs, int[] amounts)[] recipes)[] machines =
    {
        ("maytronta", "Feed Mill", new[] {
            ("taga", 10, 1, new[] { "lua" }, new[] { 2 }), ("tabo", 15, 2, new[] { "ngo" }, new[] { 2 }),
            ("taheo", 20, 3, new[] { "khoai", "ngo" }, new[] { 1, 1 }), ("tacuu", 25, 4, new[] { "mia", "lua" }, new[] { 1, 1 }) }),
        ("lonuongbanh", "Bakery", new[] {
            ("banhmy", 15, 2, new[] { "lua" }, new[] { 3 }), ("banhkhoai", 20, 3, new[] { "khoai", "trungga" }, new[] { 2, 1 }),
            ("banhquy", 25, 4, new[] { "lua", "trungga", "duongtrang" }, new[] { 2, 1, 1 }) }),
        ("maybosua", "Dairy", new[] {
            ("banhkem", 15, 3, new[] { "suabo" }, new[] { 2 }), ("banhbo", 20, 4, new[] { "suabo" }, new[] { 3 }),
            ("banhphomai", 25, 5, new[] { "suabo" }, new[] { 4 }) }),
        ("mayepmia", "Sugar Mill", new[] {
            ("duongnau", 10, 2, new[] { "mia" }, new[] { 1 }), ("duongtrang", 15, 3, new[] { "mia" }, new[] { 2 }) }),
        ("lonuongthit", "Grill", new[] {
            ("ganuong", 15, 3, new[] { "thitga" }, new[] { 1 }), ("bonuong", 20, 4, new[] { "thitbo" }, new[] { 1 }),
            ("heonuong", 20, 4, new[] { "thitheo" }, new[] { 1 }) }),
    };

    /// <summary>The five machines with their recipes, their shop buttons and their panels of slots and recipe icons.</summary>
    static void Machines()
    {
        var prefabs = new MayMoc[machines.Length];
        var panels = new GameObject[machines.Length];
        for (int m = 0; m < machines.Length; m++)
        {
            var d = machines[m];
            var g = Template(d.machine);
            GroundItem(g, d.machine, d.english, 10, 2);
            var machine = prefabs[m] = g.AddComponent<MayMoc>();
            machine.sa = g.AddComponent<SkeletonAnimation>();
            // Finished products appear at this point, below and right of the machine.
            machine.sphtPos = Obj("Products", g.transform, 0.6f, -0.6f).transform;
            machine.notification = Obj("Notification", g.transform, 0, 1);
            machine.notification.SetActive(false);
            // One SanPhamCanLam per recipe, filled in table order by the recipe loop below.
            machine.cacLoaiSpCanLam = new SanPhamCanLam[d.recipes.Length];
            g.AddComponent<SaveLoadMayMoc>();
            // Machines follow the farms on the farm page at x 500 + 130 per machine, cost 150 + 50
            // each, all at level 1: the grill is at x 1020 and costs 350.
            ShopButton(d.machine, farmPage, 500 + m * 130, g, 150 + 50 * m, 1);

            var panel = panels[m] = Ui(d.machine + "Panel", menus, 0, -250);
            panel.SetActive(false);
            var ui = panel.AddComponent<UIMayMoc>();
            // Five slots but three buy buttons, since the first two slots have none in use.
            ui.slots = new Image[5];
            ui.buySlotButtons = new Button[3];
            for (int i = 0; i < 5; i++)
            {
                string slot = d.machine + "Slot" + (i + 1);
                var s = ui.slots[i] = Ui(slot, panel.transform, -450 + i * 100).AddComponent<Image>();
                Label(slot + "Time", s.transform, 0, 40);
                Ui(slot + "Product", s.transform).AddComponent<Image>().gameObject.SetActive(false);
                var buy = Btn(slot + "Buy", s.transform, 0, -40);
                Label(slot + "Price", buy.transform);
                // Slots 3 to 5 take buy buttons 0 to 2 (i - 2); the first two slots' buy buttons
                // are hidden.
                if (i > 1) ui.buySlotButtons[i - 2] = buy;
                else buy.gameObject.SetActive(false);
            }
            ui.speedUpButton = Btn(d.machine + "SpeedUp", panel.transform, -450, -100);

            for (int r = 0; r < d.recipes.Length; r++)
            {
                var (product, time, exp, needs, amounts) = d.recipes[r];
                var recipe = Template(product);
                recipe.AddComponent<SpriteRenderer>();
                var spcl = machine.cacLoaiSpCanLam[r] = recipe.AddComponent<SanPhamCanLam>();
                spcl.tenSanPham = product;
                spcl.thoiGianSanXuat = time;
                spcl.exp = exp;
                // The same needs and amounts arrays also go to the Requirement below, so both hold
                // one shared copy.
                spcl.nguyenLieu = needs;
                spcl.soLuong = amounts;
                spcl.spSprite = new Sprite();

                var drag = Template(product + "Drag");
                drag.AddComponent<SpriteRenderer>();
                drag.AddComponent<SPCLDrag>().tenSP = product;
                // Recipe icons sit 120 apart from x 100, all at level 1, with no stock counter.
                var icon = DragIcon(product + "Recipe", panel.transform, 100 + r * 120, drag, 1, null);
                var list = Ui(product + "Needs", icon.transform, 0, 80);
                list.SetActive(false);
                var need = list.AddComponent<Requirement>();
                need.requirementsName = needs;
                need.requirementAmout = amounts;
                need.statusText = new Text[needs.Length];
                // One status label per ingredient, 30 apart: banhquy's three needs get labels at y
                // 0, 30 and 60.
                for (int n = 0; n < needs.Length; n++) need.statusText[n] = Label(product + "Need" + needs[n], list.transform, 0, 30 * n);
                icon.requireObj = list;
            }
        }
        // Index order follows the machines table.
        gm.mayTronTA = prefabs[0];
        gm.loNuongBanh = prefabs[1];
        gm.mayBoSua = prefabs[2];
        gm.mayEpMia = prefabs[3];
        gm.loNuongThit = prefabs[4];
        gm.uiMayTronTA = panels[0];
        gm.uiLoNuongBanh = panels[1];
        gm.uiMayBoSua = panels[2];
        gm.uiMayEpMia = panels[3];
        gm.uiLoNuongThit = panels[4];
    }
}
