/*
 * Checks dattrongcay purchases from the shop: a placed plot is charged, gets a saveName starting
 * with dattrongcay@, and reloads at the same position with the same build time. Bought skips
 * objects whose names start with StartPlot and counts only items with daMua set. The second test
 * shows that refused buys leave gold and the world unchanged, and that a decor item unlocks with
 * exp.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    static OnGroundItem[] Bought(string itemName)
        => Object.FindObjectsOfType<OnGroundItem>().Where(i => i.itemName == itemName && i.daMua && !i.name.StartsWith("StartPlot")).ToArray();

    [Fact]
    public void APlacedPlotIsChargedListedAndRebuiltWhereItWasLeft()
    {
        Host.Start();
        Host.Run(7);
        Host.Buy("dattrongcay", "4", "14");
        // One plot costs 1000 - 950 = 50 gold.
        Assert.Equal(950, Currency.Instance.Gold);
        var plot = Assert.Single(Bought("dattrongcay"));
        Assert.StartsWith("dattrongcay@", plot.saveName);
        Assert.False(plot.getXayDungXong());

        Host.Restart();
        Host.Run(3);
        var rebuilt = Assert.Single(Bought("dattrongcay"));
        Assert.Equal(plot.saveName, rebuilt.saveName);
        Assert.Equal(new Vector2(4, 14), (Vector2)rebuilt.transform.position);
        Assert.Equal(plot.ThoiDiemXayDung, rebuilt.ThoiDiemXayDung);
    }

    [Fact]
    public void NothingIsBoughtOnTakenTilesWithoutTheGoldPastTheCapOrBelowItsLevel()
    {
        Host.Start();
        Host.Run(7);
        // This leaves 40 gold, below the 50 a plot costs.
        Currency.Instance.addGold(-960);
        Host.Buy("dattrongcay", "4", "14");
        Assert.Empty(Bought("dattrongcay"));
        Assert.Equal(40, Currency.Instance.Gold);

        Currency.Instance.addGold(960);
        // Per the test name this is the taken-tile case: the drop at -3,18 is refused and no gold
        // is taken.
        Host.Buy("dattrongcay", "-3", "18");
        Assert.Empty(Bought("dattrongcay"));
        Assert.Equal(1000, Currency.Instance.Gold);

        // Twelve unsaved plots fill the 12/12 cap, so the drop is refused and the shop stays open.
        for (int i = 0; i < 12; i++) NhaKhoManager.Instance.addUnsavableItem("dattrongcay");
        Host.Do("click ShopButton");
        Assert.Equal("12/12", Host.Text("dattrongcayCount"));
        Host.Do("press dattrongcay", "move 4 17", "up", "wait 1");
        Assert.True(GameObject.Find("Shop"));
        Assert.Empty(Bought("dattrongcay"));
        Assert.Equal(1000, Currency.Instance.Gold);

        Host.Do("click DecorTab");
        Assert.False(GameObject.Find("caycanh2").GetComponent<Button>().interactable);
        Host.Do("press CloseShop", "up", "wait 0.5");
        // Elsewhere 35 exp gives level 2 with 5/50, so 30 exp reaches level 2 exactly.
        LevelManager.Instance.addExp(30);
        Host.Do("click ShopButton", "click DecorTab");
        Assert.True(GameObject.Find("caycanh2").GetComponent<Button>().interactable);
    }
}
