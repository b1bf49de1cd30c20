/*
 * Runs the game from the console. It points the save folder at a data directory, loads the Splash
 * scene, then loops at about 30 passes a second, stepping game time by the real elapsed time. A
 * background thread queues lines from standard input. The loop takes one line only when Input is
 * not busy and the previous command's wait has passed, and Play turns it into fed touches, UI
 * presses, key presses or a text dump from Show. The loop ends on the quit command, on
 * Application.quitting, or once input has closed and the queue is empty.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host: loads the splash scene, runs the frames paced to the clock and plays the commands typed on standard input as touches.
/// </summary>
public static class Program
{
    /// <summary>
    /// Target length of one loop pass; the loop sleeps away whatever part of it the pass did not
    /// use.
    /// </summary>
    const float FrameTime = 1f / 30f;
    /// <summary>
    /// Set by the quitting event or the quit command and checked once per pass, so the current pass
    /// always finishes first.
    /// </summary>
    static bool quit;

    public static void Main()
    {
        string data = Environment.GetEnvironmentVariable("FARM_DATA") ?? Path.Combine(Directory.GetCurrentDirectory(), "data");
        // The trailing separator makes a file name appended directly to the path land inside the
        // folder rather than beside it.
        Application.persistentDataPath = Path.GetFullPath(data) + Path.DirectorySeparatorChar;
        Application.quitting += () => quit = true;
        Scenes.Register();
        SceneManager.LoadScene("Splash");

        var lines = new BlockingCollection<string>();
        // Console.ReadLine blocks, so reading runs on its own thread and the game loop only polls
        // the queue; IsBackground keeps this thread from holding the process open after Main
        // returns.
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) lines.Add(line);
            // ReadLine gives null at end of input; marking the queue complete is what lets the
            // loop stop once every queued line has been played.
            lines.CompleteAdding();
        }) { IsBackground = true }.Start();

        var clock = Stopwatch.StartNew();
        double last = 0, waitUntil = 0;
        while (!quit)
        {
            double now = clock.Elapsed.TotalSeconds;
            // One step never exceeds 0.1 s: after a 0.5 s stall the game is stepped by 0.1 s, not
            // 0.5 s.
            Time.Step((float)Math.Min(now - last, 0.1));
            last = now;
            // After a tap played at now = 2.0, the next line is not taken before 2.1, and never
            // while Input reports busy.
            if (!Input.Busy && now >= waitUntil)
            {
                if (lines.TryTake(out string line)) waitUntil = now + Play(line);
                else if (lines.IsAddingCompleted) break;
            }
            // Work done this pass counts against the 1/30 s budget; a pass that overran does not
            // sleep at all.
            double rest = FrameTime - (clock.Elapsed.TotalSeconds - now);
            if (rest > 0) Thread.Sleep(TimeSpan.FromSeconds(rest));
        }
    }

    /// <summary>Plays one command; returns how long to let the game run before the next one.</summary>
    public static double Play(string line)
    {
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return 0;
        try
        {
            switch (w[0])
            {
                // Three words give world coordinates; two give the name of an active object whose
                // position the main camera projects to the screen.
                case "tap" when w.Length == 3 || w.Length == 2:
                    Vector2 at = w.Length == 3 ? At(w[1], w[2]) : Camera.main.WorldToScreenPoint(Named(w[1]).transform.position);
                    Touch(0, TouchPhase.Began, at);
                    Touch(0, TouchPhase.Ended, at);
                    return 0.1;
                // Returning 0 lets a following move or up be read on the very next pass while the
                // finger is held.
                case "down" when w.Length == 3:
                    Touch(0, TouchPhase.Began, At(w[1], w[2]));
                    return 0;
                case "move" when w.Length == 3:
                    Touch(0, TouchPhase.Moved, At(w[1], w[2]));
                    return 0.1;
                case "up" when w.Length == 1:
                    // The finger lifts at Input.mousePosition, not at coordinates of its own.
                    Touch(0, TouchPhase.Ended, Input.mousePosition);
                    return 0.1;
                case "press" when w.Length == 2:
                    Input.PressUI(Named(w[1]));
                    return 0;
                case "click" when w.Length == 2:
                    var element = Named(w[1]);
                    Input.PressUI(element);
                    // The release uses the element's transform position as is, without the camera
                    // projection that tap applies.
                    Touch(0, TouchPhase.Ended, element.transform.position);
                    return 0.1;
                case "pinch" when w.Length == 3:
                    Pinch(Number(w[1]), Number(w[2]));
                    return 0.1;
                // This Enum.TryParse overload is case-sensitive, so key Escape matches, while key
                // escape fails the guard and reaches the usage message.
                case "key" when w.Length == 2 && Enum.TryParse(w[1], out KeyCode key):
                    Input.PressKey(key);
                    return 0.1;
                case "wait" when w.Length == 2:
                    // A negative number leaves waitUntil already passed, so the next line is read
                    // at once.
                    return Number(w[1]);
                case "show" when w.Length == 1:
                    Console.Write(Show());
                    return 0;
                case "quit" when w.Length == 1:
                    quit = true;
                    return 0;
            }
            // Reached by an unknown word, or by a known word with the wrong number of arguments,
            // because each case's when guard then fails.
            Console.WriteLine("? unknown command: " + line.Trim() + " (tap X Y | tap NAME | down X Y | move X Y | up | press NAME | click NAME | pinch FROM TO | key Escape | wait SECONDS | show | quit)");
        }
        catch (ArgumentException e)
        {
            Console.WriteLine("? " + e.Message);
        }
        return 0;
    }

    /// <summary>
    /// With the invariant culture, 2.5 parses on any system locale, while 2,5 throws.
    /// </summary>
    static float Number(string s)
        => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : throw new ArgumentException("not a number: " + s);

    static Vector2 At(string x, string y) => Camera.main.WorldToScreenPoint(new Vector3(Number(x), Number(y), 0));

    /// <summary>
    /// GameObject.Find only returns active objects, so hidden panels and templates cannot be named.
    /// </summary>
    static GameObject Named(string name) => GameObject.Find(name) ?? throw new ArgumentException("nothing active is named " + name);

    static void Touch(int finger, TouchPhase phase, Vector2 screen)
        => Input.Feed(new UnityEngine.Touch { fingerId = finger, phase = phase, position = screen });

    /// <summary>Two fingers about the screen's centre, from one distance apart to another, in pixels.</summary>
    static void Pinch(float from, float to)
    {
        // Finger 0 stays and finger 1 slides, so the gap goes from 'from' to 'to'. On 1280×720,
        // pinch 200 400 puts the fingers at x 540 and 740, then moves finger 1 to 940.
        var c = new Vector2(Screen.width / 2f, Screen.height / 2f);
        Input.Feed(new UnityEngine.Touch { fingerId = 0, phase = TouchPhase.Began, position = c - new Vector2(from / 2, 0) },
                   new UnityEngine.Touch { fingerId = 1, phase = TouchPhase.Began, position = c + new Vector2(from / 2, 0) });
        Input.Feed(new UnityEngine.Touch { fingerId = 1, phase = TouchPhase.Moved, position = c - new Vector2(from / 2, 0) + new Vector2(to, 0) });
        Input.Feed(new UnityEngine.Touch { fingerId = 0, phase = TouchPhase.Ended, position = c - new Vector2(from / 2, 0) },
                   new UnityEngine.Touch { fingerId = 1, phase = TouchPhase.Ended, position = c - new Vector2(from / 2, 0) + new Vector2(to, 0) });
    }

    /// <summary>What the screen shows: each active UI text with its object's name, then each world object a touch can reach.</summary>
    public static string Show()
    {
        var s = new System.Text.StringBuilder();
        foreach (var text in UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.isActiveAndEnabled && t.text != ""))
            s.AppendLine(text.name + ": " + text.text);
        // Objects on these two layers are left out; NameToLayer gives -1 for a missing layer,
        // which no object is on.
        int ground = LayerMask.NameToLayer("MatDat"), ignore = LayerMask.NameToLayer("Ignore Raycast");
        foreach (var c in UnityEngine.Object.FindObjectsOfType<Collider2D>().Where(c => c.isActiveAndEnabled && c.gameObject.layer != ground && c.gameObject.layer != ignore))
            s.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0} at {1:0.##} {2:0.##}", c.name, c.transform.position.x, c.transform.position.y));
        // Camera.main is null when no active camera is tagged MainCamera.
        if (Camera.main != null)
            s.AppendLine(string.Format(CultureInfo.InvariantCulture, "camera at {0:0.##} {1:0.##}, size {2:0.##}", Camera.main.transform.position.x, Camera.main.transform.position.y, Camera.main.orthographicSize));
        return s.ToString();
    }
}
