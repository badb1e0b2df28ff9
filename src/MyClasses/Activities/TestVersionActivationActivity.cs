/*
 * Collects a test build's user number and activation number, prefilled from Options. On Activate
 * it stores both trimmed values and then checks them with Activation.CheckTestActivationNumber. A
 * match sets Result.Ok and closes the screen, so the caller can tell by the result; a mismatch
 * shows a toast and keeps the screen open.
 */
using Android.App;
using Android.OS;
using Android.Widget;

namespace EvleTix
{
    /// <summary>
    /// Takes a test build's user number and activation number; returns Ok only when they check.
    /// </summary>
    [Activity(Label = "@string/Toolbar_TestVersionActivation")]
    class TestVersionActivationActivity : _BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_test_version_activation, Resource.String.Toolbar_TestVersionActivation);

            var txtUserNumber = FindViewById<EditText>(Resource.Id.txtUserNumber);
            var txtActivationNumber = FindViewById<EditText>(Resource.Id.txtActivationNumber);
            txtUserNumber.Text = Options.TestVersionUserNumber;
            txtActivationNumber.Text = Options.TestVersionActivation;

            FindViewById<Button>(Resource.Id.btnActivate).Click += delegate
            {
                // Both values are saved even if the check fails, so they reappear the next time
                // the screen opens.
                Options.TestVersionUserNumber = txtUserNumber.Text.Trim();
                Options.TestVersionActivation = txtActivationNumber.Text.Trim();
                if (Activation.CheckTestActivationNumber(Options.TestVersionUserNumber, Options.TestVersionActivation))
                {
                    // The caller sees Ok only from here; leaving by the up button keeps the
                    // default result, Canceled.
                    SetResult(Result.Ok);
                    Finish();
                }
                else
                    MessageHelper.ShowToastShort(this, Resource.String.Msg_ActivationWrongCode);
            };
        }
    }
}
