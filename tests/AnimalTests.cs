/*
 * Takes a chicken from purchase to a collected trungga through simulated taps and drags, then
 * checks the refused cases by calling VatNuoi directly. CoopWithAChicken starts a fresh game,
 * finishes a ttgatrung at 4,15 with diamonds and drags a gatrung from the AnimalTab onto it, so
 * both tests begin with Chicken1 in place. The second test restarts on the same data folder, so
 * the fed state and feeding time must come back from the save.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class AnimalTests
{
    static VatNuoi CoopWithAChicken()
    {
        Host.Start();
        Host.Run(7);
        Host.Build("ttgatrung", "4", "15");
        Host.Do("click ShopButton", "click AnimalTab", "press gatrung", "move 5 15", "up", "wait 1");
        return GameObject.Find("Chicken1").GetComponent<VatNuoi>();
    }

    /// <summary>
    /// The invariant culture writes a fractional coordinate with a dot under any locale.
    /// </summary>
    static string Over(GameObject g)
        => string.Format(CultureInfo.InvariantCulture, "move {0} {1}", g.transform.position.x, g.transform.position.y);

    [Fact]
    public void AChickenIsBoughtFedSpedUpAndGivesAnEgg()
    {
        var chicken = CoopWithAChicken();
        // Two shop purchases come off the starting gold: 1000 - 100 - 10 = 890.
        Assert.Equal(1000 - 100 - 10, Currency.Instance.Gold);

        Host.Do("tap 5 15", "wait 1.5", "press ttgatrungFeed", Over(chicken.gameObject), "up", "wait 1");
        Assert.True(chicken.DaChoAn);
        Assert.Equal(2, NhaKhoManager.Instance.getItem("taga"));
        Assert.Equal("1/30", Host.Text("ExpText"));

        // ExpText goes from 1/30 after feeding to 3/30 here, so collecting is worth 2 exp.
        Host.Do("tap Chicken1", "click SpeedUp", "wait 1.5", "tap 5 15", "wait 1.5", "press ttgatrungCollect", Over(chicken.gameObject), "up", "wait 1");
        Assert.False(chicken.DaChoAn);
        Assert.Equal(1, NhaKhoManager.Instance.getItem("trungga"));
        Assert.Equal("3/30", Host.Text("ExpText"));
    }

    [Fact]
    public void NoEggUnfedOrBeforeTimeOrWithAFullBarnNoCowInACoopAndTheCoopIsRestored()
    {
        var chicken = CoopWithAChicken();
        // thuHoach is called once before choAn and once right after it, and neither call yields
        // any trungga.
        chicken.thuHoach();
        NhaKhoManager.Instance.addItem("taga", 1);
        chicken.choAn();
        long fed = chicken.getThoiDiemChoAn();
        chicken.thuHoach();
        Assert.Equal(0, NhaKhoManager.Instance.getItem("trungga"));
        Assert.True(chicken.ThoiGianConLai > 0);

        chicken.setThoiGianConLaiToZero();
        // Adding 50 minus the current barn total always brings the total to exactly 50; for
        // example, 4 held means 46 tabo are added.
        NhaKhoManager.Instance.addItem("tabo", 50 - NhaKhoManager.Instance.getCurrentTotalItemNhaChua());
        chicken.thuHoach();
        Assert.Equal(0, NhaKhoManager.Instance.getItem("trungga"));
        Assert.True(chicken.DaChoAn);

        int gold = Currency.Instance.Gold;
        // A bosua dropped on the coop is refused, so no gold is taken and no bosua appears.
        Host.Do("click ShopButton", "click AnimalTab", "press bosua", "move 5 15", "up", "wait 1");
        Assert.Equal(gold, Currency.Instance.Gold);
        Assert.Equal(0, NhaKhoManager.Instance.getItem("bosua"));

        // Restart reuses the data folder, so again must be rebuilt from the save with the same
        // getThoiDiemChoAn value.
        Host.Restart();
        Host.Run(3);
        var again = GameObject.Find("Chicken1").GetComponent<VatNuoi>();
        Assert.True(again.DaChoAn);
        Assert.Equal(fed, again.getThoiDiemChoAn());
        Assert.Null(GameObject.Find("Chicken2"));
    }
}
