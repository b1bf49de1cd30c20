/*
 * Starts from Splash, which has no GoldText, and after ten seconds checks the HUD's gold, diamonds
 * and level and the tutorial's first line.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void SplashLoadsTheFarmWithItsHudAndTheTutorialsWelcome()
    {
        Host.Start("Splash");
        Assert.Null(UnityEngine.GameObject.Find("GoldText"));
        Host.Run(10);
        Assert.Equal("1000", Host.Text("GoldText"));
        Assert.Equal("100", Host.Text("DiamondText"));
        Assert.Equal("1", Host.Text("LevelText"));
        Assert.StartsWith("Welcome! I am Lilly", Host.Text("TutorialText"));
    }
}
