/*
 * Builds the storage screens and the farm's trees. Storage hangs a diamond question and two
 * upgrade dialogs beside the silo panel from Core. It then fills the silo with one cell per crop
 * name and the barn with one cell per barnGoods entry, and gives each panel an open button for its
 * dialog. Trees places five fixed trees with hidden warning markers and builds the saw template
 * and its menu. Both read kho, menus and gm, which Core and Game set, so Core must run first.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// The barn's item names, in cell order; with 23 entries Items lays them out in three rows, two
    /// of eight and one of seven.
    /// </summary>
    static readonly string[] barnGoods =
    {
        "taga", "tabo", "taheo", "tacuu", "trungga", "suabo", "thitga", "thitbo", "thitheo", "longcuu", "ganuong", "bonuong",
        "heonuong", "banhmy", "banhkhoai", "banhquy", "banhkem", "banhbo", "banhphomai", "duongnau", "duongtrang", "riu", "cua",
    };

    /// <summary>The silo and barn panels with an item a good, and their gold and diamond upgrade dialogs.</summary>
    static void Storage()
    {
        // The dialogs go under the silo panel's parent, so they sit beside the silo and barn
        // panels; kho and its panels come from Core, which must already have run.
        var panels = kho.khoLuongUI.transform.parent;
        var question = Ui("DiamondQuestion", panels);
        question.SetActive(false);
        Label("DiamondQuestionText", question.transform, 0, 40, "Use 5 diamonds to upgrade?");
        // One upgradeKhoLuong on the question serves both stores: the silo and barn diamond
        // buttons below pass 1 or 2 to khoidong, and dail1 and dail2 hold the matching upgrade
        // dialogs.
        var diamonds = question.AddComponent<upgradeKhoLuong>();
        var yes = Btn("DiamondYes", question.transform, -80);
        yes.onClick.AddListener(diamonds.btYes);
        diamonds.nutyes = yes.gameObject;
        diamonds.cauhoi = question;
        Btn("DiamondNo", question.transform, 80).onClick.AddListener(diamonds.btNo);

        var siloUpgrade = diamonds.dail1 = Ui("SiloUpgrade", panels);
        siloUpgrade.SetActive(false);
        var gold = siloUpgrade.AddComponent<UpgradeKhoLuongElements>();
        gold.showText = Label("SiloUpgradeText", siloUpgrade.transform, 0, 40);
        gold.yesBtn = Btn("SiloUpgradeYes", siloUpgrade.transform, -80);
        gold.yesBtn.onClick.AddListener(gold.upgrade);
        gold.noBtn = Btn("SiloUpgradeNo", siloUpgrade.transform, 80);
        gold.noBtn.gameObject.AddComponent<ButtonClosePanel>().panel = siloUpgrade;
        Btn("SiloDiamonds", siloUpgrade.transform, 0, -80).onClick.AddListener(() => diamonds.khoidong(1));

        var barnUpgrade = diamonds.dail2 = Ui("BarnUpgrade", panels);
        barnUpgrade.SetActive(false);
        Btn("BarnDiamonds", barnUpgrade.transform, 0, -80).onClick.AddListener(() => diamonds.khoidong(2));
        Btn("BarnUpgradeClose", barnUpgrade.transform, 200, 100).gameObject.AddComponent<ButtonClosePanel>().panel = barnUpgrade;

        var silo = kho.khoLuongUI.AddComponent<KhoLuong>();
        silo.amoutText = Label("SiloTotal", silo.transform, 0, 250);
        silo.closeBtn = Btn("SiloClose", silo.transform, 560, 300);
        // The silo's cells are named after the ten values of crops, in that order, so its eight
        // crops fill exactly one row.
        silo.items = Items(silo.transform, "Silo", crops.Select(c => c.ten).ToArray());
        Opener("SiloUpgradeOpen", silo.gameObject, siloUpgrade);

        var barn = kho.nhaChuaUI.AddComponent<NhaChua>();
        barn.amoutText = Label("BarnTotal", barn.transform, 0, 250);
        barn.closeBtn = Btn("BarnClose", barn.transform, 560, 300);
        barn.items = Items(barn.transform, "Barn", barnGoods);
        Opener("BarnUpgradeOpen", barn.gameObject, barnUpgrade);
    }

    /// <summary>
    /// Lays the cells out in rows of eight, 120 apart across and 100 apart down from (-450, 150);
    /// for example cell 9 is column 1 of row 1, at (-330, 50). Child names add place to the item
    /// name, so silo and barn cells stay distinct, while each ItemNhaChua gets the bare item name.
    /// </summary>
    static ItemNhaChua[] Items(Transform panel, string place, string[] names)
    {
        var items = new ItemNhaChua[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            var item = Ui(names[i] + place, panel, -450 + i % 8 * 120, 150 - i / 8 * 100);
            item.AddComponent<Button>();
            Ui(names[i] + place + "Icon", item.transform).AddComponent<Image>();
            Label(names[i] + place + "Count", item.transform, 0, -40);
            items[i] = item.AddComponent<ItemNhaChua>();
            items[i].itemName = names[i];
        }
        return items;
    }

    /// <summary>
    /// The open button sits at (400, -250) on the panel; its openUIUpgradeKhoLuong holds both the
    /// dialog to show and the panel it was opened from.
    /// </summary>
    static void Opener(string name, GameObject panel, GameObject dialog)
    {
        var button = Btn(name, panel.transform, 400, -250);
        var opener = button.gameObject.AddComponent<openUIUpgradeKhoLuong>();
        opener.uiUpgradeKhoLuong = dialog;
        opener.parentPanel = panel;
        button.onClick.AddListener(opener.openUI);
    }

    /// <summary>Big and small trees on their tiles, the saw menu and the saw.</summary>
    static void Trees()
    {
        var trees = Obj("Trees");
        var keeper = trees.AddComponent<ControllerSaverCay>();
        // Each spot is x, y and whether the tree is small; coTheChat is the opposite of small, so
        // only the first three trees get it.
        var spots = new[] { (-12f, 20f, false), (-10f, 22f, false), (10f, 22f, false), (12f, 16f, true), (-12f, 16f, true) };
        keeper.cay = new GameObject[spots.Length];
        keeper.idcay = new int[spots.Length];
        for (int i = 0; i < spots.Length; i++)
        {
            var (x, y, small) = spots[i];
            var g = keeper.cay[i] = Obj("Tree" + (i + 1), trees.transform, x, y, -1);
            var item = GroundItem(g, "cay", small ? "Small Tree" : "Tree", 0, 1);
            // This must follow GroundItem, which puts the object on the OnGround layer; here the
            // tree ends on layer 0 instead, and set earlier it would be overwritten.
            g.layer = 0;
            item.daMua = true;
            item.unmovable = true;
            var tree = g.AddComponent<Cay>();
            tree.id = i;
            tree.coTheChat = !small;
            tree.checkvitri = Obj("Warning", g.transform, 0, 1);
            tree.checkvitri.AddComponent<SpriteRenderer>();
            tree.checkvitri.AddComponent<TakeSortingOrder>().parentSpr = g.GetComponent<SpriteRenderer>();
            tree.checkvitri.SetActive(false);
            g.AddComponent<CayHoangDa>().cayNho = small;
        }

        var saw = Template("Saw");
        saw.AddComponent<SpriteRenderer>();
        Box<BoxCollider2D>(saw, 0.3f, 0.3f, true);
        saw.AddComponent<CuaDrag>();
        var menu = Ui("UI Cua Cay", menus, 0, -250);
        menu.SetActive(false);
        gm.uiCuaCay = menu;
        var icon = DragIcon("SawIcon", menu.transform, 0, saw, 1, "cua");
        icon.GetComponent<Button>().onClick.AddListener(icon.GetComponent<HienThiSoLuong>().clickbt);
    }
}
