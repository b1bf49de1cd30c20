/*
 * Builds the selling side of the farm. The stall gets a hidden panel with ten crates, a pick panel
 * listing every crop and barn good with quantity controls, and a generator of walking visitors.
 * The boat brings three customers to a dock and the truck stops on the road. Both open one shared
 * sell dialog whose items and prices are fixed here. Customers, truck and dialog are cross-linked
 * at the end, once all of them exist.
 */
using System.Linq;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The roadside stall with its crates and visitors, the boat's customers, the truck and their sell dialog.</summary>
    static void Selling()
    {
        // Crop names come first, then barn goods; this order sets each item's place in the pick
        // grid.
        var goods = crops.Select(c => c.ten).Concat(barnGoods).ToArray();
        var stall = Building("Stall", gm.itemsParent.transform, -9, 14, 2);
        stall.gameObject.AddComponent<ShopBanHangClick>();

        var panel = Ui("StallPanel", canvas);
        panel.SetActive(false);
        panel.AddComponent<UISHop>();
        gm.uiShopBanHang = panel;
        var closeStall = Btn("CloseStall", panel.transform, 560, 300);
        var closer = closeStall.gameObject.AddComponent<CloseUIPanel>();
        closer.panel = panel;
        closeStall.onClick.AddListener(closer.close);
        var stallShop = Obj("StallManager").AddComponent<ShopBanHang>();
        stallShop.bonusIcon = Ui("Bonus", panel.transform, 300, 250);
        stallShop.bonusIcon.SetActive(false);
        stallShop.nhanTienBtn = Btn("CollectMoney", panel.transform, 400, 250);
        // The collect button starts disabled, showing 0.
        stallShop.nhanTienBtn.interactable = false;
        stallShop.tienKiemDcText = Label("Money", stallShop.nhanTienBtn.transform, 0, 0, "0");
        stallShop.cacThungHang = new ThungHang[10];
        for (int i = 0; i < 10; i++)
        {
            string name = "thungHang" + (i + 1);
            // Two rows of five, 200 apart: the eighth crate (i = 7) sits at x -50, y -100.
            var crate = Btn(name, panel.transform, -450 + i % 5 * 200, 100 - i / 5 * 200).gameObject.AddComponent<ThungHang>();
            crate.slText = Label(name + "Count", crate.transform, 0, 40);
            crate.spPos = Ui(name + "Spot", crate.transform).transform;
            stallShop.cacThungHang[i] = crate;
        }

        var pick = Ui("PickPanel", panel.transform);
        pick.SetActive(false);
        stallShop.uiChonHang = pick;
        var items = new ItemNhaChua[goods.Length];
        for (int i = 0; i < goods.Length; i++)
        {
            var image = new GameObject(goods[i] + "Image", typeof(RectTransform)) { IsTemplate = true }.AddComponent<Image>();
            // GetField finds public fields only, so ShopBanHang needs a public field named exactly
            // like each good, or GetField returns null and SetValue throws.
            typeof(ShopBanHang).GetField(goods[i]).SetValue(stallShop, image);
            // Eight per row 120 apart, rows 100 apart: the tenth good (i = 9) is at x -330, y 100.
            var item = Ui(goods[i] + "Item", pick.transform, -450 + i % 8 * 120, 200 - i / 8 * 100);
            item.AddComponent<Button>();
            Ui(goods[i] + "Icon", item.transform).AddComponent<Image>();
            Label(goods[i] + "ItemCount", item.transform, 0, -40);
            items[i] = item.AddComponent<ItemNhaChua>();
            items[i].itemName = goods[i];
        }
        pick.AddComponent<LuongThucView>().items = items;
        var quantity = Ui("Quantity", pick.transform, 0, -250).AddComponent<TuyChinhSoLuong>();
        quantity.tangBtn = Btn("More", quantity.transform, 100);
        quantity.giamBtn = Btn("Less", quantity.transform, -100);
        quantity.putOnSaleBtn = Btn("PutOnSale", quantity.transform, 250);
        quantity.slText = Label("QuantityText", quantity.transform);
        quantity.imgPos = Ui("QuantityImage", quantity.transform, 0, 50).transform;

        var visitors = Obj("Visitors", null, -14, 12.5f).AddComponent<NhanVatGenerator>();
        // pTarget is the stall front at x -9 and pEnd the road end at x 14, with the generator
        // placed at x -14.
        visitors.pTarget = Obj("StallFront", null, -9, 12.6f).transform;
        visitors.pEnd = Obj("RoadEnd", null, 14, 12.5f).transform;
        visitors.cacNhanVat = new NhanVatBehaviour[2];
        for (int i = 0; i < 2; i++)
        {
            var v = Template("Visitor" + (i + 1));
            v.AddComponent<SkeletonAnimation>();
            var walker = visitors.cacNhanVat[i] = v.AddComponent<NhanVatBehaviour>();
            walker.scaleIndex = 1;
            walker.dibo = "dibo";
            walker.dungim = "dungim";
        }

        var sell = Ui("SellPanel", canvas);
        sell.SetActive(false);
        var dialog = sell.AddComponent<PanelSell>();
        dialog.DailogSell = Ui("SellDialog", sell.transform);
        // Scaled to zero, the dialog is invisible even after the sell panel is activated.
        dialog.DailogSell.transform.localScale = Vector3.zero;
        dialog.objBandc = Ui("SellGroup", dialog.DailogSell.transform);
        dialog.items = Ui("SellItem", dialog.objBandc.transform).AddComponent<Image>();
        dialog.numBer = Label("SellNumber", dialog.objBandc.transform, 60);
        dialog.nbGold = Label("SellGold", dialog.objBandc.transform, 120);
        dialog.textShow = Label("SellMessage", dialog.DailogSell.transform, 0, 60);
        dialog.texxt = new[] { "You have nothing I want to buy.", "I would like to buy:" };
        // Names and prices are parallel: mia is at index 3, so its price is 7.
        dialog.nameItems = new[] { "lua", "ngo", "dau", "mia", "carot", "khoai", "bingo", "duahau", "trungga", "suabo", "thitga", "longcuu" };
        dialog.prices = new[] { 2, 3, 5, 7, 8, 10, 13, 15, 7, 12, 9, 25 };
        // One sprite per named item.
        dialog.ImgItemsShow = Sprites(dialog.nameItems.Length);
        Btn("Yes", dialog.DailogSell.transform, -80, -60).onClick.AddListener(dialog.Yes);
        Btn("No", dialog.DailogSell.transform, 80, -60).onClick.AddListener(dialog.No);
        Btn("CloseSell", dialog.DailogSell.transform, 200, 100).onClick.AddListener(dialog.HideDailog);

        var boats = Obj("Boats").AddComponent<ControllerCustomer>();
        boats.pos1 = Obj("BoatStart", null, -14, 9.5f).transform;
        boats.pos2 = Obj("Dock", null, -9, 9.5f).transform;
        boats.pos3 = Obj("BoatEnd", null, 14, 9.5f).transform;
        boats.thuyen = Obj("Boat", null, -14, 9.5f);
        boats.thuyen.SetActive(false);
        boats.thuyen.AddComponent<Animator>();
        Obj("Wake", boats.thuyen.transform).AddComponent<ParticleSystem>();
        // Three waiting spots one unit apart, then the dock itself as a fourth.
        boats.posCustomers = new[] { Obj("Wait1", null, -7, 10.5f).transform, Obj("Wait2", null, -6, 10.5f).transform, Obj("Wait3", null, -5, 10.5f).transform, boats.pos2 };
        boats.nguoikhack = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            var c = boats.nguoikhack[i] = Obj("Customer" + (i + 1), null, -9, 9.5f, -1);
            c.SetActive(false);
            c.AddComponent<SkeletonAnimation>();
            c.AddComponent<MeshRenderer>();
            // Customers start hidden, with their colliders off.
            Box<BoxCollider2D>(c, 0.5f, 0.8f, true).enabled = false;
            var touch = c.AddComponent<TouchCustomers>();
            touch.index = i;
            touch.panelSell = sell;
            touch.hd = Obj("Bubble", c.transform, 0, 0.8f);
            touch.hd.SetActive(false);
        }

        var truck = Obj("ChiecXe", null, 14, 11, -1);
        var xe = truck.AddComponent<CongNong>();
        truck.AddComponent<Animator>();
        Box<BoxCollider2D>(truck, 1.5f, 1).enabled = false;
        // Stops at x -3 and x 3, then back out to x 14, where the truck starts.
        xe.posxe = new[] { Obj("TruckStop", null, -3, 11).transform, Obj("TruckTurn", null, 3, 11).transform, Obj("TruckAway", null, 14, 11).transform };
        xe.xe = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            xe.xe[i] = Obj("TruckSprite" + (i + 1), truck.transform);
            xe.xe[i].AddComponent<SpriteRenderer>();
            Obj("Wheel1", xe.xe[i].transform).AddComponent<Animator>();
            Obj("Wheel2", xe.xe[i].transform).AddComponent<Animator>();
        }
        xe.hd = Obj("TruckBubble", truck.transform, 0, 1);
        xe.hd.SetActive(false);
        xe.objSell = sell;
        // The truck gets the same customer array as the boats, not a copy.
        xe.khack = boats.nguoikhack;
        // Runs after all three customers exist, so each can list the other two.
        for (int i = 0; i < 3; i++)
        {
            var touch = boats.nguoikhack[i].GetComponent<TouchCustomers>();
            // Customer 0 gets 1 and 2, customer 1 gets 2 and 0, customer 2 gets 0 and 1.
            touch.CustomerResidual = new[] { boats.nguoikhack[(i + 1) % 3], boats.nguoikhack[(i + 2) % 3] };
        }
        // Three customers, then the truck, which is therefore index 3.
        dialog.vat = new[] { boats.nguoikhack[0], boats.nguoikhack[1], boats.nguoikhack[2], truck };
    }
}
