/*
 * Shows the device's mobile code and the current license state, lets the user send that code to
 * the maker by WhatsApp, SMS or a call, and stores and checks a typed activation code. The message
 * sent holds the application name and the mobile code. It is built once in OnCreate and shared by
 * the click handlers. On Activate the trimmed code is stored in Options.ActivationCode first, and
 * only then is Activation.CheckProActivationCode, which takes no argument, called.
 */
using Android.App;
using Android.OS;
using Android.Widget;

namespace EvleTix
{
    /// <summary>
    /// Shows the device's mobile code, offers ways to send it to the maker for an activation code,
    /// and keeps the code the user types in Options.ActivationCode.
    /// </summary>
    [Activity(Label = "@string/Toolbar_Purchase")]
    class PurchaseActivity : _BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The two-argument overload from _BaseActivity sets the language before inflating,
            // then wires the toolbar title and the up button.
            SetContentView(Resource.Layout.activity_purchase, Resource.String.Toolbar_Purchase);

            // Empty when the device gives no Android ID, and the Activate handler stops at once in
            // that case.
            string mobileCode = Serial.GetMobileCode();
            string message = GetString(Resource.String.ApplicationName) + ": " + mobileCode;
            // The label is picked from Global.IsProVersion once, when the screen opens; a
            // successful activation closes the screen, so the label is not updated afterwards.
            FindViewById<TextView>(Resource.Id.lblLicense).SetText(Global.IsProVersion ? Resource.String.Activation9 : Resource.String.About_LicenseFree);
            FindViewById<EditText>(Resource.Id.txtMobileCode).Text = mobileCode;
            var txtActivationCode = FindViewById<EditText>(Resource.Id.txtActivationCode);
            txtActivationCode.Text = Options.ActivationCode;

            FindViewById<Button>(Resource.Id.btnWhatsApp).Click += delegate
            {
                // OpenWhatsApp reports whether it could open; on false a short toast is shown,
                // while the SMS and call buttons give no such feedback.
                if (!ActivityStarterHelper.OpenWhatsApp(this, AboutActivity.MakerPhone, message))
                    MessageHelper.ShowToastShort(this, Resource.String.Msg_LinkNotAvailable);
            };
            FindViewById<Button>(Resource.Id.btnSms).Click += delegate { ActivityStarterHelper.SendSmsMessage(this, message, AboutActivity.MakerPhone); };
            FindViewById<Button>(Resource.Id.btnCall).Click += delegate { ActivityStarterHelper.StartCall(this, AboutActivity.MakerPhone); };

            FindViewById<Button>(Resource.Id.btnActivate).Click += delegate
            {
                if (mobileCode == "")
                {
                    MessageHelper.ShowToastShort(this, Resource.String.Msg_ActivationEmptyMobileCode);
                    return;
                }
                // Stored even when the check below fails, so the same text is back in the box the
                // next time the screen opens.
                Options.ActivationCode = txtActivationCode.Text.Trim();
                if (Activation.CheckProActivationCode())
                {
                    MessageHelper.ShowToastShort(this, Resource.String.Msg_ActivationSuccess);
                    // Closes only on success; on failure the screen stays open for another try.
                    Finish();
                }
                else
                    MessageHelper.ShowToastShort(this, Resource.String.Msg_ActivationWrongCode);
            };
        }
    }
}
