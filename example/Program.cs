// The start: registers the scene builders, loads the scene given as the argument (0 when none)
// and drives the frames from commands on standard input, one a line. See README.md.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Must run before Host.Load, which finds the builder by build index in Host.scenes.
Scenes.Register();
Host.Load(args.Length > 0 ? int.Parse(args[0]) : 0);
// Wait(0) still runs one frame, because Wait always runs at least one. Start and the first OnGUI
// have run, and the load messages are printed, before the first command is read.
Host.Wait(0);
Flush();
string line;
while (!Host.quit && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
        continue;
    try
    {
        switch (words[0])
        {
            case "click":
                // Tap sets up a one-frame touch, and Wait(0) runs exactly that frame, so a GUI
                // button under the point can answer true.
                Host.Tap(Number(words[1]), Number(words[2]));
                Host.Wait(0);
                break;
            case "touch":
                // The seconds word is optional, and 0 gives a one-frame touch. Waiting the same
                // seconds runs as many frames as Touch gave the finger, so it is lifted before the
                // next command.
                var seconds = words.Length > 3 ? Number(words[3]) : 0;
                Host.Touch(Number(words[1]), Number(words[2]), seconds);
                Host.Wait(seconds);
                break;
            case "key":
                Host.Key(Enum.Parse<KeyCode>(words[1]));
                Host.Wait(0);
                break;
            case "wait":
                Host.Wait(Number(words[1]));
                break;
            case "screen":
                Host.gui.ForEach(Console.WriteLine);
                break;
            case "objects":
                foreach (var o in Host.objects)
                {
                    var playing = o.animation ? string.Join(",", o.animation.Cast<AnimationState>().Where(s => s.enabled).Select(s => s.name)) : "";
                    Console.WriteLine(o.name + " tag=" + o.tag + " active=" + o.activeInHierarchy + " position=" + o.transform.position
                        + " rotation=" + o.transform.eulerAngles + (playing == "" ? "" : " playing=" + playing));
                }
                break;
            default:
                throw new FormatException();
        }
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
    {
        Console.WriteLine("can't read: " + line);
    }
    Flush();
}

static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

static void Flush()
{
    // Equal lines are joined wherever they occur and keep their first-seen order. A log of "a",
    // "b", "a" prints "a (x2)" then "b".
    foreach (var same in Host.log.GroupBy(l => l))
        Console.WriteLine(same.Count() > 1 ? same.Key + " (x" + same.Count() + ")" : same.Key);
    Host.log.Clear();
}
