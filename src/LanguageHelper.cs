using Android.App;
using Java.Util;

namespace EvleTix
{
    static class LanguageHelper
    {
        /// <summary>
        /// Puts the language of Options.Language (System keeps the device's) into the resources of
        /// the activity and of the application.
        /// </summary>
        internal static void SetupLanguage(Activity activity)
        {
            Locale locale = Options.Language == Options.LanguageEnum.System ? Locale.Default
                : new Locale(Options.Language == Options.LanguageEnum.Arabic ? "ar" : "en");

            foreach (var res in new[] { activity.Resources, activity.ApplicationContext.Resources })
            {
                var configuration = res.Configuration;
                configuration.SetLocale(locale);
                res.UpdateConfiguration(configuration, res.DisplayMetrics);
            }
        }
    }
}
