/*
 * Fills the shop panel with a close button, three tabs that swap the farm, animal and decoration
 * pages, the plot button, and five decorations over two decoration pages. It also builds the
 * template timer panel. It stores the farm and animal pages in static fields that the farm and
 * machine builders read, so it must run before them. ShopButton builds every priced item button.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Null until Shop has run.
    /// </summary>
    static Transform farmPage, animalPage;

    /// <summary>The shop's pages with their item buttons, the decorations and the timer panel that ground items show while they build.</summary>
    static void Shop()
    {
        var close = Ui("CloseShop", shop.transform, 560, 300);
        close.AddComponent<Image>();
        close.AddComponent<CloseShopBtn>().ocs = canvas.GetComponent<OpenCloseShop>();

        var tabs = Ui("Tabs", shop.transform, 0, 250);
        var swap = tabs.AddComponent<OptionsSwap>();
        swap.butnImages = Sprites(2);
        swap.buttons = new List<Button>();
        swap.panels = new List<GameObject>();
        foreach (var page in new[] { "Farm", "Animal", "Decor" })
        {
            // x comes from the number of tabs already added: -150, 0, then 150.
            var tab = Btn(page + "Tab", tabs.transform, -150 + 150 * swap.buttons.Count, 0);
            // tab is declared inside the loop body, so each listener passes its own button.
            tab.onClick.AddListener(() => swap.choose(tab));
            swap.buttons.Add(tab);
            var panel = Ui(page + "Page", shop.transform);
            // Only the first page, Farm, starts visible.
            panel.SetActive(swap.panels.Count == 0);
            swap.panels.Add(panel);
        }
        farmPage = swap.panels[0].transform;
        animalPage = swap.panels[1].transform;
        var decorPage = swap.panels[2];

        ShopButton("dattrongcay", farmPage, -450, gm.datTrongCayPrefab.gameObject, 50, 1);

        var decorPages = new[] { Ui("DecorPage1", decorPage.transform), Ui("DecorPage2", decorPage.transform) };
        decorPages[1].SetActive(false);
        Ui("NextPage", decorPage.transform, 560, -250).AddComponent<SwapPage>().pages = decorPages;
        var decorations = new TrangTri[5];
        for (int i = 0; i < 5; i++)
        {
            string name = "caycanh" + (i + 1);
            var g = Template(name);
            GroundItem(g, name, "Decoration " + (i + 1), 0, 1);
            g.AddComponent<SaveLoadTrangTri>();
            decorations[i] = g.AddComponent<TrangTri>();
            // Three decorations per page, cost up 20 and level up 1 each: caycanh5 (i = 4) goes on
            // page 2 at x -300, costs 100 and needs level 5.
            ShopButton(name, decorPages[i / 3].transform, -450 + i % 3 * 150, g, 20 * (i + 1), i + 1);
        }
        gm.caycanh1 = decorations[0];
        gm.caycanh2 = decorations[1];
        gm.caycanh3 = decorations[2];
        gm.caycanh4 = decorations[3];
        gm.caycanh5 = decorations[4];

        // Kept by gm as a template rather than placed on the canvas.
        var timer = new GameObject("UIThoiGian", typeof(RectTransform)) { IsTemplate = true };
        var cost = Ui("Cost", timer.transform, 0, -40);
        var ui = timer.AddComponent<UIThoiGian>();
        ui.fillImage = Ui("Fill", timer.transform).AddComponent<Image>();
        ui.timeText = Label("Time", timer.transform, 0, 20);
        // The diamond cost label sits in the Cost child below the timer, beside the speed-up
        // button.
        ui.diamondCostText = Label("DiamondCost", cost.transform);
        ui.nameText = Label("Name", timer.transform, 0, 60);
        ui.speedUpButton = Btn("SpeedUp", timer.transform, 80, -40);
        gm.uiThoiGian = ui;
    }

    /// <summary>A shop button: its image, the count against the cap, the price or the level it unlocks at.</summary>
    static void ShopButton(string itemName, Transform page, float x, GameObject prefab, int cost, int level)
    {
        // Every shop button sits on its page's bottom row at y -250.
        var button = Btn(itemName, page, x, -250);
        var icon = Ui(itemName + "Icon", button.transform);
        icon.AddComponent<Image>();
        var item = button.gameObject.AddComponent<ShopItem>();
        item.prefab = prefab;
        item.cost = cost;
        item.images = new[] { icon };
        var count = button.gameObject.AddComponent<HienThiSoLuong>();
        count.tenItem = itemName;
        // The count sits above the button; the price label and gold image sit below it.
        count.showText = Label(itemName + "Count", button.transform, 0, 40);
        var require = button.gameObject.AddComponent<LevelRequireManager>();
        require.levelRequire = level;
        require.infoText = Label(itemName + "Price", button.transform, 0, -40);
        require.goldImage = Ui(itemName + "Gold", button.transform, 30, -40).AddComponent<Image>();
    }
}
