/*
 * Checks the silo's gold upgrade, cutting a tree with the saw, a barn diamond upgrade refused for
 * too few diamonds, and what a level-up gives. Taps at 4,19 and 7,19 open the silo and barn menus,
 * and the saw is dragged from -12,20, where Tree1 is cut. The saw test restarts to show the cut
 * tree stays gone.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StorageUpgradeTests
{
    [Fact]
    public void TheGoldUpgradeRaisesTheSiloFor100GoldALevel()
    {
        Host.Start();
        Host.Run(7);
        Host.Do("tap 4 19", "wait 1");
        Assert.Equal("23/50", Host.Text("SiloTotal"));
        Host.Do("click SiloUpgradeOpen");
        Assert.Equal("Use 100 gold to upgrade your Silo?", Host.Text("SiloUpgradeText"));
        Host.Do("click SiloUpgradeYes");
        // One upgrade raises capacity from 50 to 75 and costs 100 gold, leaving 900.
        Assert.Equal(75, NhaKhoManager.Instance.SucChuaLuongThuc);
        Assert.Equal(900, Currency.Instance.Gold);
    }

    [Fact]
    public void TheSawCutsOneBigTreeForGoldAndExpAndTheTreeStaysGone()
    {
        Host.Start();
        Host.Run(7);
        NhaKhoManager.Instance.addItem("cua", 1);
        Host.Do("tap -12 20", "wait 1", "press SawIcon", "move -12 20", "move -10 22", "up", "wait 3");
        // The extra cua makes 2 and the cut uses one, and it also gives 10 gold (1010) and 10 exp
        // (10/30).
        Assert.Equal(1010, Currency.Instance.Gold);
        Assert.Equal("10/30", Host.Text("ExpText"));
        Assert.Equal(1, NhaKhoManager.Instance.getItem("cua"));
        Assert.Null(GameObject.Find("Tree1"));

        Host.Restart();
        Host.Run(5);
        Assert.Null(GameObject.Find("Tree1"));
        Assert.NotNull(GameObject.Find("Tree2"));
    }

    [Fact]
    public void DiamondUpgradesNeedFiveDiamondsAndALevelUpPaysAndAsksForAnAd()
    {
        Host.Start();
        Host.Run(7);
        // This leaves 100 - 96 = 4 diamonds, one short of five, so DiamondYes is disabled and
        // dimmed to alpha 0.3.
        Currency.Instance.addDiamond(-96);
        Host.Do("tap 7 19", "wait 1", "click BarnUpgradeOpen", "click BarnDiamonds", "click DiamondYes");
        Assert.Equal(50, NhaKhoManager.Instance.SucChuaNhaChua);
        Assert.False(GameObject.Find("DiamondYes").GetComponent<Button>().enabled);
        Assert.Equal(0.3f, GameObject.Find("DiamondYes").GetComponent<Image>().color.a, 3);
        Host.Do("click DiamondNo");
        Assert.NotNull(GameObject.Find("BarnUpgrade"));

        // 30 of the 35 exp reach level 2 and 5 carry over toward 50; the level-up pays 50 gold and
        // 5 diamonds, so diamonds go from 4 to 9.
        string ads = Host.Printed(() => LevelManager.Instance.addExp(35));
        Assert.Equal("2", Host.Text("LevelText"));
        Assert.Equal("5/50", Host.Text("ExpText"));
        Assert.Equal(1050, Currency.Instance.Gold);
        Assert.Equal(9, Currency.Instance.Diamond);
        Assert.Equal("Congratulations! You're at level 2!", Host.Text("LevelUpText"));
        Assert.Contains("full-screen ad", ads);
    }
}
