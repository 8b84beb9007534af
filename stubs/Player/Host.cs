// Stand-in for the Unity player's host side: boots the game object, runs frames until idle, and carries out the typed
// commands (show, click, press, type, wait, notify, quit) on the UI object tree.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;

namespace PlayerHost;

public static class Host
{
    static bool booted;

    /// <summary>Loads the settings (unless loaded), starts the servers stand-in (unless told not to), creates the boot object, settles.</summary>
    public static void Boot(bool startServers = true)
    {
        if (booted) return;
        if (GameConfig.platformData == null) GameConfig.Load();
        if (startServers) Servers.Program.StartAll();
        booted = true;
        var main = new GameObject("GameMain").AddComponent<GameMain>();
        Func<bool> booting = () => main && !main.started;
        Engine.idleChecks.Add(booting);
        Settle();
        Engine.idleChecks.Remove(booting);
    }

    /// <summary>Runs frames in real-time steps until every Engine.idleChecks is done (at least two frames, at most 10 s).</summary>
    public static void Settle()
    {
        const float cap = 10f;
        var clock = System.Diagnostics.Stopwatch.StartNew();
        double last = 0;
        for (int n = 0; ; n++)
        {
            double now = clock.Elapsed.TotalSeconds;
            Engine.Frame(Mathf.Clamp((float)(now - last), 0.001f, 0.1f));
            last = now;
            if (n > 0 && Engine.Idle) return;
            if (now > cap) { Debug.LogWarning("still waiting after " + cap + " s"); return; }
            Thread.Sleep(2);
        }
    }

    /// <summary>Runs frames of 1/30 s for that much game time (at real-time pace if asked), then settles.</summary>
    public static void Wait(float seconds, bool realTime = true)
    {
        var clock = System.Diagnostics.Stopwatch.StartNew();
        for (int i = 1; i <= Mathf.RoundToInt(seconds * 30f); i++)
        {
            Engine.Frame(1f / 30f);
            if (realTime) Thread.Sleep(Math.Max(0, (int)(i * 1000 / 30 - clock.ElapsedMilliseconds)));
        }
        Settle();
    }

    public static string PathOf(GameObject go)
    {
        return go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;
    }
    static IEnumerable<GameObject> Active()
    {
        return Engine.Roots.SelectMany(r => r.GetComponentsInChildren<Transform>()).Select(t => t.gameObject);
    }

    /// <summary>An active object by its full path, else the first active one whose path ends with "/" + path.</summary>
    public static GameObject Find(string path)
    {
        path = path.Trim().Trim('/');
        var all = Active().ToList();
        return all.FirstOrDefault(g => PathOf(g) == path) ?? all.FirstOrDefault(g => PathOf(g).EndsWith("/" + path));
    }

    /// <summary>What `show` prints: each active UI object with its path and what it shows, one a line.</summary>
    public static string Show()
    {
        var sb = new StringBuilder();
        foreach (var g in Active())
        {
            var parts = g.GetComponents<Component>().Select(c => c switch
            {
                UILabel l => "\"" + (l.text ?? "").Replace("\n", "\\n") + "\"",
                UISprite s => "sprite=" + s.spriteName + (s.fillAmount < 1f ? " fill=" + F(s.fillAmount) : ""),
                UIToggle t => "toggle=" + (t.value ? "on" : "off"),
                UIProgressBar p => "value=" + F(p.value),
                UIInput i => "input=\"" + i.value + "\"",
                UIButton => "button",
                UIEventListener e when e.onClick != null || e.onPress != null => "listener",
                _ => null,
            }).Where(p => p != null).ToList();
            if (parts.Count > 0) sb.Append(PathOf(g)).Append("  ").Append(string.Join(" ", parts)).Append('\n');
        }
        return sb.ToString();
    }
    static string F(float v) { return v.ToString("0.00", CultureInfo.InvariantCulture); }

    /// <summary>Carries out one typed command and settles; returns what it prints, or null for quit.</summary>
    public static string Run(string line)
    {
        var words = line.Trim().Split(new[] { ' ' }, 2);
        string cmd = words[0], rest = words.Length > 1 ? words[1].Trim() : "", result = "";
        try
        {
            switch (cmd)
            {
                case "": return "";
                case "quit": return null;
                case "show": return Show();
                case "wait": Wait(float.Parse(rest, CultureInfo.InvariantCulture)); return "";
                case "notify":
                    var a = rest.Split(new[] { ' ' }, 2);
                    object body = a.Length < 2 ? null : int.TryParse(a[1], out int n) ? n : a[1].Trim();
                    PureMVC.Patterns.Facade.Instance.SendNotification(a[0], body);
                    break;
                case "click": case "press": case "type": result = Input(cmd, rest); break;
                default: return "[host] unknown command: " + cmd + "\n";
            }
        }
        catch (Exception e) { result = "[host] " + cmd + " failed: " + (e.InnerException ?? e) + "\n"; }
        Settle();
        return result;
    }

    static string Input(string cmd, string rest)
    {
        string path = rest, arg = null;
        if (cmd != "click")
        {
            int a = cmd == "press" ? rest.LastIndexOf(' ') : rest.IndexOf(' ');
            if (a < 0) return "[host] usage: " + cmd + " PATH " + (cmd == "press" ? "on|off" : "TEXT") + "\n";
            path = rest.Substring(0, a);
            arg = rest.Substring(a + 1);
        }
        var go = Find(path);
        if (go == null) return "[host] no active object " + path + "\n";
        if (cmd == "type")
        {
            var input = go.GetComponent<UIInput>();
            if (input == null) return "[host] " + path + " has no UIInput\n";
            input.value = arg;
            return "";
        }
        bool took = cmd == "click" ? UICamera.Notify(go, "OnClick", null) : UICamera.Notify(go, "OnPress", arg.Trim() == "on");
        return took ? "" : "[host] nothing on " + PathOf(go) + " takes " + cmd + "\n";
    }
}
