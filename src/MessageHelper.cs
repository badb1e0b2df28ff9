/*
 * Gathers the app's user-facing messages: snackbars, toasts, alert dialogs and notifications.
 * Toast overloads without a context use the application context. Dialog overloads resolve resource
 * ids to strings, with 0 meaning absent, and all end in one method that shows an
 * AlertDialogFragment whose button callbacks are stored on the fragment instance. Notifications
 * post to a single channel, which CreateNotificationChannel has to register first on API 26 and
 * later for them to appear.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Views;
using Android.Widget;

using AndroidX.AppCompat.App;
using AndroidX.Core.App;
using AndroidX.Fragment.App;

using Google.Android.Material.Snackbar;

namespace EvleTix
{
    static class MessageHelper
    {
		/// <summary>
		/// Shared by CreateNotificationChannel and ShowNotification so notifications land in the
		/// channel that was registered.
		/// </summary>
		internal const string NOTIFICATION_CHANNEL_ID = "GENERAL";

		internal static void ShowSnackbar(View v, int resourceId, int duration)
		{
			// An actionTitleId of 0 means no action button is added.
			ShowSnackbar(v, resourceId, duration, 0, null);
		}

		internal static void ShowSnackbar(View v, int resourceId, int duration, int actionTitleId, Action<View> clickHandler)
		{
			Snackbar snc = Snackbar.Make(v, resourceId, duration);
			// The snackbar's built-in text view is looked up by id to force white text.
			var textView = (TextView)snc.View.FindViewById(Resource.Id.snackbar_text);
			textView.SetTextColor(Color.White);
			if (actionTitleId != 0)
				snc.SetAction(actionTitleId, clickHandler);
			snc.Show();
		}

		internal static void ShowToastShort(int resourceId)
		{
			ShowToast(resourceId, ToastLength.Short);
		}
		internal static void ShowToastShort(Context context, int resourceId)
		{
			ShowToast(context, resourceId, ToastLength.Short);
		}

		internal static void ShowToastShort(string msg)
		{
			ShowToast(msg, ToastLength.Short);
		}
		internal static void ShowToastShort(Context context, string msg)
		{
			ShowToast(context, msg, ToastLength.Short);
		}

		internal static void ShowToast(string msg, ToastLength duration)
		{
			Toast.MakeText(Android.App.Application.Context, msg, duration).Show();
		}

		internal static void ShowToast(Context context, string msg, ToastLength duration)
		{
			Toast.MakeText(context, msg, duration).Show();
		}

		internal static void ShowToast(int resourceId, ToastLength duration)
		{
			Toast.MakeText(Android.App.Application.Context, resourceId, duration).Show();
		}

		internal static void ShowToast(Context context, int resourceId, ToastLength duration)
		{
			Toast.MakeText(context, resourceId, duration).Show();
		}

		internal static void ShowProToolMessage(ToolsEnum toolID)
        {
			// Always anchored on Global.MainActivity, regardless of which screen asked.
			var dialog = new ProToolMessageDialog(Global.MainActivity, toolID);
			dialog.Show();
        }
		internal static void ShowProFeatureMessage()
		{
			// Only the positive button does anything, opening the purchase screen; Close passes a
			// null action, and the title id 0 leaves the dialog without a title.
			Action positiveAction = () => ActivityStarterHelper.StartPurchaseActivity(Global.MainActivity);
			ShowDialogMessage(Global.MainActivity, Resource.String.Loc_ProFeature_Message, 0,
				Resource.String.Loc_Get_Pro, positiveAction,
				Resource.String.Loc_Close, null);
		}

		internal static void ShowDialogMessage(AppCompatActivity act,
			int msgId, int titleId,
			int negativeTitleId, Action negativeAction)
        {
			// Passes 0 and null for the positive button, which ResString turns into a null title,
			// so no positive button is built.
			ShowDialogMessage(act, msgId, titleId,
				0, null,
				negativeTitleId, negativeAction);
		}
		internal static void ShowDialogMessage(AppCompatActivity act,
			string msg, string title,
			string negativeTitle, Action negativeAction)
		{
			ShowDialogMessage(act, msg, title, 
				null, null,
				negativeTitle, negativeAction);
		}

		internal static void ShowDialogMessage(AppCompatActivity act,
			int msgId, int titleId, 
			int positiveTitleId, Action positiveAction, 
			int negativeTitleId, Action negativeAction)
        {
			var res = act.Resources;
			ShowDialogMessage(act, ResString(res, msgId), ResString(res, titleId), 
				ResString(res, positiveTitleId), positiveAction, 
				ResString(res, negativeTitleId), negativeAction);
		}
		internal static void ShowDialogMessage(AppCompatActivity act,
			string msg, string title,
			string positiveTitle, Action positiveAction,
			string negativeTitle, Action negativeAction)
        {
			// The strings travel in the fragment's arguments bundle, which Android restores on
			// recreation, while the actions are plain fields; a recreated fragment comes back with
			// null actions, which the ?.Invoke calls tolerate.
			var dialogFragment = AlertDialogFragment.NewInstance(
				msg, title, positiveTitle, negativeTitle);
			dialogFragment.PositiveAction = positiveAction;
			dialogFragment.NegativeAction = negativeAction;
			var ft = act.SupportFragmentManager.BeginTransaction();
			dialogFragment.Show(ft, "dialog_fragment");
		}

		static string ResString(Resources res, int resourceId)
		{
			// 0 maps to null, which OnCreateDialog treats as leaving that part out.
			return resourceId == 0 ? null : res.GetString(resourceId);
		}

		internal class AlertDialogFragment : AndroidX.Fragment.App.DialogFragment
		{
			public Action PositiveAction;
			public Action NegativeAction;

			public static AlertDialogFragment NewInstance(string msg, string title, 
				string positiveTitle, string negativeTitle)
			{
				var dialogFragment = new AlertDialogFragment();
				var args = new Bundle();
				args.PutString("message", msg);
				args.PutString("title", title);
				args.PutString("positiveTitle", positiveTitle);
				args.PutString("negativeTitle", negativeTitle);
				dialogFragment.Arguments = args;
				return dialogFragment;
			}

			public override Dialog OnCreateDialog(Bundle savedInstanceState)
			{
				var message = Arguments.GetString("message");
				var title = Arguments.GetString("title");
				var positiveTitle = Arguments.GetString("positiveTitle");
				var negativeTitle = Arguments.GetString("negativeTitle");

				// The title and each button are added only for non-empty strings, so a dialog can
				// end up with no title or no buttons.
				var builder = new AndroidX.AppCompat.App.AlertDialog.Builder(Activity);
				builder.SetMessage(message);
				if (!string.IsNullOrEmpty(title))
					builder.SetTitle(title);
				if (!string.IsNullOrEmpty(positiveTitle))
					builder.SetPositiveButton(positiveTitle, delegate (object sender, DialogClickEventArgs args)
					{
						PositiveAction?.Invoke();
					});
				if (!string.IsNullOrEmpty(negativeTitle))
					builder.SetNegativeButton(negativeTitle, delegate (object sender, DialogClickEventArgs args)
					{
						NegativeAction?.Invoke();
					});
				return builder.Create();
			}

			public override void OnCancel(IDialogInterface dialog)
			{
				//This method is called when back button pressed and also when user toches outside the dialog
				NegativeAction?.Invoke();
				base.OnCancel(dialog);
			}
		}

		static internal void CreateNotificationChannel()
		{
			CreateNotificationChannel(NOTIFICATION_CHANNEL_ID, "General","");
		}

		static void CreateNotificationChannel(string ChannelID, string ChannelName, string ChannelDescription)
		{
			if ((int)Build.VERSION.SdkInt < 26)
				return; // NotificationChannel is new in API 26 (and not a part of the support library). There is no need to create a notification channel on older versions

			// Created with maximum importance and the given description, which is empty for the
			// general channel.
			var notificationChannel = new NotificationChannel(ChannelID, ChannelName, NotificationImportance.Max)
			{
				Description = ChannelDescription
			};

			var notificationManager = (NotificationManager)Application.Context.GetSystemService(Context.NotificationService);
			notificationManager.CreateNotificationChannel(notificationChannel);
		}

		internal static void ShowNotification(string title, string text, bool sound, int notificationId, PendingIntent pendingIntent)
		{
			// Any exception while building or posting the notification is swallowed.
			try
			{
				// The channel id is used on API 26 and later; PriorityMax takes its role on older
				// versions, where channels don't exist.
				var builder = new NotificationCompat.Builder(Application.Context, NOTIFICATION_CHANNEL_ID)
					.SetContentTitle(title)
					.SetContentText(text)
					.SetSmallIcon(Resource.Drawable.fail)
					.SetPriority(NotificationCompat.PriorityMax)
					.SetContentIntent(pendingIntent);

				// When sound is requested, SetDefaults adds the default notification sound.
				if (sound)
					builder.SetDefaults((int)NotificationDefaults.Sound);

				Notification notification = builder.Build();
				
				var notificationManager = Application.Context.GetSystemService(Context.NotificationService) as NotificationManager;
				// Posting with a notificationId already on screen replaces that notification.
				notificationManager.Notify(notificationId, notification);
			}
			catch { }
		}
	}
}
