/*
 * Checks the stock given on first launch, the silo limits, the starting currency, and the level
 * derived from the saved totalExp. Each test starts on a new data folder. The level test writes
 * totalExp to PlayerPrefs and restarts so the value is read at load.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StorageTests
{
    [Fact]
    public void FirstLaunchStocksTheSiloAndTheBarn()
    {
        Host.Start();
        var kho = NhaKhoManager.Instance;
        Assert.Equal(new[] { 12, 8, 2, 2, 2, 2, 2, 2, 1, 1 },
            new[] { "lua", "ngo", "dau", "mia", "carot", "khoai", "bingo", "duahau", "riu", "cua" }.Select(kho.getItem));
        // The eight crops add up to 12 + 8 + 6 × 2 = 32, so riu and cua are left out of this
        // total.
        Assert.Equal(32, kho.getCurrentTotalItemKhoLuongThuc());
        Assert.Equal(50, kho.SucChuaLuongThuc);
    }

    [Fact]
    public void SiloRefusesAnAddPastCapacityWithThePromptAndAWithdrawalBelowZeroWithout()
    {
        Host.Start();
        var kho = NhaKhoManager.Instance;
        // This brings lua to 12 + 18 = 30 and the silo to 32 + 18 = 50, exactly its capacity, so
        // no prompt appears yet.
        kho.addLua(18);
        Assert.False(GameObject.Find("UpgradePrompt"));
        Assert.Equal(30, kho.getLua());

        // One more ngo would make 51, so it is refused and the prompt appears.
        kho.addNgo(1);
        Assert.Equal(8, kho.getNgo());
        Assert.Equal("The silo is full! Get more space by upgrading your silo.", Host.Text("UpgradePromptText"));

        GameObject.Find("UpgradePrompt").SetActive(false);
        // Taking 3 dau from 2 would go below zero, so it is refused, this time without a prompt.
        kho.addItem("dau", -3);
        Assert.Equal(2, kho.getDau());
        Assert.False(GameObject.Find("UpgradePrompt"));
    }

    [Fact]
    public void FirstLaunchGivesGoldAndDiamondsShownInTheHud()
    {
        Host.Start();
        Assert.Equal(1000, Currency.Instance.Gold);
        Assert.Equal("1000", Host.Text("GoldText"));
        Assert.Equal("100", Host.Text("DiamondText"));
    }

    [Fact]
    public void LevelComesFromTheSavedTotalExpAndLevelSixRaisesTheCoopCap()
    {
        Host.Start();
        // Level 2 starts at 30 and level 3 at 30 + 50 = 80, so 100 gives level 3 with 20 over.
        PlayerPrefs.SetInt("totalExp", 100);
        Host.Restart();
        Assert.Equal(3, LevelManager.Instance.Level);
        Assert.Equal("3", Host.Text("LevelText"));
        Assert.Equal("20/70", Host.Text("ExpText"));

        // 349 + 1 = 350 is enough for level 6, which raises the gatrung limit checked below.
        PlayerPrefs.SetInt("totalExp", 349);
        Host.Restart();
        Host.Run(7);
        NhaKhoManager.Instance.addUnsavableItem("ttgatrung");
        LevelManager.Instance.addExp(1);
        Assert.Equal("6", Host.Text("LevelText"));
        Host.Do("click ShopButton");
        Assert.Equal("1/4", Host.Text("ttgatrungCount"));
        Assert.Equal(6, NhaKhoManager.Instance.getMaxItem("gatrung"));
    }
}
