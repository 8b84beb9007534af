// Stand-in for the Unity player executable: boots the game, then carries out typed commands from standard input, one a
// line, running frames while it waits for the next. `--no-servers` leaves the servers stand-in out; end of input quits.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using UnityEngine;

namespace PlayerHost;

public static class Program
{
    public static void Main(string[] args)
    {
        Host.Boot(!args.Contains("--no-servers"));
        var lines = new BlockingCollection<string>();
        new Thread(() =>
        {
            for (string l; (l = Console.ReadLine()) != null;) lines.Add(l);
            lines.CompleteAdding();
        }) { IsBackground = true }.Start();
        while (!lines.IsCompleted)
        {
            if (!lines.TryTake(out string line, 33)) { Engine.Frame(1f / 30f); continue; }
            string output = Host.Run(line);
            if (output == null) break;
            Console.Out.Write(output);
        }
        Console.Out.Flush();
        Environment.Exit(0);
    }
}
