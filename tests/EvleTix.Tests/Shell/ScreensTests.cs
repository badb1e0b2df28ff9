/*
 * Drives the app's screens through typed commands and checks the rendered screen text. It covers
 * options changes, the about, purchase, gift and update screens, the bar and stirrup calculators,
 * the bar-group dialog and the device info screen. Each test calls Start with a fresh data
 * directory, then moves with Nav and Run. Text and Device.Find read single views, and
 * Device.Activity shows which screen is in front. Calculators and the dialog that sit behind a pro
 * check are opened directly with their intent extras.
 */
using Xunit;
using Android.Content;
using Android.StandIn;
using EvleTix.Library.Concrete.BarCalculator;
using static EvleTix.Tests.Shell.ShellDevice;

namespace EvleTix.Tests.Shell;

/// <summary>The screens the code starts: options, about, purchase, gift, update, calculators, test activation (issue 9).</summary>
public class ScreensTests
{
    [Fact]
    public void Options_UnitChange_ShowsInOpenToolOnReturn()
    {
        Start();
        Nav("Structural engineering", "Steel bars");
        Assert.Contains("#lblUnit \"m²\"", Run("tap Mesh weight"));
        Nav("Options");
        // Changing length to cm in Options and going back returns to the open Mesh weight tool,
        // whose unit now reads cm² instead of m².
        var screen = Run("tap Length", "tap cm", "back");
        Assert.Contains("#toolBar \"Mesh weight\"", screen);
        Assert.Contains("#lblUnit \"cm²\"", screen);
    }

    [Fact]
    public void Options_Language_RecreatesMainInArabicRightToLeft_AndEnglishAgain()
    {
        Start();
        Nav("Options");
        // Choosing Arabic recreates MainActivity in that language, laid out right to left.
        var screen = Run("tap Language", "tap العربية", "back");
        Assert.IsType<MainActivity>(Device.Activity);
        Assert.StartsWith("== MainActivity — المفضلة (right to left)", screen);
        Assert.True(Helper.IsRightToLeft(Device.Activity));
        Assert.Contains("#tvTitle \"كل الأدوات\"", screen);
        Assert.Contains("#vgProVersionWaringStore \"النسخة المجانية\"", screen);
        // Switching back reaches the same items by their Arabic labels.
        screen = Run("tap الخيارات", "tap اللغة", "tap English", "back");
        Assert.StartsWith("== MainActivity — Favourite\n", screen);
        Assert.False(Helper.IsRightToLeft(Device.Activity));
        Assert.Contains("#tvTitle \"All tools\"", screen);
    }

    [Fact]
    public void Options_ActivationCode_IsCheckedOnRecreate_AndRefused()
    {
        Start();
        Nav("Options");
        // The typed code is stored in Options but fails the check, so the app stays free.
        var screen = Run("tap Activation code", "type @0 0123456789ABCDEF", "tap OK", "back");
        Assert.Equal("0123456789ABCDEF", Options.ActivationCode);
        Assert.False(Global.IsProVersion);
        Assert.Contains("#vgProVersionWaringStore \"Free version\"", screen);
    }

    [Fact]
    public void Purchase_TwoCodes_RecreateMainWhileStopped_MainComesBackAsLeft()
    {
        Start();
        Nav("Purchase");
        // Two activation attempts come before home, and back afterwards brings MainActivity up
        // again in English on Favourite.
        Run("type #txtActivationCode 1111", "tap Activate", "type #txtActivationCode 2222", "tap Activate", "home");
        Assert.StartsWith("== MainActivity — Favourite\n", Run("back"));
    }

    [Fact]
    public void About_ShowsVersionLicenceLinks_AndOpensQUAVEBEXApp()
    {
        Start();
        Nav("About");
        Assert.Equal("Version 2.0", Text("#lblVersion"));
        Assert.Equal("Free version", Text("#lblLicense"));
        // Website opens a VIEW intent outside the app, and the app entry opens its own about
        // screen.
        Assert.Contains("opened: Intent { act=android.intent.action.VIEW dat=http://www.toolsite.example }", Run("tap Website"));
        var screen = Run("tap QUAVEBEX Column");
        Assert.IsType<AboutQUAVEBEXStructureActivity>(Device.Activity);
        Assert.Contains("#lblTitle \"QUAVEBEX Column\"", screen);
        Assert.Contains("Interaction diagrams", screen);
    }

    [Fact]
    public void Purchase_ShowsMobileCode_SendsIt_AndRefusesATypedCode()
    {
        Start();
        Nav("Purchase");
        var code = Text("#txtMobileCode");
        // The mobile code is ten uppercase hex digits. It goes out as the SMS body, and the call
        // button starts a DIAL intent.
        Assert.Matches("^[0-9A-F]{10}$", code);
        Assert.Contains("dat=sms:+10000000000 sms_body=EvleTix: " + code, Run("tap Send by SMS"));
        Assert.Contains("act=android.intent.action.DIAL", Run("tap Call the developer"));
        // Typing the mobile code itself as the activation code gets stored yet refused, and the
        // screen stays on Purchase.
        var screen = Run("type #txtActivationCode " + code, "tap Activate");
        Assert.Contains("toast: \"The activation code is wrong.\"", screen);
        Assert.IsType<PurchaseActivity>(Device.Activity);
        Assert.Equal(code, Options.ActivationCode);
        Assert.False(Activation.CheckProActivationCode());
    }

    [Fact]
    public void Gift_ShowsWhatTheCheckSays_NoSiteNoGift()
    {
        Start();
        Nav("Gift");
        // The wait gives the gift check time to finish before the label is read.
        Run("wait 300");
        Assert.Equal("No gift is available now", Text("#lblResult"));
    }

    [Fact]
    public void DownloadUpdate_ShowsAnnouncedVersion_AndLeadsToStore()
    {
        Start();
        // Setting 21 as the latest version, against an installed 20, makes the update screen show
        // both numbers.
        Options.LatestDetectedVersionCode = 21;
        ActivityStarterHelper.StartDownloadUpdateActivity(Device.Activity);
        Run("screen");
        Assert.IsType<DownloadUpdateActivity>(Device.Activity);
        Assert.Equal(("20", "21"), (Text("#lblInstalledVersion"), Text("#lblNewVersion")));
        Assert.Contains("dat=https://play.google.com/store/apps/details?id=com.zenvovan.evletix", Run("tap #btnStore"));
    }

    [Fact]
    public void BarsCalculator_BehindProCheck_FillsTheAreaItIsGiven()
    {
        Start();
        // Started as StartBarsCalculatorActivity does once its pro check passes.
        Device.Activity.StartActivity(new Intent(Device.Activity, typeof(BarsCalculatorActivity)).PutExtra("bar_area", 500.0));
        var screen = Run("screen");
        Assert.IsType<BarsCalculatorActivity>(Device.Activity);
        Assert.Equal("5", Device.Find<EvleTix.Controls.NumericWithUnit>("#numArea").ValueString);
        // The smallest group of Ø12/Ø14 covering 5 cm²: 2 × 1.131 + 2 × 1.539 = 5.34 cm².
        Assert.Contains("#Text1 \"01)  2Ø12 + 2Ø14 = 5.34 cm²\"", screen);
    }

    [Fact]
    public void StirrupsCalculator_FillsLegsAndStepItIsGiven()
    {
        Start();
        // Started as StartStirrupsCalculatorActivity does once its pro check passes.
        Device.Activity.StartActivity(new Intent(Device.Activity, typeof(StirrupsCalculatorActivity)).PutExtra("stirrups_area", 400.0).PutExtra("step", 100.0));
        var screen = Run("screen");
        Assert.IsType<StirrupsCalculatorActivity>(Device.Activity);
        // The 100 mm step shows as 10 in cm.
        Assert.Equal("10", Device.Find<EvleTix.Controls.NumericWithUnit>("#numStep").ValueString);
        // 400 mm² over Ø8 legs (50.3 mm² each) is 8 legs, 4 stirrups.
        Assert.Contains("\"4\" (4/6", screen);
    }

    [Fact]
    public void ChooseBarsArea_ShowsAreaAndHandsBackTheGroup()
    {
        Start();
        BarsGroup? chosen = null;
        // Opened as StartChooseBarsAreaDialog does once its pro check passes.
        new ChooseBarsAreaDialog(Device.Activity, g => chosen = g, new BarsGroup(2, 12, 0, 12)).Show();
        // 2Ø12 is kept and the second kind becomes 1Ø16: 2 × 113.10 + 201.06 = 427.26 mm², shown
        // as 4.273 cm².
        var screen = Run("type #txtNo2 1", "pick #cmbDia2 16");
        Assert.Contains("#txtNo1 \"2\"", screen);
        Assert.Equal("4.273", Text("#lblArea").Split(' ')[0]);
        // OK hands the edited group to the callback.
        Run("tap OK");
        Assert.Equal(new BarsGroup(2, 12, 1, 16), chosen);
    }

    [Fact]
    public void TestVersionActivation_RefusesNumbersThatDoNotCheck()
    {
        Start();
        Device.Activity.StartActivityForResult(new Intent(Device.Activity, typeof(TestVersionActivationActivity)), 0);
        // Numbers that do not check give the wrong-code toast and leave the screen open.
        var screen = Run("screen", "type #txtUserNumber 1001", "type #txtActivationNumber 12345678", "tap Activate");
        Assert.Contains("toast: \"The activation code is wrong.\"", screen);
        Assert.IsType<TestVersionActivationActivity>(Device.Activity);
    }

    [Fact]
    public void InfoActivity_ShowsTheDeviceValues()
    {
        Start();
        Device.Activity.StartActivity(new Intent(Device.Activity, typeof(InfoActivity)));
        Run("screen");
        // Model and mobile code match what Serial returns, and the device id field is not empty.
        Assert.Equal(Serial.GetModel(), Text("#editTextModel"));
        Assert.Equal(Serial.GetMobileCode(), Text("#editTextMobileCode"));
        Assert.False(string.IsNullOrEmpty(Text("#editTextAndroidId")));
    }
}
