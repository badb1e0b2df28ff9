/*
 * Launches the app's own screens, external apps and dialogs through Android intents, each from a
 * single static call. Internal screens use explicit intents, sometimes carrying extras under
 * string keys that the target activity must read back with the same names and types. External
 * actions (web page, share, SMS, dial, store, WhatsApp, calculator) use implicit or package-bound
 * intents, and most of them report failure by returning false instead of throwing. The three
 * steel-bar tools share one gate: outside the pro version they still open during the trial period
 * with a toast, and otherwise show the pro-tool dialog and stop.
 */
using System;
using Android.App;
using Android.Content;
using Android.Net;
using Android.Widget;
using EvleTix.Library.Concrete.BarCalculator;
using Java.Net;
using Uri = Android.Net.Uri;

namespace EvleTix
{
    static class ActivityStarterHelper
    {
        internal static void StartPurchaseActivity(Context context)
        {
            var intent = new Intent(context, typeof(PurchaseActivity));
            context.StartActivity(intent);
        }

        internal static void StartGetGiftActivity(Context context)
        {
            var intent = new Intent(context, typeof(GetGiftActivity));
            context.StartActivity(intent);
        }

        internal static void StartPreferencesActivity(Context context)
        {
            var intent = new Intent(context, typeof(PreferencesActivity));
            context.StartActivity(intent);
        }

		internal static void StartAboutActivity(Context context)
		{
			var intent = new Intent(context, typeof(AboutActivity));
			context.StartActivity(intent);
		}

		internal static void StartAboutQUAVEBEXStructureActivity(Context context, QUAVEBEXAppsEnum AppIndex)
		{
			var intent = new Intent(context, typeof(AboutQUAVEBEXStructureActivity));
			// The enum is stored as an int under the key "AppIndex", so the receiving activity has
			// to read it back as an int and cast it.
			intent.PutExtra("AppIndex", (int)AppIndex);
			context.StartActivity(intent);
		}

		internal static void StartDownloadUpdateActivity(Context context)
		{
			var intent = new Intent(context, typeof(DownloadUpdateActivity));
			context.StartActivity(intent);
		}

		internal static bool ViewWebPage(Activity act, string url)
		{
			try
			{
				// Any exception from parsing the URL or starting the activity, such as when no
				// installed app handles the link, is swallowed and reported as false.
				Intent intent = new Intent(Intent.ActionView, Uri.Parse(url));
				act.StartActivity(intent);
				return true;
			}
			catch
			{
				return false;
			}
		}

		internal static bool ViewHelpWebPage(Activity act, ToolsEnum tool)
		{
			// The tool's int value selects the help page, and the link then passes through
			// Links.GetLocalSiteAddressInDebugMode before being opened.
			var url = Links.GetHelpPageLink((int)tool);
			url = Links.GetLocalSiteAddressInDebugMode(url);
			return ViewWebPage(act, url);
		}

		internal static bool ShareMessage(Activity act, string msg, bool withWhatsapp)
		{
			try
			{
				Intent intent = new Intent();
				intent.SetAction(Intent.ActionSend);
				intent.PutExtra(Intent.ExtraText, msg);
				intent.SetType("text/plain");
				// With withWhatsapp the intent is bound to the WhatsApp package and started
				// directly, so it returns false when that app is missing; otherwise a chooser
				// titled with the localized share string lets the user pick any app.
				if (withWhatsapp)
				{
					intent.SetPackage("com.whatsapp");
					act.StartActivity(intent);
				}
				else
				{
					act.StartActivity(Intent.CreateChooser(intent, act.Resources.GetString(Resource.String.Loc_Share)));
				}
				return true;
			}
			catch(Exception)
			{
				return false;
			}
		}

		internal static bool SendSmsMessage(Activity act, string msg, string phoneNumber)
		{
			try
			{
				// The number goes into an sms: URI and the text into the "sms_body" extra, which
				// messaging apps read to prefill the message.
				Intent smsIntent = new Intent(Intent.ActionView, Uri.Parse("sms:" + phoneNumber));
				smsIntent.PutExtra("sms_body", msg);
				act.StartActivity(smsIntent);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		internal static void OpenStore(Activity act)
		{
			string appPackageName = act.PackageName;
			try
			{
				act.StartActivity(new Intent(Intent.ActionView,
					Uri.Parse("market://details?id=" + appPackageName)));
			}
			catch
			{
				string URL = Options.DownloadStoreURL;
				if (string.IsNullOrEmpty(URL))
					URL = Links.GetDownloadLinkFromStore(appPackageName);
				act.StartActivity(new Intent(Intent.ActionView,
					Uri.Parse(URL)));
			}
		}

		internal static bool StartCall(Activity act, string phoneNumber)
		{
			try
			{
				// ActionDial opens the dialer with the number filled in rather than placing the
				// call; Uri.FromParts makes the number the scheme-specific part of a tel: URI.
				Intent callIntent = new Intent(Intent.ActionDial, Uri.FromParts("tel", phoneNumber, null));
				act.StartActivity(callIntent);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		internal static bool OpenWhatsApp(Activity activity, string number, string message = "")
		{
			try
			{
				var packageManager = activity.PackageManager;
				Intent sendIntent = new Intent(Intent.ActionView);
				// The message is URL-encoded as UTF-8 so it survives in the query string, e.g. "hi
				// there" becomes "hi+there"; the number is appended as given.
				string url = "https://api.whatsapp.com/send?phone=" + number + "&text=" + URLEncoder.Encode(message, "UTF-8");
				sendIntent.SetPackage("com.whatsapp");
				sendIntent.SetData(Uri.Parse(url));
				// ResolveActivity checks that the WhatsApp package can handle the link first, so a
				// missing app yields false without an exception.
				if (sendIntent.ResolveActivity(packageManager) != null)
				{
					activity.StartActivity(sendIntent);
					return true;
				}
				return false;
			}
			catch (Exception)
			{
				return false;
			}
		}

		internal static void StartCalculator(Activity act)
		{
			//try to run blu calculator
			string appName = "com.android.calculator2";
			string activityName = appName + ".Calculator";
			Intent intent = new Intent();
			intent.SetAction(Intent.ActionMain);
			intent.AddCategory(Intent.CategoryLauncher);
			// An explicit component in the calculator2 package is launched; devices without that
			// exact package and activity throw, which is caught and shown as a short toast.
			intent.SetComponent(new ComponentName(appName, activityName));
			try
			{
				act.StartActivity(intent);
			}
			catch (Exception)
			{
				Toast.MakeText(act, "Calculator not found", ToastLength.Short).Show();
			}
		}

		internal static void StartBarsCalculatorActivity(Context context, double barArea)
		{
			// Non-pro users in the trial period get a long toast and still proceed; other non-pro
			// users see the pro-tool dialog and the method returns before the activity starts.
			if (!Global.IsProVersion)
			{
				if (Options.IsTrialPeriod)
					MessageHelper.ShowToast(context, Resource.String.Loc_TrialPeriod_Message, ToastLength.Long);
				else
				{
					MessageHelper.ShowProToolMessage(ToolsEnum.Eng_SteelBars_BarCalculator);
					return;
				}
			}

			var intent = new Intent(context, typeof(BarsCalculatorActivity));
			intent.PutExtra("bar_area", barArea);
			context.StartActivity(intent);
		}

		internal static void StartStirrupsCalculatorActivity(Context context, double stirrupsArea, double step = 0)
		{
			// Same pro/trial gate as the bar calculator, reporting the stirrups tool id.
			if (!Global.IsProVersion)
			{
				if (Options.IsTrialPeriod)
					MessageHelper.ShowToast(context, Resource.String.Loc_TrialPeriod_Message, ToastLength.Long);
				else
				{
					MessageHelper.ShowProToolMessage(ToolsEnum.Eng_SteelBars_StirrupsCalculator);
					return;
				}
			}
			
			var intent = new Intent(context, typeof(StirrupsCalculatorActivity));
			// The keys "stirrups_area" and "step" must match what the target activity reads; step
			// is 0 when the caller omits it.
			intent.PutExtra("stirrups_area", stirrupsArea);
			intent.PutExtra("step", step);
			context.StartActivity(intent);
		}

		internal static void StartChooseBarsAreaDialog(Context context, Action<BarsGroup> callback, BarsGroup? barsGroup = null)
		{
			// Same pro/trial gate, reporting the choose-bars tool id.
			if (!Global.IsProVersion)
			{
				if (Options.IsTrialPeriod)
					MessageHelper.ShowToast(context, Resource.String.Loc_TrialPeriod_Message, ToastLength.Long);
				else
				{
					MessageHelper.ShowProToolMessage(ToolsEnum.Eng_SteelBars_ChooseBars);
					return;
				}
			}
			// The chosen group is handed back through callback; barsGroup, when given, is passed
			// straight through to the dialog.
			var dialog = new ChooseBarsAreaDialog(context, callback, barsGroup);
			dialog.Show();
		}
	}
}
