/*
 * Checks a dattrongcay plot built at 4,14: planting by dragging a seed, harvesting with the
 * sickle, the refused cases, the growth sprites, and that the planted crop and its time survive a
 * restart. Now is wall-clock time in whole seconds, so passing Now - n to loadData back-dates a
 * crop by n seconds.
 */
using System;
using UnityEngine;
using Xunit;

public class CropTests
{
    /// <summary>
    /// Ticks count 100 ns units, so dividing by TicksPerSecond (10,000,000) gives whole seconds.
    /// </summary>
    static long Now => DateTime.Now.Ticks / TimeSpan.TicksPerSecond;

    [Fact]
    public void DraggingASeedOverAPlotPlantsItTakesOneSeedAndSavesThePlot()
    {
        Host.Start();
        Host.Run(7);
        var plot = Host.Build("dattrongcay", "4", "14").GetComponent<DatTrongCay>();
        Host.Do("tap 4 14", "wait 1.5", "press luaSeed", "move 4 14", "wait 0.3", "up", "wait 1");
        Assert.Equal(2, NhaKhoManager.Instance.getLua());
        Assert.Equal(0, plot.getCayDangTrongIndex());
        long planted = plot.getCayDangTrong().getThoiDiemTrong();

        Host.Restart();
        Host.Run(3);
        // The old object is gone after the reload, so the restored plot is found through a
        // zero-length raycast at its position.
        var again = Physics2D.Raycast(new Vector2(4, 14), Vector2.up, 0).collider.GetComponent<DatTrongCay>();
        Assert.Equal(0, again.getCayDangTrongIndex());
        Assert.Equal(planted, again.getCayDangTrong().getThoiDiemTrong());
    }

    [Fact]
    public void TheSickleHarvestsARipePlotForTwoAndTheCropsExp()
    {
        Host.Start();
        Host.Run(7);
        var plot = Host.Build("dattrongcay", "4", "14").GetComponent<DatTrongCay>();
        plot.trongCay(1);
        plot.speedUp();
        Host.Do("tap 4 14", "wait 1", "press SickleIcon", "move 4 14", "up", "wait 1");
        // This fits the 8 ngo of first launch, minus one for planting index 1 and plus two from
        // the harvest: 8 - 1 + 2 = 9.
        Assert.Equal(9, NhaKhoManager.Instance.getNgo());
        Assert.Equal("2/30", Host.Text("ExpText"));
        Assert.Null(plot.getCayDangTrong());
    }

    [Fact]
    public void PlantingAndHarvestingAreRefusedWithoutSeedOnAFullSiloOrBeforeRipeAndCropsGrowByThirds()
    {
        Host.Start();
        Host.Run(7);
        var plot = Host.Build("dattrongcay", "4", "14").GetComponent<DatTrongCay>();
        // First launch gives 2 khoai, so this leaves 0 and trongCay(2) is refused.
        NhaKhoManager.Instance.addKhoai(-2);
        Assert.False(plot.trongCay(2));
        Assert.Null(plot.getCayDangTrong());

        Assert.True(plot.trongCay(0));
        // The crop was just planted, so thuHoach leaves lua and the crop unchanged.
        plot.thuHoach();
        Assert.Equal(2, NhaKhoManager.Instance.getLua());
        Assert.Equal(0, plot.getCayDangTrongIndex());

        var wheat = plot.getCayDangTrong();
        // Each pair is the seconds since planting and the sprite index expected; process returns
        // true until stage 3.
        foreach (var (grown, stage) in new[] { (0, 0), (6, 1), (11, 2), (15, 3) })
        {
            wheat.loadData(Now - grown);
            Assert.Equal(stage < 3, wheat.process());
            Assert.Same(wheat.sprs[stage], wheat.spr.sprite);
        }

        NhaKhoManager.Instance.addNgo(30);
        Assert.Equal(50, NhaKhoManager.Instance.getCurrentTotalItemKhoLuongThuc());
        // The wheat was last back-dated 15 seconds, which is stage 3, so this harvest is refused
        // only because the silo is full.
        plot.thuHoach();
        Assert.Equal(2, NhaKhoManager.Instance.getLua());
        Assert.Same(wheat, plot.getCayDangTrong());
        Assert.Equal("The silo is full! Get more space by upgrading your silo.", Host.Text("UpgradePromptText"));
    }
}
