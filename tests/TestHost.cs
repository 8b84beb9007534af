// Shared test helper: boots the game in-process as the Player does (servers stand-in, boot object, frames until idle)
// and drives it with the Player's commands. The engine is one global loop, so tests run one at a time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using PlayerHost;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public static class TestHost
{
    static readonly List<string> log = new List<string>();
    static bool hooked;

    /// <summary>Tests run from the repository root, where the game finds Resources/ (wherever the build output is).</summary>
    [ModuleInitializer]
    internal static void FromRepoRoot() { Directory.SetCurrentDirectory(Path.GetDirectoryName(Path.GetDirectoryName(Here()))); }
    static string Here([CallerFilePath] string path = "") { return path; }

    /// <summary>Boots once per test run; later calls only settle.</summary>
    public static void Boot()
    {
        if (!hooked)
        {
            hooked = true;
            Debug.logged += l => { lock (log) log.Add(l); };
            GameConfig.Load();
            // Another run (a Player, other tests) may hold the settings' ports: then the servers take free ones.
            if (Port(GameConfig.GAMEPORT) == 0 || Port(GameConfig.BINDPORT) == 0 || Port(new Uri(GameConfig.HOST).Port) == 0)
            {
                portsMoved = true;
                GameConfig.GAMEPORT = Port(0);
                GameConfig.BINDPORT = Port(0);
                GameConfig.HOST = "http://" + GameConfig.IP + ":" + Port(0) + "/";
            }
        }
        Host.Boot();
        Host.Settle();
    }

    /// <summary>True when the servers run on free ports instead of the settings' ones.</summary>
    public static bool portsMoved;

    /// <summary>The port (a free one for 0) if it can be bound on 127.0.0.1 now, else 0.</summary>
    static int Port(int port)
    {
        try
        {
            var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, port);
            l.Start();
            port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }
        catch (System.Net.Sockets.SocketException) { return 0; }
    }

    /// <summary>Debug lines logged since the last ClearLog (e.g. "[notify] NAME").</summary>
    public static string[] Log { get { lock (log) return log.ToArray(); } }
    public static void ClearLog() { lock (log) log.Clear(); }
    public static bool Logged(string part) { return Array.Exists(Log, l => l.Contains(part)); }

    public static void Settle() { Host.Settle(); }
    /// <summary>Runs game time in 1/30 s frames without sleeping.</summary>
    public static void Wait(float seconds) { Host.Wait(seconds, false); }
    public static GameObject Find(string path) { return Host.Find(path); }
    public static T Find<T>(string path) where T : Component
    {
        var go = Host.Find(path);
        return go == null ? null : go.GetComponent<T>();
    }
    public static string Show() { return Host.Show(); }

    /// <summary>Runs a Player command; a "[host]" answer (no such object, nothing took it) fails the test.</summary>
    public static string Run(string command)
    {
        string output = Host.Run(command) ?? "";
        if (output.StartsWith("[host]")) throw new InvalidOperationException(output.Trim());
        return output;
    }
    public static void Click(string path) { Run("click " + path); }
    public static void Press(string path, bool on) { Run("press " + path + (on ? " on" : " off")); }
    public static void Type(string path, string text) { Run("type " + path + " " + text); }
    public static void Notify(string name, object body = null)
    {
        PureMVC.Patterns.Facade.Instance.SendNotification(name, body);
        Host.Settle();
    }
}
