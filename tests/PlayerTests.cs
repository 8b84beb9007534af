// The start: the Player process, fed typed commands on standard input, opens the town and acts on it.
using System.Diagnostics;
using System.IO;
using System.Linq;
using PlayerHost;
using Xunit;

public class PlayerTests
{
    const string Commands = "show\nclick WebTownUI/bottom/btnHero\nclick nowhere\nnotify SOME_NOTE 7\n";

    [Fact]
    public void PipedCommandsOpenTheTownAndClickIt()
    {
        TestHost.Boot(); // servers stand-in in this process on the settings' ports; the Player joins them
        string output = TestHost.portsMoved ? InProcess() : InPlayer();
        Assert.Contains("UIRoot/WebTownUI/bottom/btnHero  button sprite=town_button_hero listener", output);
        Assert.Contains("[notify] SHOW_HERO_PANEL", output);
        Assert.Contains("[host] no active object nowhere", output);
        Assert.Contains("[notify] SOME_NOTE 7", output);
    }

    static string InPlayer()
    {
        var psi = new ProcessStartInfo("dotnet", "\"" + typeof(Host).Assembly.Location + "\" --no-servers")
        {
            RedirectStandardInput = true, RedirectStandardOutput = true,
            WorkingDirectory = Directory.GetCurrentDirectory(), // the repository root (TestHost)
        };
        using var p = Process.Start(psi);
        p.StandardInput.Write(Commands);
        p.StandardInput.Close(); // end of input quits
        string output = p.StandardOutput.ReadToEnd();
        Assert.True(p.WaitForExit(30000));
        return output;
    }

    // Settings' ports held by another run: the same commands through the Player's host, in this process.
    static string InProcess()
    {
        TestHost.ClearLog();
        string results = string.Concat(Commands.Split('\n').Select(Host.Run));
        return string.Join("\n", TestHost.Log) + "\n" + results;
    }
}
