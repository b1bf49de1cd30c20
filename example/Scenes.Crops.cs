/*
 * Builds the crop menus: a hidden seed menu with one draggable icon per crop sharing a hidden info
 * box, and a sickle menu used for harvesting. DragIcon, also used by the animal and machine
 * panels, turns a button into a source that drags copies of a prefab through EventTrigger press,
 * drag and release entries.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The seed menu with an icon a crop, and the sickle menu that a ripe plot opens.</summary>
    static void Crops()
    {
        var seeds = Ui("SeedMenu", menus, 0, -250);
        seeds.SetActive(false);
        gm.uiLuongThuc = seeds;
        var info = Ui("SeedInfo", seeds.transform, 0, 80);
        info.SetActive(false);
        Label("SeedInfoText", info.transform);
        for (int i = 0; i < crops.Length; i++)
        {
            string ten = crops[i].ten;
            var seed = Template(ten + "Seed");
            // Only the rice seed carries a tag.
            if (ten == "lua") seed.tag = "lua";
            seed.AddComponent<SpriteRenderer>();
            Box<BoxCollider2D>(seed, 0.5f, 0.5f, true);
            var stock = seed.AddComponent<HienThiSoLuong>();
            seed.AddComponent<DragLuongThuc>().luongThucIndex = i;

            // The first two crops unlock at level 1 and later ones at their index: the third (i =
            // 2) needs level 2, the fourth level 3.
            var icon = DragIcon(ten + "Seed", seeds.transform, -450 + i * 120, seed, i < 2 ? 1 : i, ten);
            icon.showInfo = (RectTransform)info.transform;
            var count = icon.GetComponent<HienThiSoLuong>();
            stock.tenItem = ten;
            // The template's counter reuses the icon's label and diamond image, so both write to
            // the same widgets.
            stock.showText = count.showText;
            stock.kimcuong = count.kimcuong;
        }

        var sickle = Template("Sickle");
        sickle.tag = "liem";
        sickle.AddComponent<SpriteRenderer>();
        Box<BoxCollider2D>(sickle, 0.5f, 0.5f, true);
        sickle.AddComponent<DragLiem>();
        // Built as a bare template rather than under menus.
        var menu = new GameObject("SickleMenu", typeof(RectTransform)) { IsTemplate = true };
        DragIcon("SickleIcon", menu.transform, 0, sickle, 1, null);
        gm.uiThuHoachLuongThuc = menu;
    }

    /// <summary>An icon that drags a copy of prefab into the farm; its press, drag and release come from EventTrigger entries.</summary>
    static SmallUIDrag DragIcon(string name, Transform parent, float x, GameObject prefab, int level, string stock)
    {
        var icon = Btn(name, parent, x);
        var drag = icon.gameObject.AddComponent<SmallUIDrag>();
        drag.prefab = prefab;
        // Without a stock name the icon gets no counter, so callers that read HienThiSoLuong from
        // the result must pass one.
        if (stock != null)
        {
            var count = icon.gameObject.AddComponent<HienThiSoLuong>();
            count.tenItem = stock;
            count.showText = Label(name + "Count", icon.transform, 0, 40);
            count.kimcuong = Ui(name + "Diamond", icon.transform, 30, 40).AddComponent<Image>();
            count.kimcuong.gameObject.SetActive(false);
        }
        icon.gameObject.AddComponent<LevelRequireManager>().levelRequire = level;
        var trigger = icon.gameObject.AddComponent<EventTrigger>();
        // Each pointer event gets its own entry that calls the drag's matching method.
        Entry(trigger, EventTriggerType.PointerDown, drag.MouseDown);
        Entry(trigger, EventTriggerType.Drag, drag.MouseDrag);
        Entry(trigger, EventTriggerType.PointerUp, drag.MouseUp);
        return drag;
    }

    static void Entry(EventTrigger trigger, EventTriggerType type, UnityEngine.Events.UnityAction call)
    {
        // Every call appends a new entry; two calls for one event type give two entries, and both
        // fire.
        var entry = new EventTrigger.Entry { eventID = type };
        entry.callback.AddListener(call);
        trigger.triggers.Add(entry);
    }
}
