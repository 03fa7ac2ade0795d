// Plays the Unity editor's part: loads the scenes that Scenes builds and drives them from commands typed on standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    public static int scene;
    static bool quit;

    public static void Main()
    {
        // Show prints positions with the current culture's number format, so this keeps the
        // decimal point a dot whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // A call to Application.Quit sets the flag that ends the read loop and cuts short any wait
        // that is in progress.
        Application.quitting += () => quit = true;
        Scenes.Register();
        SceneManager.LoadScene(0);
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            if (!Run(line))
                Console.WriteLine("cannot read: " + line);
        }
    }

    public static bool Run(string line)
    {
        // Runs of spaces give no empty words, so "wait  1" still reads as two words.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 1 && words[0] == "show")
            Show();
        else if (words.Length != 2)
            return false;
        else if (words[0] == "click")
            return Click(words[1]);
        else if (words[0] == "press" && Enum.TryParse(words[1], out KeyCode down) && Enum.IsDefined(down))
            Input.Press(down);
        else if (words[0] == "release" && Enum.TryParse(words[1], out KeyCode up) && Enum.IsDefined(up))
            Input.Release(up);
        else if (words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
        {
            // Each frame is one fixed step of 0.02 seconds, so "wait 1" runs 50 frames, and "wait
            // 0.005" rounds to zero and runs none.
            for (int i = 0; i < Math.Round(seconds / Engine.Step) && !quit; i++)
                Engine.Frame();
        }
        else
            return false;
        return true;
    }

    static bool Click(string method)
    {
        // Scripts are searched in object creation order, then component order. The first one that
        // has a public, parameterless method of that name declared on its own class is called. A
        // name found nowhere makes the line unreadable.
        foreach (var script in Engine.objects.SelectMany(o => o.components.OfType<MonoBehaviour>()))
        {
            var m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly, Type.EmptyTypes);
            if (m != null)
            {
                m.Invoke(script, null);
                return true;
            }
        }
        return false;
    }

    static void Show()
    {
        Console.WriteLine("scene " + scene);
        foreach (var o in Engine.objects)
        {
            var p = o.transform.position;
            var line = $"{o.name} [{o.tag}] ({p.x:0.00}, {p.y:0.00})";
            foreach (var c in o.components)
            {
                // Only these component kinds add text. A Renderer with no material shows
                // "material" with nothing after it, and the animator lists only the bools that are
                // true.
                line += c switch
                {
                    Text t => $" text \"{t.text}\" alpha {t.color.a:0.00}",
                    Image i => $" sprite {i.sprite?.name ?? "none"} alpha {i.color.a:0.00}",
                    Renderer r => " material " + r.material?.name,
                    Animator a => " animator" + string.Concat(a.bools.Where(b => b.Value).Select(b => " " + b.Key)),
                    _ => ""
                };
            }
            Console.WriteLine(line);
        }
    }
}
