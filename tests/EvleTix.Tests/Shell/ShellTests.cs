/*
 * Checks the app shell through the same command-driven device. It covers the first screen, drawer
 * navigation, tool lists and search, hiding pro tools, the pro and trial dialogs, and recent and
 * favourite tools kept across restarts. It also covers outside actions, the notification
 * permission, a bad stored language and array round trips under a decimal-comma culture. Passing
 * the same data directory to Start twice is what lets the second start see the first one's saved
 * lists.
 */
using Xunit;
using Android.StandIn;
using static EvleTix.Tests.Shell.ShellDevice;

namespace EvleTix.Tests.Shell;

/// <summary>The start, the drawer, tool lists, the pro check and what is kept across runs (issue 8).</summary>
public class ShellTests
{
    [Fact]
    public void Start_ShowsDrawerFreeNoticeAndEmptyFavourites()
    {
        // The app opens on MainActivity with the drawer showing All tools, and one back closes it
        // onto the empty Favourite list.
        var screen = Start();
        Assert.IsType<MainActivity>(Device.Activity);
        Assert.Contains("#vgProVersionWaringStore \"Free version\"", screen);
        Assert.Contains("#tvTitle \"All tools\"", screen);
        screen = Run("back");
        Assert.Contains("#toolBar \"Favourite\"", screen);
        Assert.Contains("No favourite tools yet", screen);
    }

    [Fact]
    public void ToolLists_GroupInOrder_AllSortedByTitle_SearchFilters()
    {
        Start();
        // Tools inside a group keep their own order, not an alphabetical one, while All tools is
        // sorted by title.
        Assert.Equal(new[] { "Bar table", "Bar calculator", "Stirrups calculator", "Mesh weight", "Bars weight", "Bars count" },
            ToolTitles(Nav("Structural engineering", "Steel bars")));
        var all = ToolTitles(Nav("All tools"));
        Assert.True(all.Length > 100);
        Assert.Equal(all.OrderBy(t => t), all);
        // "bar c" is not a substring of "Bars count", so search is not a single plain substring
        // match.
        Assert.Equal(new[] { "Bar calculator", "Bars count" }, ToolTitles(Run("type #action_search bar c")));
    }

    [Fact]
    public void HideProTools_LeavesOnlyFreeToolsInLists()
    {
        Start();
        Nav("Options");
        Run("tap Hide professional tools", "back");
        // Two of the six Steel bars tools are free and stay listed.
        Assert.Equal(new[] { "Mesh weight", "Bars count" }, ToolTitles(Nav("Structural engineering", "Steel bars")));
    }

    [Fact]
    public void ProTool_WithoutLicence_ShowsProMessage_LeadingToPurchase()
    {
        Start();
        Nav("All tools");
        var screen = Run("tap Bar calculator");
        Assert.Contains("-- dialog: Bar calculator", screen);
        Assert.Contains("This tool is available in the professional version.", screen);
        Run("tap Get the pro version");
        Assert.IsType<PurchaseActivity>(Device.Activity);
    }

    [Fact]
    public void TrialPeriodEntry_ShowsNoticeThenAllTools()
    {
        Start();
        var screen = Nav("Trial period");
        Assert.Contains("-- dialog: Information", screen);
        Assert.Contains("You are in the trial period", screen);
        screen = Run("tap Close");
        Assert.Contains("#toolBar \"All tools\"", screen);
        Assert.Contains("#txtToolTitle \"Acceleration\"", screen);
        // Each button runs its own action once; back runs the negative one.
        int yes = 0, no = 0;
        foreach (var command in new[] { "tap Yes", "tap No", "back" })
        {
            // The dialog is shown on MainActivity, and Settle lets it appear before the command
            // runs.
            MessageHelper.ShowDialogMessage(Global.MainActivity, "Sure?", null, "Yes", () => yes++, "No", () => no++);
            Device.Settle(1000);
            Run(command);
        }
        // Yes ran once, and No and back each ran the negative action, two times in all.
        Assert.Equal((1, 2), (yes, no));
    }

    [Fact]
    public void Recent_InOrderOfUse_LongPressOpensPreviousTool()
    {
        Start();
        Nav("Mathematics", "Algebra");
        Run("tap Fraction");
        Nav("Structural engineering", "Steel bars");
        Run("tap Mesh weight");
        // Recent lists the newest first, and a long tap on Recent opens the tool used before the
        // current one.
        Assert.Equal(new[] { "Mesh weight", "Fraction" }, ToolTitles(Nav("Recent")));
        var screen = Run("home", "longtap Recent");
        Assert.Contains("#toolBar \"Fraction\"", screen);
    }

    [Fact]
    public void BackButton_ClosesDrawer_ReturnsToList_OpensDrawerAtRoot_ThenExits()
    {
        Start();
        Assert.Contains("#toolBar \"Favourite\"", Run("back"));
        Nav("Structural engineering", "Steel bars");
        Assert.Contains("#toolBar \"Bars count\"", Run("tap Bars count"));
        Assert.Contains("#toolBar \"Steel bars\"", Run("back"));
        // Back from a group list opens the drawer at its root, and one more back leaves the app.
        Assert.Contains("#lstNavigation", Run("back"));
        Assert.Contains("no app on the screen", Run("back"));
    }

    [Fact]
    public void FavouritesAndRecents_KeptAfterRestart()
    {
        var data = NewDataDir();
        Start(data);
        Nav("Structural engineering", "Steel bars");
        // Mesh weight is marked as a favourite and the backs close the app, so the second Start on
        // the same directory must read it back.
        Run("tap Mesh weight", "menu Favourite", "back", "back", "back");
        Start(data);
        Assert.Equal(new[] { "Mesh weight" }, ToolTitles(Run("back")));
        Assert.Equal(new[] { "Mesh weight" }, ToolTitles(Nav("Recent")));
    }

    [Fact]
    public void DrawerActions_CalculatorVoteShare_GoOutsideTheApp()
    {
        Start();
        // No calculator app is on the device, so a toast shows instead.
        Assert.Contains("toast: \"Calculator not found\"", Nav("Calculator"));
        Assert.Contains("opened: Intent { act=android.intent.action.VIEW dat=https://play.google.com/store/apps/details?id=com.zenvovan.evletix", Nav("Rate the app"));
        var share = Nav("Share");
        Assert.Contains("android.intent.action.SEND", share);
        Assert.Contains("details?id=com.zenvovan.evletix", share);
        Assert.Contains("http://www.toolsite.example/apps/evletix/", share);
    }

    [Fact]
    public void FirstStart_RequestsNotificationPermission()
    {
        Start();
        // The first start requests PostNotifications and records that the first check is done.
        Assert.Contains(Android.Manifest.Permission.PostNotifications, Host.Permissions);
        Assert.True(Options.CanShowNotifications);
        Assert.False(Options.IsFirstTimeCheckNotificationsPermission);
    }

    [Fact]
    public void Options_UnknownLanguageGoesBackToSystem()
    {
        Start();
        // "7" matches no language, and MaintainOptions resets it to System.
        AndroidX.Preference.PreferenceManager.GetDefaultSharedPreferences(Android.App.Application.Context).Edit().PutString("Language", "7").Commit();
        Options.MaintainOptions();
        Assert.Equal(Options.LanguageEnum.System, Options.Language);
    }

    [Fact]
    public void Helper_ArraysReadBackInADecimalCommaCulture()
    {
        var culture = System.Globalization.CultureInfo.CurrentCulture;
        try
        {
            // German culture writes decimals with a comma, yet serialised arrays still read back
            // exactly. The culture is restored in finally so that later tests are unaffected.
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            Assert.Equal(new[] { 1.5, -0.25 }, Helper.DeserializeArray1D(Helper.SerializeArray(new[] { 1.5, -0.25 })));
            Assert.Equal(new[,] { { 1.5 }, { 2.25 } }, Helper.DeserializeArray2D(Helper.SerializeArray(new[,] { { 1.5 }, { 2.25 } })));
        }
        finally { System.Globalization.CultureInfo.CurrentCulture = culture; }
    }
}
