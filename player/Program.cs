// The start: plays Unity's part. Builds the scenes in code (Scenes.cs) and runs them on typed
// commands, one a line, from the file named on the command line or from standard input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the game from text commands: each one runs frames, fakes input, presses UI or fakes a
/// physics contact, printing to standard output.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string file = null;
        for (int i = 0; i < args.Length; i++)
        {
            // --data and --screen each take the next argument as their value; any other argument
            // names the command file, the last one winning.
            if (args[i] == "--data") Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Path.GetFullPath(args[++i]));
            else if (args[i] == "--screen")
            {
                var wh = args[++i].Split('x');
                // The value is WIDTHxHEIGHT: 640x960 sets a 640 by 960 screen.
                Engine.SetScreen(int.Parse(wh[0]), int.Parse(wh[1]));
            }
            else file = args[i];
        }
        TextReader input = file == null ? Console.In : new StreamReader(file);
        // Both handlers go in before Register and Start so that events raised during startup are
        // printed too.
        AudioSource.OnPlay += s => Console.WriteLine("sound " + s.gameObject.name);
        Engine.SceneLoaded += s => Console.WriteLine("scene " + s);
        Scenes.Register();
        Engine.Start("logo");
        string line;
        while (!Engine.QuitRequested && (line = input.ReadLine()) != null)
        {
            // At most three words: command, first argument, and the rest of the line kept whole,
            // spaces included.
            var words = line.Trim().Split((char[])null, 3, StringSplitOptions.RemoveEmptyEntries);
            // Blank lines and lines starting with # are comments.
            if (words.Length == 0 || words[0].StartsWith("#")) continue;
            try { Run(words); }
            catch (Exception e) when (!(e is QuitException))
            {
                // Bad arguments and missing keys print only their message, anything else its full
                // text; the loop then reads on.
                Console.WriteLine("error: " + words[0] + ": " + (e is ArgumentException || e is KeyNotFoundException ? e.Message : e.ToString()));
            }
            catch (QuitException) { break; }
        }
        // Printed only when a quit was asked for, not when the input simply ran out.
        if (Engine.QuitRequested) Console.WriteLine("quit");
        return 0;
    }

    class QuitException : Exception { }

    /// <summary>
    /// Stops once a quit is requested, then throws so the quit ends Main's loop from inside any
    /// command.
    /// </summary>
    static void Frames(int n)
    {
        for (int i = 0; i < n && !Engine.QuitRequested; i++) Engine.Frame();
        if (Engine.QuitRequested) throw new QuitException();
    }

    static void Run(string[] w)
    {
        switch (w[0])
        {
            case "frames": Frames(int.Parse(w[1])); break;
            case "tap":
                {
                    // Rejoins and resplits the arguments, since the third word may hold the rest
                    // of the line: `tap 100 200` gives x 100, y 200.
                    var xy = (w[1] + " " + (w.Length > 2 ? w[2] : "")).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                    float x = float.Parse(xy[0]), y = float.Parse(xy[1]);
                    // A tap is one Began frame then one Ended frame at the same point.
                    Input.SetTouch(x, y, TouchPhase.Began); Frames(1);
                    Input.SetTouch(x, y, TouchPhase.Ended); Frames(1);
                    break;
                }
            case "drag":
                {
                    // Four numbers, start then end: Began at the start, Moved to the end, Ended
                    // there, one frame each.
                    var a = Arg(w).Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Select(float.Parse).ToArray();
                    Input.SetTouch(a[0], a[1], TouchPhase.Began); Frames(1);
                    Input.SetTouch(a[2], a[3], TouchPhase.Moved); Frames(1);
                    Input.SetTouch(a[2], a[3], TouchPhase.Ended); Frames(1);
                    break;
                }
            case "click":
                {
                    // A Button is pressed in preference to a Toggle on the same object.
                    var go = Need(Arg(w));
                    var b = go.GetComponent<Button>();
                    if (b != null) b.Press();
                    else if (go.GetComponent<Toggle>() != null) go.GetComponent<Toggle>().Press();
                    else throw new ArgumentException("no Button or Toggle at " + Arg(w));
                    break;
                }
            case "text":
                {
                    var go = Need(w[1]);
                    var f = go.GetComponent<InputField>();
                    if (f == null) throw new ArgumentException("no InputField at " + w[1]);
                    // No third word empties the field; no frame runs.
                    f.text = w.Length > 2 ? w[2] : "";
                    break;
                }
            // Names match KeyCode ignoring case, so `key escape` gives KeyCode.Escape; one frame
            // then runs for scripts to see it.
            case "key": Input.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); Frames(1); break;
            case "answer": AndroidMesWindow.Answer(int.Parse(w[1])); break;
            case "hit": Hit(w[1], w[2]); break;
            case "pause": Engine.Pause(true); break;
            case "resume": Engine.Pause(false); break;
            case "quit": Engine.QuitNow(); throw new QuitException();
            case "show": Console.WriteLine(Hud.Show()); break;
            case "scene":
                // Sound placeholders are left out; repeated names are counted, so three objects
                // sharing a name print as that name x3.
                Console.WriteLine("objects: " + string.Join(", ", Engine.ActiveObjects().Where(g => !Art.IsSound(g)).GroupBy(g => g.name)
                    .Select(g => g.Count() > 1 ? g.Key + " x" + g.Count() : g.Key)));
                break;
            default: throw new ArgumentException("unknown command " + w[0]);
        }
    }

    static string Arg(string[] w) { return string.Join(" ", w.Skip(1)); }

    static GameObject Need(string path)
    {
        var go = GameObject.Find(path);
        if (go == null) throw new ArgumentException("nothing active at " + path);
        return go;
    }

    /// <summary>Physics' verdict: OBJECT moves to TARGET and enters its trigger (or collides with it).</summary>
    static void Hit(string target, string objectName)
    {
        var t = Need(target);
        // Matches the plain name or its instantiated (Clone) form; the first in ActiveObjects
        // order wins.
        var o = Engine.ActiveObjects().FirstOrDefault(g => g.name == objectName || g.name == objectName + "(Clone)");
        if (o == null) throw new ArgumentException("no active object named " + objectName);
        o.transform.position = t.transform.position;
        var tc = t.GetComponent<Collider>();
        var oc = o.GetComponent<Collider>() ?? o.GetComponentInChildren<Collider>();
        // A trigger collider on the target sends OnTriggerEnter to both sides; otherwise, even
        // with no collider, both get OnCollisionEnter. Receivers without the method are skipped.
        if (tc != null && tc.isTrigger)
        {
            t.SendMessage("OnTriggerEnter", oc, SendMessageOptions.DontRequireReceiver);
            if (o != null) o.SendMessage("OnTriggerEnter", tc, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            t.SendMessage("OnCollisionEnter", new Collision(oc), SendMessageOptions.DontRequireReceiver);
            if (o != null) o.SendMessage("OnCollisionEnter", new Collision(tc), SendMessageOptions.DontRequireReceiver);
        }
    }
}
