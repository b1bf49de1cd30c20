/*
 * Runs a maytronta built at 4,15 through its queue: queuing products, speeding them up, adding
 * slots, handing finished items to the barn, and reloading. FeedMill starts a fresh game and
 * finishes the machine with diamonds. The second test calls themSanPham, expand and speedUp
 * directly, then restarts on the same data folder and checks that the queue, its end time, the
 * finished list and the slot count are restored.
 */
using UnityEngine;
using Xunit;

public class MachineTests
{
    static MayMoc FeedMill()
    {
        Host.Start();
        Host.Run(7);
        return Host.Build("maytronta", "4", "15").GetComponent<MayMoc>();
    }

    [Fact]
    public void TheMillQueuesFeedFinishesItForDiamondsAndHandsItToTheBarn()
    {
        var mill = FeedMill();
        // Dropping tagaRecipe on the mill queues taga and uses lua.
        Host.Do("tap 5 15", "wait 1.5", "press tagaRecipe", "move 5 15", "up", "wait 1.5");
        Assert.Equal(1, NhaKhoManager.Instance.getLua());
        Assert.Equal(new[] { "taga" }, mill.getSPCLList());
        Assert.Equal("Empty", Host.Text("maytrontaSlot2Time"));

        Host.Do("click maytrontaSpeedUp", "wait 1.5");
        Assert.Null(mill.getSPCLList());
        Assert.Equal(new[] { "taga" }, mill.getCacSPHT());

        Host.Do("tap 5 15", "wait 0.5");
        Assert.Null(mill.getCacSPHT());
        Assert.Equal(1, NhaKhoManager.Instance.getItem("taga"));
        Assert.Equal("1/30", Host.Text("ExpText"));
    }

    [Fact]
    public void NothingIsQueuedWithoutIngredientsOrPastTheSlotsSlotsCostMoreAndAFullBarnRefusesAndTheMillIsRestored()
    {
        var mill = FeedMill();
        NhaKhoManager.Instance.addLua(-2);
        // The single lua left is too few for taga, so nothing is queued and lua stays at 1.
        mill.themSanPham("taga");
        Assert.Null(mill.getSPCLList());
        Assert.Equal(1, NhaKhoManager.Instance.getLua());

        mill.themSanPham("tabo");
        mill.themSanPham("tabo");
        mill.themSanPham("tabo");
        // The third tabo is refused because the mill starts with two slots; the two expand calls
        // below raise that to 4.
        Assert.Equal(new[] { "tabo", "tabo" }, mill.getSPCLList());
        Assert.Equal(4, NhaKhoManager.Instance.getNgo());

        Assert.True(mill.expand());
        Assert.True(mill.expand());
        // 100 - 1 - 5 - 10 = 84, so the two expands took 5 and then 10 diamonds.
        Assert.Equal(100 - 1 - 5 - 10, Currency.Instance.Diamond);
        // Adding 14 minus the current amount sets diamonds to exactly 14 (84 + (-70)), too few for
        // a third expand.
        Currency.Instance.addDiamond(14 - Currency.Instance.Diamond);
        Assert.False(mill.expand());
        Assert.Equal(4, mill.getSlot());

        Host.Run(1.5);
        mill.speedUp();
        Host.Run(1.5);
        // With the barn at 50, the tap hands nothing over: the finished tabo stays in getCacSPHT
        // and the barn holds no tabo.
        NhaKhoManager.Instance.addItem("taheo", 50 - NhaKhoManager.Instance.getCurrentTotalItemNhaChua());
        Host.Do("tap 5 15", "wait 0.5");
        Assert.Equal(new[] { "tabo" }, mill.getCacSPHT());
        Assert.Equal(0, NhaKhoManager.Instance.getItem("tabo"));

        long ends = mill.currentSPCL.ThoiDiemKetThuc;
        Host.Restart();
        Host.Run(4);
        // The reloaded mill is found by a raycast at 5,15 because the old object no longer exists.
        var again = Physics2D.Raycast(new Vector2(5, 15), Vector2.up, 0).collider.GetComponent<MayMoc>();
        Assert.Equal(new[] { "tabo" }, again.getSPCLList());
        Assert.Equal(ends, again.currentSPCL.ThoiDiemKetThuc);
        Assert.Equal(new[] { "tabo" }, again.getCacSPHT());
        Assert.Equal(4, again.getSlot());
    }
}
