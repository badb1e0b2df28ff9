using Xunit;
using System.Text.RegularExpressions;
using Android.StandIn;

namespace EvleTix.Tests.Shell;

/// <summary>Drives the stand-in device the way a person does, from the app's start.</summary>
static class ShellDevice
{
    internal static string NewDataDir() => Path.Combine(Path.GetTempPath(), "evletix-shell-" + Guid.NewGuid().ToString("N"));

    /// <summary>Starts the app; the device waits for the splash screen to hand over to MainActivity.</summary>
    internal static string Start(string dataDir = null) => Device.Start(dataDir ?? NewDataDir());

    /// <summary>Runs the commands one by one and returns the last screen; a failed command fails the test.</summary>
    internal static string Run(params string[] commands)
    {
        string screen = null;
        foreach (var c in commands)
        {
            screen = Device.Run(c);
            Assert.True(screen.StartsWith("=="), c + "\n" + screen);
        }
        return screen;
    }

    /// <summary>Opens the drawer with the toolbar button and taps the entries (a group, then its child).</summary>
    internal static string Nav(params string[] entries) => Run(entries.Select(e => "tap " + e).Prepend("home").ToArray());

    internal static string[] ToolTitles(string screen) =>
        Regex.Matches(screen, "#txtToolTitle \"([^\"]*)\"").Select(m => m.Groups[1].Value).ToArray();

    internal static string Text(string target) => Device.Find<Android.Widget.TextView>(target)?.Text;
}
