/*
 * Hosts the app's main screen: a navigation drawer built from Global.Data.Groups and a container
 * (frmPlace) where tool lists and tool fragments are swapped in. OnCreate runs in a fixed order:
 * preference defaults and language, options, activation, global data and units, result-launcher
 * registration, layout, and finally the first fragment. A shared-preference listener recreates the
 * activity for language, activation or pro-tool changes, and raises a units flag that OnResume
 * acts on. The back button works with the drawer through ExitNextBack. A background gift check
 * shows drawer badges through RunOnUiThread.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Activity.Result;
using AndroidX.Activity.Result.Contract;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.DrawerLayout.Widget;
using AndroidX.Fragment.App;
using AndroidX.Preference;
using EvleTix.Library;
using EvleTix.MyClasses.Jobs;
using EvleTix.MyClasses.Services;
using EvleTix.Tools;
using FragmentTransaction = AndroidX.Fragment.App.FragmentTransaction;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace EvleTix
{
	/// <summary>
	/// MainLauncher is false, so another activity has to start this one; it is locked to portrait.
	/// </summary>
	[Activity(Label = "@string/ApplicationName", MainLauncher = false, Icon = "@drawable/ic_app_logo", ScreenOrientation = ScreenOrientation.Portrait)]
	public class MainActivity : AppCompatActivity, ISharedPreferencesOnSharedPreferenceChangeListener
	{
		DrawerLayout layoutDrawer;
		/// <summary>
		/// Set when a back press on the last back-stack entry opens the drawer; a further back
		/// press while the drawer is still open finishes the activity. LayoutDrawer_DrawerClosed
		/// clears it.
		/// </summary>
		bool ExitNextBack = false;
		/// <summary>
		/// Set by OnSharedPreferenceChanged for keys starting with "unit" and consumed in OnResume,
		/// so units are reloaded once when the user returns.
		/// </summary>
		bool UnitsChanged = false;

		#region base overrides
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			// With readAgain false, the XML defaults are applied only the first time, so values
			// the user has already saved are kept.
			PreferenceManager.SetDefaultValues(Application, Resource.Xml.root_preferences, false); //set preferneces default values

			LanguageHelper.SetupLanguage(this);
			Options.MaintainOptions();
			Global.MainActivity = this;

			CheckNotificationsPermission();//must occure befor registering for result

			// Activation is checked only when a code is stored and it is not an old-version code;
			// otherwise Global.IsProVersion is left unchanged here.
			if (!string.IsNullOrEmpty(Options.ActivationCode) && !Activation.IsOldVersionActivation()) //no need for old version purchase code
			{
				Global.IsProVersion = Activation.CheckProActivationCode();
				if (Global.IsProVersion) //internet connection needed? and pro version, check if we disable activation from back end
					Activation.CheckActivationCodeOnSite();
			}


			Global.InitData(this);
			Global.InitUnits(this);
			// AndroidX requires RegisterForActivityResult to run while the activity is being
			// created, before it is started, so this cannot be moved to a later lifecycle
			// callback.
			RegisterMeForActivityResult();

			// SetupLayout reads Global.Data.Groups, so it must come after Global.InitData.
			SetupLayout();
			OpenDrawer();
			Global.ReadFavouriteAndRecentTools();

			MessageHelper.CreateNotificationChannel();

			//change fragment after everythings has been inited otherwise may cause exception

			if (SupportFragmentManager.FindFragmentById(Resource.Id.frmPlace) == null)
			{
				// This runs only when the container is empty; after a recreate the fragment
				// manager restores the previous fragment, and adding another would stack a
				// duplicate.
				FragmentTransaction transaction = SupportFragmentManager.BeginTransaction();
				ToolListFragment fragment = new ToolListFragment(MainGroupsEnum.Favourite);
				transaction.Replace(Resource.Id.frmPlace, fragment);
				transaction.AddToBackStack(null);
				transaction.Commit();
			}

			// This registration is paired with the unregister in OnDestroy; between the two, every
			// preference change reaches OnSharedPreferenceChanged.
			PreferenceManager.GetDefaultSharedPreferences(this).RegisterOnSharedPreferenceChangeListener(this);


			GetMessageJobStarter.ScheduleJob();

			//start getting gifts
			Task.Run(() => { CheckGift(); });

			if (!Global.IsProVersion) //if free version
				FindViewById<View>(Resource.Id.vgProVersionWaringStore).Visibility = ViewStates.Visible; //show size alert
		}

		protected override void OnDestroy()
		{
			PreferenceManager.GetDefaultSharedPreferences(this).UnregisterOnSharedPreferenceChangeListener(this);
			base.OnDestroy();
		}

		protected override void OnResume()
		{
			base.OnResume();
			// The flag is reset before reloading, so the work runs once. Only a _BaseToolFragment
			// in the container gets its units reset and its data reloaded; list fragments are left
			// as they are.
			if (UnitsChanged)
			{
				UnitsChanged = false;
				Global.Units.Load();
				global::AndroidX.Fragment.App.Fragment frg = SupportFragmentManager.FindFragmentById(Resource.Id.frmPlace);
				if (frg is _BaseToolFragment)
				{
					(frg as _BaseToolFragment).ResetUnits();
					(frg as _BaseToolFragment).LoadData();
				}
			}

			if (GeneralInfo.IsTestVersion)
				MessageHelper.ShowToastShort(Resource.String.messageTestVersion);
		}

		protected override void OnPause()
		{
			// Saving on every pause keeps the favourite and recent lists in step with what
			// ReadFavouriteAndRecentTools loads in OnCreate.
			Global.SaveFavouriteAndRecentTools();
			base.OnPause();
		} 
		#endregion

		#region activity result
		/// <summary>
		/// Both fields are filled by RegisterMeForActivityResult and StartAnotherActivityForResult.
		/// </summary>
		ActivityResultLauncher activityResultLauncher;
		private Action<Intent> resultCallBack;

		/// <summary>
		/// prepare environment for calling another activity awaiting result
		/// </summary>
		void RegisterMeForActivityResult()
		{
			// Only one callback is kept, so a second launch before the first returns replaces it;
			// errors from the callback are logged.
			activityResultLauncher = RegisterForActivityResult(new ActivityResultContracts.StartActivityForResult(), new ActivityResultCallback((ActivityResult e) =>
			{
				// Results that are not Ok never reach the callback. The callback is not cleared
				// after it runs, so it stays stored until the next launch replaces it.
				if (e.ResultCode == (int)Result.Ok)
				{
					try { resultCallBack?.Invoke(e.Data); }
					catch (Exception ex) { Android.Util.Log.Debug("MainActivity", ex.ToString()); }
				}
			}));
		}

		/// <summary>
		/// The callback is stored before Launch so the registered result handler finds it when the
		/// launched activity returns.
		/// </summary>
		public void StartAnotherActivityForResult(Intent intent, Action<Intent> callback)
		{
			resultCallBack = callback;
			activityResultLauncher.Launch(intent);
		} 
		#endregion

		#region layout
		void SetupLayout()
		{
			SetContentView(Resource.Layout.activity_main);

			layoutDrawer = FindViewById<DrawerLayout>(Resource.Id.layoutDrawer);
			layoutDrawer.Focusable = false; //stop focus on drawer and make focus on any control inside it when open
			// Closing the drawer by any means disarms the exit-on-next-back state.
			layoutDrawer.DrawerClosed += LayoutDrawer_DrawerClosed;

			LinearLayout navView = FindViewById<LinearLayout>(Resource.Id.lstNavigation);
			// Leaf items call NavigationItemClicked and NavigationItemLongClicked; items with
			// children only expand or collapse.
			NavigationInflator.Inflate(LayoutInflater, navView, Global.Data.Groups, new Action<View, ToolGroup>(NavigationItemClicked), new Action<View, ToolGroup>(NavigationItemLongClicked));

			Toolbar toolbar = FindViewById<Toolbar>(Resource.Id.toolBar);
			SetSupportActionBar(toolbar);
			AndroidX.AppCompat.App.ActionBar ab = SupportActionBar;
			// The up button shows a menu icon, and OnOptionsItemSelected opens the drawer when
			// Home is pressed.
			ab.SetHomeAsUpIndicator(Resource.Drawable.ic_menu);
			ab.SetDisplayHomeAsUpEnabled(true);

			//hide badges of contetn
			navView.FindViewById<View>(Resource.Id.vgProVersionWaringStore).Visibility = ViewStates.Gone;
			// The gift and trial badges start hidden; CheckGift shows one of them later from its
			// background thread.
			navView.FindViewById<View>(Resource.Id.vgNewGiftBadge).Visibility = ViewStates.Gone;
			navView.FindViewById<View>(Resource.Id.vgTrialVersionBadge).Visibility = ViewStates.Gone;
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			if (item.ItemId == Android.Resource.Id.Home)
			{
				OpenDrawer();
				return true;
			}

			return base.OnOptionsItemSelected(item);
		}
		#endregion

		#region navigation
		void NavigationItemClicked(View v, ToolGroup navItem)
		{
			// The language is applied again before any activity is started or any fragment is
			// created.
			LanguageHelper.SetupLanguage(this);

			MainGroupsEnum groupId = navItem.GroupID;

			//trial
			if (groupId == MainGroupsEnum.TrialPeriod)
			{
				MessageHelper.ShowDialogMessage(this, Resource.String.messageInTrialPeriod, Resource.String.headerInfo, Resource.String.Loc_Close, null);
				// After the message, the trial item falls through to the same tool list as the All
				// group.
				groupId = MainGroupsEnum.All;
			}

			switch (groupId)
			{
				case MainGroupsEnum.Calculator:
					ActivityStarterHelper.StartCalculator(this);
					break;
				case MainGroupsEnum.Options:
					ActivityStarterHelper.StartPreferencesActivity(this);
					break;
				case MainGroupsEnum.About:
					ActivityStarterHelper.StartAboutActivity(this);
					break;
				case MainGroupsEnum.Vote:
					ActivityStarterHelper.OpenStore(this);
					break;
				case MainGroupsEnum.Purchase:
					ActivityStarterHelper.StartPurchaseActivity(this);
					break;
				case MainGroupsEnum.Gift:
					ActivityStarterHelper.StartGetGiftActivity(this);
					break;
				case MainGroupsEnum.Share:
					ShareApp();
					break;
				default:
					// Any group not handled by a case above opens its tool list. The back stack is
					// cleared first, so this list becomes the only entry and the next back press
					// opens the drawer.
					ToolListFragment frg = new ToolListFragment(groupId);
					ClearBackStack();
					FragmentTransaction transaction = SupportFragmentManager.BeginTransaction();
					transaction.Replace(Resource.Id.frmPlace, frg);
					transaction.AddToBackStack(null);
					transaction.Commit();
					break;
			}

			// Closing is delayed 200 ms through a timer instead of happening at once.
			CloseDrawerUseRunner(); //wait a while then close
		}

		void NavigationItemLongClicked(View v, ToolGroup navItem)
		{
			if (navItem.GroupID == MainGroupsEnum.Recent) //show the previous tool (not the current tool it self)
			{
				// The latest tool is the one already shown, so the second latest is used; if it is
				// null, ToolItemClicked returns without doing anything.
				var prevTool = Global.GetSecondLatestUsedTool();
				ToolItemClicked(null, prevTool);
				CloseDrawerUseRunner();
			}
		}
		#endregion

		#region tool operations
		internal void ToolItemClicked(object sender, ToolItem tool)
		{
			if (tool == null)
				return;

			// A free version opening a pro tool shows a toast and continues during the trial
			// period; outside the trial it shows the pro message and stops.
			if (!Global.IsProVersion && tool.IsProTool)
			{
				if (Options.IsTrialPeriod)
					MessageHelper.ShowToastShort(this, Resource.String.messageInTrialPeriod);
				else
				{
					MessageHelper.ShowProToolMessage(tool.ToolID);
					return;
				}
			}

			_BaseToolFragment newFragment = _ToolManager.GetToolFragment(tool);

			// When no fragment is returned, nothing is added to the recent list.
			if (newFragment == null)
			{	//this control never to be appear in correct code
				Toast.MakeText(this, Resource.String.messageToolComingSoon, ToastLength.Short).Show();
				return;
			}

			FragmentTransaction transaction = SupportFragmentManager.BeginTransaction();
			transaction.Replace(Resource.Id.frmPlace, newFragment);
			transaction.AddToBackStack(null);
			transaction.Commit();

			// The tool is added to the recent list only after its fragment transaction has been
			// committed.
			Global.AddToolToRecent(tool.ToolID);
		}
		#endregion

		internal void ShareApp()
		{
			string shareMessage = Resources.GetString(Resource.String.messageShareMessage);
			// The message string takes the store link as {0} and the site link as {1}.
			shareMessage = string.Format(shareMessage,
					Links.GetDownloadLinkFromStore(PackageName),
					Links.GetDownloadLinkFromSite()); //add links (app link may causes exception if user didn't install android marcket or user didn't open app at market)

			ActivityStarterHelper.ShareMessage(this, shareMessage, false);
		}

		void ClearBackStack()
		{
			// PopBackStackImmediate pops synchronously, so the count drops on each pass and the
			// loop ends at zero.
			while (SupportFragmentManager.BackStackEntryCount > 0)
				SupportFragmentManager.PopBackStackImmediate();
		}

		#region drawer operations
		/// <summary>
		/// For example, on a single tool list with the drawer closed, the first back press opens
		/// the drawer and arms ExitNextBack, and the second back press exits. Closing the drawer in
		/// between disarms it, and deeper stacks pop normally.
		/// </summary>
		public override void OnBackPressed()
		{
			if (IsDrawerOpened())
			{
				if (ExitNextBack)
					Finish();
				else
					CloseDrawer();
			}
			else if (SupportFragmentManager.BackStackEntryCount <= 1)
			{
				OpenDrawer();
				ExitNextBack = true;
			}
			else
				base.OnBackPressedDispatcher.OnBackPressed();
		}

		private void LayoutDrawer_DrawerClosed(object sender, DrawerLayout.DrawerClosedEventArgs e)
		{
			ExitNextBack = false;
		}

		bool IsDrawerOpened()
		{
			return layoutDrawer.IsDrawerOpen(AndroidX.Core.View.GravityCompat.Start);
		}

		void OpenDrawer()
		{
			Helper.HideKeyboard(this);
			layoutDrawer.OpenDrawer(AndroidX.Core.View.GravityCompat.Start);
		}

		void CloseDrawer()
		{
			layoutDrawer.CloseDrawers();
		}

		void CloseDrawerUseRunner()
		{
			// The timer fires once after 200 ms (its period is Infinite). The callback runs on a
			// pool thread, so it posts the close to the UI thread and then disposes its own timer
			// through the captured variable.
			Timer timer = null;
			timer = new Timer((object obj) =>
			{
				this.RunOnUiThread(new Java.Lang.Runnable(() => { CloseDrawer(); }));
				timer.Dispose();
			}, null, 200, Timeout.Infinite);
		}
		#endregion

		#region gift
		//runs from other thread
		void CheckGift()
		{
			// The trial flag is reset first and set to true only for the trial result, so a gift
			// or any other result ends the trial state.
			Options.IsTrialPeriod = false;
			GiftInfo.CheckGiftResult result = GiftInfo.CheckGift(Global.IsProVersion);

			if (result == GiftInfo.CheckGiftResult.Gift) //new gift
			{
				int notificationID = 2; //need unique ID to each type of notification
				LinearLayout navView = FindViewById<LinearLayout>(Resource.Id.lstNavigation);
				View badge = navView.FindViewById<View>(Resource.Id.vgNewGiftBadge);
				RunOnUiThread(() => { badge.Visibility = ViewStates.Visible; }); //runs from other thread

				// No PendingIntent is attached to the notification.
				PendingIntent intent = null;
				MessageHelper.ShowNotification(Resources.GetString(Resource.String.headerNewGiftAvailable),
												Resources.GetString(Resource.String.messageChickOurNewGift), true, notificationID, intent);
			}
			else if (result == GiftInfo.CheckGiftResult.TiralVersion)
			{
				LinearLayout navView = FindViewById<LinearLayout>(Resource.Id.lstNavigation);
				View badge = navView.FindViewById<View>(Resource.Id.vgTrialVersionBadge);
				RunOnUiThread(() => { badge.Visibility = ViewStates.Visible; });

				Options.IsTrialPeriod = true;
			}
		}
		#endregion

		#region preferences change notification
		/// <summary>
		/// Language changes recreate the activity at once. Keys are matched against "unit" without
		/// regard to case. An activation change recreates only for a non-empty code, and
		/// HideProTools recreates only for a free version outside the trial.
		/// </summary>
		public void OnSharedPreferenceChanged(ISharedPreferences sharedPreferences, string key)
		{
			//changed language
			if (key == "Language")
				//must notify views in layout
				this.Recreate();
			else if (key.ToLower().StartsWith("unit"))
				UnitsChanged = true; //unit changed
			else if (key == nameof(Options.ActivationCode))
			{
				//activation code, may cause free version correction
				if (Options.ActivationCode != "")
					this.Recreate();
			}
			else if (key == nameof(Options.HideProTools))
			{
				//make pro tools visible to remember that they are free (and vice versa)
				if (!Global.IsProVersion && !Options.IsTrialPeriod)
					this.Recreate();
			}
		} 
		#endregion

		#region managge notifications
		/// <summary>
		/// Check if app hasn't the permission of showing notifications
		/// </summary>
		void CheckNotificationsPermission()
		{
			//android version <13 we have permission by default no need to request
			if ((int)Build.VERSION.SdkInt < (int)BuildVersionCodes.Tiramisu)
			{
				Options.CanShowNotifications = true;
				return;
			}

			//android version >= 13
			string permissionName = Android.Manifest.Permission.PostNotifications;
			// While the permission is denied, notifications are switched off. The request is made
			// only when the system advises showing a rationale, or on the first check ever.
			if (CheckSelfPermission(permissionName) == Permission.Denied) //after using permission is not granted automatically (cancel,deny \allow)
			{
				Options.CanShowNotifications = false;
				//if user deny the permission after using it, don't complain just when user request get message show request
				if (ShouldShowRequestPermissionRationale(permissionName) || Options.IsFirstTimeCheckNotificationsPermission)
				{
					Options.IsFirstTimeCheckNotificationsPermission = false;
					//request permission
					RequestPermissions(new string[] { permissionName }, NOTIFICATION_REQUEST);
				}
			}
			else
				Options.CanShowNotifications = true;

		}

		const int NOTIFICATION_REQUEST = 1;
		/// <summary>
		/// Only a granted result switches notifications on; a denial leaves the false value set in
		/// CheckNotificationsPermission.
		/// </summary>
		public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
		{
			if (requestCode == NOTIFICATION_REQUEST)
			{
				if (grantResults.Length > 0 && grantResults[0] == Permission.Granted)
					Options.CanShowNotifications = true;
			}
			else
				base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
		}
		#endregion
	}
}
