// The host: plays the engine's part on the stand-in. It loads Scene0, runs frames of 1/60 s and reads typed commands.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

static class Program
{
    static void Main()
    {
        string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
        Engine.Reset(Path.Combine(home, ".spaceshooter-prefs.json"));
        Scenes.Register();
        Engine.LoadScene("Scene0");
        Console.WriteLine("Commands: run N | mouse X Y | click X Y | press KEY | hold KEY | release KEY | send OBJECT METHOD TEXT | quit");
        string line;
        // The loop ends when the game calls quit, when input runs out and ReadLine gives null, or
        // on the quit command.
        while (!Engine.QuitCalled && (line = Console.ReadLine()) != null)
        {
            string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) continue;
            int lines = Engine.Lines.Count;
            switch (w[0])
            {
                // A bare run advances one frame; run 30 advances half a second of game time at the
                // default 1/60 s step.
                case "run": Engine.Run(w.Length > 1 ? int.Parse(w[1]) : 1); break;
                case "mouse": Engine.SetMouse(float.Parse(w[1]), float.Parse(w[2])); Engine.Step(); break;
                case "click":
                    Engine.SetMouse(float.Parse(w[1]), float.Parse(w[2]));
                    // Press and release take separate frames, so the first Step sees the button go
                    // down and the second sees it come up, which is when GUI.click is set.
                    Engine.SetMouseButton(0, true); Engine.Step();
                    Engine.SetMouseButton(0, false); Engine.Step();
                    break;
                // The key is released without a Step, so its key-up is only seen in whichever
                // frame runs next.
                case "press": Engine.SetKey(w[1], true); Engine.Step(); Engine.SetKey(w[1], false); break;
                case "hold": Engine.SetKey(w[1], true); Engine.Step(); break;
                case "release": Engine.SetKey(w[1], false); Engine.Step(); break;
                // Words after the method name are rejoined with single spaces; an unknown object
                // name does nothing.
                case "send": GameObject.Find(w[1])?.SendMessage(w[2], string.Join(" ", w.Skip(3))); break;
                case "quit": return;
                default: Console.WriteLine("unknown command: " + w[0]); continue;
            }
            Console.WriteLine("--- screen (frame time " + Time.time.ToString("F2") + " s)");
            foreach (var d in Engine.Drawn) Console.WriteLine(d);
        }
    }
}
