/*
 * Covers the stall crates, the boat customers and the truck. Crate reads the stock of the first
 * crate on StallManager. The first test stocks thungHang1 through the pick panel, then back-dates
 * lanTaoCuoi by 70 seconds before a restart and runs until visitors have emptied the crate. The
 * other tests read the boat dialog's own numbers, and check that quantities stay between zero and
 * the lesser of stock and ten.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SellingTests
{
    static int Crate => GameObject.Find("StallManager").GetComponent<ShopBanHang>().cacThungHang[0].CurrentSL;

    [Fact]
    public void ACrateStockedFromThePickPanelSellsToVisitorsAndTheMoneyIsCollected()
    {
        Host.Start();
        Host.Run(7);
        Host.Do("tap -9 14", "wait 0.5", "click thungHang1", "wait 1.5", "click luaItem", "click More", "click PutOnSale", "wait 0.5");
        Assert.Equal(2, Crate);
        Assert.Equal(1, NhaKhoManager.Instance.getLua());
        // The crate is saved under its own name as item@count.
        Assert.Equal("lua@2", PlayerPrefs.GetString("thungHang1"));

        // Ticks divided by 10,000,000 gives seconds, and subtracting 70 dates the saved value 70
        // seconds in the past.
        PlayerPrefs.SetString("lanTaoCuoi", (DateTime.Now.Ticks / 10000000 - 70).ToString());
        Host.Restart();
        Host.Run(1);
        Assert.Equal(1, Crate);
        var visitor = GameObject.Find("Visitor1(Clone)") ?? GameObject.Find("Visitor2(Clone)");
        Assert.True(visitor.transform.position.x < -13);
        Host.Run(65);
        Assert.Equal(0, Crate);

        Host.Do("tap -9 14", "wait 0.5");
        Assert.Equal("2", Host.Text("Money"));
        Host.Do("click CollectMoney");
        // Collecting the stall money adds the 2 shown, so gold goes from 1000 to 1002.
        Assert.Equal(1002, Currency.Instance.Gold);

        NhaKhoManager.Instance.addItem("banhmy", 1);
        Host.Do("click thungHang1", "wait 1.5", "click banhmyItem", "click More", "click PutOnSale", "wait 0.5");
        // khachDenMuaHang is called directly so the banhmy crate sells without waiting for a
        // visitor.
        ShopBanHang.Instance.khachDenMuaHang();
        Assert.NotEqual("0", Host.Text("Money"));
    }

    [Fact]
    public void ABoatCustomerBuysWhatTheDialogOffers()
    {
        Host.Start();
        // First throws unless at least one boat customer has its checkbox set after these 40
        // seconds.
        Host.Run(40);
        var customer = UnityEngine.Object.FindObjectsOfType<TouchCustomers>().First(c => c.checkbox);
        int silo = NhaKhoManager.Instance.getCurrentTotalItemKhoLuongThuc();
        Host.Do("tap " + customer.name, "wait 0.5");
        // The count and price are read from the dialog, so the assertions follow whatever the
        // customer offers.
        int count = int.Parse(Host.Text("SellNumber")), price = int.Parse(Host.Text("SellGold"));
        Host.Do("click Yes", "wait 0.5");
        Assert.Equal(1000 + price, Currency.Instance.Gold);
        Assert.Equal(silo - count, NhaKhoManager.Instance.getCurrentTotalItemKhoLuongThuc());
        Assert.False(customer.checkbox);
    }

    [Fact]
    public void QuantitiesStayWithinStockAndTenAnEmptyStoreSellsNothingAndTheTruckBuysOnYes()
    {
        Host.Start();
        Host.Run(7);
        // Adding 27 to the 3 lua gives 30, above ten, so More stops at 10; with the 27 taken back,
        // three clicks stop at 3, the stock.
        NhaKhoManager.Instance.addLua(27);
        Host.Do("tap -9 14", "wait 0.5", "click thungHang1", "wait 1.5", "click luaItem", "click More");
        Assert.Equal("10", Host.Text("QuantityText"));
        NhaKhoManager.Instance.addLua(-27);
        Host.Do("click luaItem", "click More", "click More", "click More");
        Assert.Equal("3", Host.Text("QuantityText"));
        // Four Less clicks from 3 stop at 0, and putting 0 on sale leaves the crate empty.
        Host.Do("click Less", "click Less", "click Less", "click Less", "click PutOnSale");
        Assert.Equal("0", Host.Text("QuantityText"));
        Assert.Equal(0, Crate);
        Host.Do("click CloseStall");

        foreach (var name in new[] { "lua", "ngo", "dau", "mia", "carot", "khoai", "bingo", "duahau" })
            NhaKhoManager.Instance.addItem(name, -NhaKhoManager.Instance.getItem(name));
        Host.Run(15);
        Host.Do("tap ChiecXe", "wait 1");
        Assert.Equal("You have nothing I want to buy.", Host.Text("SellMessage"));
        Assert.Null(GameObject.Find("SellGroup"));
        Host.Do("click CloseSell");

        foreach (var name in new[] { "lua", "ngo", "dau", "mia", "carot", "khoai", "bingo", "duahau", "trungga", "suabo", "thitga", "longcuu" })
            NhaKhoManager.Instance.addItem(name, 1);
        Host.Do("tap ChiecXe", "wait 1");
        Assert.NotNull(GameObject.Find("SellGroup"));
        Host.Do("click Yes", "wait 1");
        Assert.True(Currency.Instance.Gold > 1000);
        Assert.Equal(11, NhaKhoManager.Instance.getCurrentTotalItemKhoLuongThuc() + new[] { "trungga", "suabo", "thitga", "longcuu" }.Sum(NhaKhoManager.Instance.getItem));
        Host.Run(1);
        Assert.NotEqual(new Vector2(-3, 11), (Vector2)GameObject.Find("ChiecXe").transform.position);
    }
}
