using Android.Views;
using AndroidX.AppCompat.App;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace EvleTix
{
    /// <summary>
    /// A screen with a toolbar whose up button closes it, in the language of the options.
    /// </summary>
    abstract class _BaseActivity : AppCompatActivity
    {
        protected void SetContentView(int layoutResID, int titleId)
        {
            LanguageHelper.SetupLanguage(this);
            SetContentView(layoutResID);
            SetSupportActionBar(FindViewById<Toolbar>(Resource.Id.toolBar));
            SupportActionBar.SetTitle(titleId);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                Finish();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
