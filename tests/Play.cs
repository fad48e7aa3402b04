using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh program would: no stored settings, the scripts' statics at their
/// start values. Scenes are built by example/'s builders and driven through the host calls.
/// </summary>
public abstract class Play
{
    protected Play()
    {
        Scenes.Register();
        PlayerPrefs.DeleteAll();
        PlayerFire.isPause = PlayerFire.level_menu = PlayerFire.Fire = PlayerFire.Tank_Texture = false;
        SniperEnemyAI.enemiesStop = StaticEnemyAI.bloodTexture1 = false;
        Menu.selectedLevel = 0;
        AudioListener.volume = 1;
        Host.quit = false;
        Host.time = 0;
    }

    protected static void Scene(int index)
    {
        Host.Load(index);
        Host.Wait(0);
        Host.log.Clear();
    }

    protected static PlayerFire Player { get { return (PlayerFire)Object("Player").GetComponent(typeof(PlayerFire)); } }

    protected static GameObject Object(string name) { return Host.objects.Find(o => o.name == name); }

    /// <summary>Taps the middle of the nth button of the last GUI pass whose line starts so.</summary>
    protected static void Press(string button, int nth = 0)
    {
        var line = Host.gui.Where(l => l.StartsWith("button " + button)).ElementAt(nth);
        var r = line.Substring(line.IndexOf('(') + 1).Split(')')[0].Split(", ").Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray();
        Host.Tap(r[0] + r[2] / 2, r[1] + r[3] / 2);
        Host.Wait(0);
    }

    protected static void Key(KeyCode key)
    {
        Host.Key(key);
        Host.Wait(0);
    }

    /// <summary>One touch on the mission's fire button.</summary>
    protected static void Fire()
    {
        Host.Touch(1170, 160, 0);
        Host.Wait(0);
    }

    protected static bool Drawn(string what) { return Host.gui.Any(l => l.StartsWith(what)); }

    /// <summary>Runs the frames of that many seconds and counts the objects of that name made meanwhile.</summary>
    protected static int Spawned(string name, float seconds)
    {
        var seen = new HashSet<GameObject>(Host.objects);
        var count = 0;
        for (var i = 0; i < seconds / Time.deltaTime; i++)
        {
            Host.Frame();
            count += Host.objects.Count(o => o.name == name && seen.Add(o));
        }
        return count;
    }
}
