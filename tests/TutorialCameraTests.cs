/*
 * Two xUnit tests drive the game through Host, which starts it, advances time and plays scripted
 * input, and then check game state and on-screen text. The first covers the tutorial's text steps
 * and the count from getLua around a sickle sweep. The second covers camera panning bounds, pinch
 * zoom and touches that must not pan.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TutorialCameraTests
{
    [Fact]
    public void TheTutorialPlantsNinePlotsThenLeadsToTheSickleAndIgnoresStepsOutOfOrder()
    {
        Host.Start();
        Host.Run(7);
        Assert.Equal(3, NhaKhoManager.Instance.getLua());
        // Expects nine plots whose plant has a getThoiGianConLai of zero.
        Assert.Equal(9, Object.FindObjectsOfType<DatTrongCay>().Count(p => p.getCayDangTrong() != null && p.getCayDangTrong().getThoiGianConLai == 0));
        string welcome = Host.Text("TutorialText");
        Assert.StartsWith("Welcome! I am Lilly", welcome);

        // Calling these steps out of order must leave the welcome text unchanged.
        TutorialController.Instance.step8();
        TutorialController.Instance.trongCay();
        Assert.Equal(welcome, Host.Text("TutorialText"));

        Host.Do("click Next", "wait 2.5");
        Assert.StartsWith("Those crops are already ripe.", Host.Text("TutorialText"));
        // The sweep moves over a three-by-three grid: x from 0 to 2 and y from 14 to 16.
        var sweep = new[] { "0 14", "1 14", "2 14", "0 15", "1 15", "2 15", "0 16", "1 16", "2 16" }.Select(p => "move " + p);
        Host.Do(new[] { "tap 0 14", "wait 1.5", "press SickleIcon" }.Concat(sweep).Concat(new[] { "up", "wait 1" }).ToArray());
        // The count rises by 18 from the 3 checked after startup.
        Assert.Equal(21, NhaKhoManager.Instance.getLua());
        Assert.StartsWith("Now TAP an empty field", Host.Text("TutorialText"));
    }

    [Fact]
    public void PanningKeepsTheCameraInBoundsPinchingZoomsAndATouchOnTheUiDoesNotPan()
    {
        Host.Start();
        Host.Run(7);
        var cam = Camera.main.transform;
        Host.Do("down -5 13", "move -25 -10", "up");
        // Long drags in opposite directions stop at these fixed bounds.
        Assert.Equal(new Vector3(8.7f, 22.5f, -10), cam.position);
        Host.Do("down 5 20", "move 25 40", "up");
        Assert.Equal(new Vector3(-8.7f, 12.1f, -10), cam.position);

        // A drag that starts on ShopButton leaves the camera where it was.
        Host.Do("press ShopButton", "move 0 20", "up");
        Assert.Equal(new Vector3(-8.7f, 12.1f, -10), cam.position);

        Host.Do("pinch 600 300");
        // Pinching from 600 to 300 gives 3 + 300 / 720 / 2, about 3.208.
        Assert.Equal(3f + 300f / 720 / 2, Camera.main.orthographicSize, 3);
        Host.Do("pinch 300 600");
        Assert.Equal(3f, Camera.main.orthographicSize, 3);

        Host.Do("down -8 13", "move -9 13");
        var held = (Vector2)Input.mousePosition;
        // A second finger begins, moves and ends while finger 0 is held, so finger 0's later move
        // must not pan the camera.
        Input.Feed(new Touch { fingerId = 1, phase = TouchPhase.Began, position = held + new Vector2(300, 0) });
        Input.Feed(new Touch { fingerId = 1, phase = TouchPhase.Moved, position = held + new Vector2(600, 0) });
        Input.Feed(new Touch { fingerId = 1, phase = TouchPhase.Ended, position = held + new Vector2(600, 0) });
        Host.Run(0.2);
        var pinched = cam.position;
        Input.Feed(new Touch { fingerId = 0, phase = TouchPhase.Moved, position = held + new Vector2(10, 0) });
        Host.Do("up");
        Assert.Equal(pinched, cam.position);
    }
}
