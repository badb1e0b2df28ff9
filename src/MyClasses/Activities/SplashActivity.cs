/*
 * Launcher activity that decides whether to open MainActivity. A test build stops after its expiry
 * date. Before that date, if the stored test activation fails the check, it asks for activation
 * through TestVersionActivationActivity. Other builds go straight on.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using AndroidX.AppCompat.App;
using EvleTix.Library;
using System.Threading.Tasks;

namespace EvleTix.MyClasses.Activities
{
    [Activity(Label = "@string/ApplicationName", MainLauncher = true, Theme = "@style/EvleTix.Splash", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class SplashActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        /// <summary>
        /// The check runs in OnResume rather than OnCreate, so it repeats each time the splash
        /// comes back to the foreground.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();

            if (EvleTix.Library.GeneralInfo.IsTestVersion)
            {
                if (System.DateTime.Today > GeneralInfo.TestExpireDate)
                {
                    MessageHelper.ShowDialogMessage(this, Resource.String.TestVersionExpiredTitle, 0,
                        Resource.String.TestVersionExpiredMessage, delegate { Finish(); });
                }
                else
                {
                    if (!Activation.CheckTestActivationNumber(Options.TestVersionUserNumber, Options.TestVersionActivation))
                    {
                        Intent intent = new Intent(this, typeof(TestVersionActivationActivity));
                        StartActivityForResult(intent, 0);
                    }
                    else
                        Proceed();
                }
            }
            else
                Proceed();
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // Finish runs whether or not the result is Ok, so a cancelled activation closes the
            // splash.
            if (resultCode == Result.Ok)
                Proceed();

            Finish();
        }

        void Proceed()
        {
            Task startupTask = new Task(() => { StartMainActivityAsync(); });
            startupTask.Start();
        }

        /// <summary>
        /// Proceed starts this on a thread-pool task; it waits 200 ms, then opens MainActivity and
        /// closes the splash so Back does not return to it.
        /// </summary>
        async void StartMainActivityAsync()
        {
            await Task.Delay(200);

            StartActivity(new Intent(Application.Context, typeof(MainActivity)));
            Finish();
        }
    }
}
