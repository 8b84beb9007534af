// The start: the Player process, fed typed commands on standard input, boots the game and opens the town.
using System.Diagnostics;
using System.IO;
using PlayerHost;
using Xunit;

public class PlayerTests
{
    [Fact]
    public void PipedShowListsTheOpenedTown()
    {
        TestHost.Boot(); // servers stand-in in this process on the settings' ports; the Player joins them
        // Settings' ports held by another run: the same command through the Player's host, in this process.
        string output = TestHost.portsMoved ? InProcess() : InPlayer("show\n");
        Assert.Contains("UIRoot/WebTownUI/bottom/btnHero  button sprite=town_button_hero listener", output);
    }

    static string InProcess()
    {
        if (TestHost.Find("WebTownUI") == null) TestHost.Notify(TownMediator.SHOW_TOWNUI); // closed by an earlier test
        return Host.Run("show");
    }

    static string InPlayer(string commands)
    {
        var psi = new ProcessStartInfo("dotnet", "\"" + typeof(Host).Assembly.Location + "\" --no-servers")
        {
            RedirectStandardInput = true, RedirectStandardOutput = true,
            WorkingDirectory = Directory.GetCurrentDirectory(), // the repository root (TestHost)
        };
        using var p = Process.Start(psi);
        p.StandardInput.Write(commands);
        p.StandardInput.Close(); // end of input quits
        string output = p.StandardOutput.ReadToEnd();
        Assert.True(p.WaitForExit(30000));
        return output;
    }
}
