/*
 * Shows device identifiers on screen: on creation the activity loads the info layout, then fills
 * five EditText fields with strings returned by Serial's getters.
 */
using Android.App;
using Android.OS;
using AndroidX.AppCompat.App;
using Android.Widget;

namespace EvleTix
{
    [Activity(Label = "InfoActivity")]
    public class InfoActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The layout must be set before the FindViewById calls below, since they look up views
            // inside it.
            SetContentView(Resource.Layout.InfoLayout);
            this.FindViewById<EditText>(Resource.Id.editTextImei).Text = Serial.GetIMEI();
            this.FindViewById<EditText>(Resource.Id.editTextOsSerial).Text = Serial.GetOSSerial();
            this.FindViewById<EditText>(Resource.Id.editTextModel).Text = Serial.GetModel();
            // Only this getter receives the activity itself as an argument.
            this.FindViewById<EditText>(Resource.Id.editTextAndroidId).Text = Serial.GetAndroidID(this);
            this.FindViewById<EditText>(Resource.Id.editTextMobileCode).Text = Serial.GetMobileCode();
        }
    }
}
