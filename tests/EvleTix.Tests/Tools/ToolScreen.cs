// Drives one tool on the stand-in device as a person does: open it, type into its boxes, read what it shows.
using System.Globalization;
using Android.StandIn;
using Android.Views;
using Android.Widget;
using EvleTix.Tools;
using Xunit;

namespace EvleTix.Tests.Tools;

static class ToolScreen
{
    static int runs;

    internal static string NewDataDir() => Path.Combine(Path.GetTempPath(), "evletix-tools-" + Environment.ProcessId + "-" + runs++);

    /// <summary>
    /// Starts the device and opens the tool as MainActivity.ToolItemClicked does; a pro tool opens the way that method goes on
    /// once its check has passed.
    /// </summary>
    internal static void Open(string tool, string dataDir = null) => Open(Enum.Parse<ToolsEnum>(tool), dataDir);

    internal static void Open(ToolsEnum id, string dataDir = null)
    {
        Device.Start(dataDir ?? NewDataDir());
        Ok(Device.Run("back"));
        OpenAgain(id);
    }

    internal static void OpenAgain(ToolsEnum id)
    {
        ToolItem tool = Global.Data.Tools.GetToolByID(id);
        if (tool.IsProTool)
        {
            var transaction = Global.MainActivity.SupportFragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.frmPlace, _ToolManager.GetToolFragment(tool));
            transaction.AddToBackStack(null);
            transaction.Commit();
            Global.AddToolToRecent(id);
        }
        else
            Global.MainActivity.ToolItemClicked(null, tool);
        Assert.Null(Device.Settle(3000));
    }

    internal static string Ok(string screen)
    {
        Assert.False(screen.StartsWith("error") || screen.StartsWith("app error"), screen);
        return screen;
    }

    static List<View> Views(View v, List<View> list)
    {
        if (v.Visibility != ViewStates.Visible) return list;
        list.Add(v);
        if (v is ViewGroup g && v is not Spinner)
            for (int i = 0; i < g.ChildCount; i++) Views(g.GetChildAt(i), list);
        return list;
    }

    /// <summary>
    /// The boxes a target names, in screen order: "#id" (that box, or the boxes inside and after that view), or a label's
    /// text, "label@2" for the second such label; the first box is the one the device's `type` finds.
    /// </summary>
    internal static IEnumerable<EditText> Boxes(string target)
    {
        var views = Views(Device.Activity.FindViewById(Resource.Id.frmPlace), new List<View>());
        int at = target.LastIndexOf('@'), nth = at > 0 ? int.Parse(target[(at + 1)..]) : 1;
        string key = at > 0 ? target[..at] : target;
        int index = views.FindIndex(v => key.StartsWith('#') ? v.Id == IdOf(key[1..]) : v is TextView tv && !(v is EditText) && tv.Text == key && --nth == 0);
        Assert.True(index >= 0, "no " + target + " on the screen:\n" + Device.Screen());
        return views.Skip(index).OfType<EditText>();
    }

    internal static EditText Box(string target) => Boxes(target).First();

    /// <summary>Taps the check box in the row a label names.</summary>
    internal static void Tick(string label)
    {
        var row = (View)Box(label).Parent;
        Views(row, new List<View>()).OfType<CheckBox>().First().PerformClick();
        Assert.Null(Device.Settle(2000));
    }

    internal static string Text(int id) => Device.Activity.Resources.GetString(id);

    static int IdOf(string name) => Host.ResourceId("id", name);

    internal static TextView View(string id) => Device.Activity.FindViewById<TextView>(IdOf(id));

    /// <summary>Types each "target=value" of a ";"-separated list in order; "target=x,y" fills the target's two boxes.</summary>
    internal static void Type(string inputs)
    {
        foreach (var (target, value) in Pairs(inputs))
            foreach (var (box, text) in Boxes(target).Zip(value.Split(',')))
            {
                Assert.True(box.Enabled && box.Focusable, target + " is read-only");
                box.Text = text;
                Assert.Null(Device.Settle(2000));
            }
    }

    /// <summary>A NumericWithUnit's value in the library's units (N, mm).</summary>
    internal static double Std(string id) => Device.Activity.FindViewById<EvleTix.Controls.NumericWithUnit>(IdOf(id)).Value;

    /// <summary>Checks a NumericWithUnit's value, which it reads back from the digits it shows (so to 0.3 %).</summary>
    internal static void ExpectStd(string id, double want) =>
        Assert.True(Math.Abs(Std(id) - want) <= 3e-3 * Math.Abs(want), id + " is " + Std(id) + ", expected " + want);

    internal static void Pick(string target, string item) => Ok(Device.Run("pick " + target + " " + item));

    internal static double Number(string text) => double.Parse(text, NumberStyles.Any, CultureInfo.InvariantCulture);

    /// <summary>Checks each "target=number" ("target=x,y" for two boxes) of a ";"-separated list to within the digits shown
    /// or 0.02 %.</summary>
    internal static void Expect(string expected)
    {
        foreach (var (target, values) in Pairs(expected))
            foreach (var (box, value) in Boxes(target).Zip(values.Split(',')))
            {
                string shown = box.Text;
                double want = Number(value);
                int dot = shown.IndexOf('.');
                double digit = dot < 0 ? 0 : Math.Pow(10, dot - shown.Length + 1);
                Assert.True(shown != "" && Math.Abs(Number(shown) - want) <= Math.Max(2e-4 * Math.Abs(want), digit / 2) + 1e-9, target + " shows \"" + shown + "\", expected " + value);
            }
    }

    static IEnumerable<(string, string)> Pairs(string list) =>
        list.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=')).Select(p => (p[0].Trim(), p[1].Trim()));
}
