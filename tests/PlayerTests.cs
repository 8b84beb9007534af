// The start: the Player process, fed typed commands on standard input, opens the town and acts on it.
using System.Diagnostics;
using System.IO;
using PlayerHost;
using Xunit;

public class PlayerTests
{
    [Fact]
    public void PipedCommandsOpenTheTownAndClickIt()
    {
        TestHost.Boot(); // servers stand-in in this process on the settings' ports; the Player joins them
        var psi = new ProcessStartInfo("dotnet", "\"" + typeof(Host).Assembly.Location + "\" --no-servers")
        {
            RedirectStandardInput = true, RedirectStandardOutput = true,
            WorkingDirectory = Directory.GetCurrentDirectory(), // the repository root (TestHost)
        };
        using var p = Process.Start(psi);
        p.StandardInput.Write("show\nclick WebTownUI/bottom/btnHero\nclick nowhere\nnotify SOME_NOTE 7\n");
        p.StandardInput.Close(); // end of input quits
        string output = p.StandardOutput.ReadToEnd();
        Assert.True(p.WaitForExit(30000));
        Assert.Contains("UIRoot/WebTownUI/bottom/btnHero  button sprite=town_button_hero listener", output);
        Assert.Contains("[notify] SHOW_HERO_PANEL", output);
        Assert.Contains("[host] no active object nowhere", output);
        Assert.Contains("[notify] SOME_NOTE 7", output);
    }
}
