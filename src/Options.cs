/*
 * Wraps the app's default SharedPreferences in typed static properties, each stored under its own
 * property name through nameof. Every read fetches the preferences again, and every write goes
 * through Edit, which opens an editor, makes one change and calls Apply. Strings, booleans, ints
 * and dates each have a getter and setter pair, and dates are stored as tick counts in a long.
 * MaintainOptions is the one repair step and must run before Language is read, because Language
 * parses the stored string directly.
 */
using System;
using Android.App;
using Android.Content;
using AndroidX.Preference;

namespace EvleTix
{
    /// <summary>
    /// Typed settings, kept in the default SharedPreferences under the property names.
    /// </summary>
    static class Options
    {
        /// <summary>
        /// Stored as the integer index written as a string: System is 0, Arabic 1, English 2.
        /// </summary>
        internal enum LanguageEnum { System, Arabic, English }

        static ISharedPreferences Prefs => PreferenceManager.GetDefaultSharedPreferences(Application.Context);

        /// <summary>
        /// Each setter makes its own editor and applies one change. Apply updates the in-memory
        /// values at once and writes to disk in the background, so a read right after a set sees
        /// the new value.
        /// </summary>
        static void Edit(Action<ISharedPreferencesEditor> put)
        {
            var editor = Prefs.Edit();
            put(editor);
            editor.Apply();
        }

        static string GetString(string key, string defaultValue = "") => Prefs.GetString(key, defaultValue);
        static void Set(string key, string value) => Edit(e => e.PutString(key, value));
        static bool GetBool(string key, bool defaultValue) => Prefs.GetBoolean(key, defaultValue);
        static void Set(string key, bool value) => Edit(e => e.PutBoolean(key, value));
        /// <summary>
        /// An unset int reads as 0.
        /// </summary>
        static int GetInt(string key) => Prefs.GetInt(key, 0);
        static void Set(string key, int value) => Edit(e => e.PutInt(key, value));
        /// <summary>
        /// An unset date reads as 0 ticks, which is DateTime.MinValue. Only Ticks is stored, so the
        /// DateTimeKind is not kept and reads back as Unspecified.
        /// </summary>
        static DateTime GetDate(string key) => new DateTime(Prefs.GetLong(key, 0));
        static void Set(string key, DateTime value) => Edit(e => e.PutLong(key, value.Ticks));

        /// <summary>
        /// A language value this version does not know (the list preference keeps the enum index)
        /// is put back to System, so reading Language cannot fail.
        /// </summary>
        internal static void MaintainOptions()
        {
            // A non-number and a number outside the enum, such as 5, are both rewritten as "0",
            // that is System.
            if (!int.TryParse(GetString(nameof(Language), "0"), out int language) || !Enum.IsDefined(typeof(LanguageEnum), language))
                Set(nameof(Language), ((int)LanguageEnum.System).ToString());
        }

        /// <summary>
        /// Reads "0", that is System, when nothing is stored yet.
        /// </summary>
        internal static LanguageEnum Language => (LanguageEnum)int.Parse(GetString(nameof(Language), "0"));

        internal static bool HideProTools => GetBool(nameof(HideProTools), false);

        /// <summary>
        /// An empty string when never set, the same as no code entered.
        /// </summary>
        internal static string ActivationCode { get => GetString(nameof(ActivationCode)); set => Set(nameof(ActivationCode), value); }

        // The old version's activation data.
        internal static string ClientCode => GetString(nameof(ClientCode));
        internal static string ClientPassword => GetString(nameof(ClientPassword));
        internal static bool IsGift => GetBool(nameof(IsGift), false);

        internal static string TestVersionUserNumber { get => GetString(nameof(TestVersionUserNumber)); set => Set(nameof(TestVersionUserNumber), value); }
        internal static string TestVersionActivation { get => GetString(nameof(TestVersionActivation)); set => Set(nameof(TestVersionActivation), value); }

        internal static bool IsTrialPeriod { get => GetBool(nameof(IsTrialPeriod), false); set => Set(nameof(IsTrialPeriod), value); }

        internal static bool CanShowNotifications { get => GetBool(nameof(CanShowNotifications), false); set => Set(nameof(CanShowNotifications), value); }

        /// <summary>
        /// Defaults to true, unlike the other flags, so the first read before anything is stored
        /// reports a first time.
        /// </summary>
        internal static bool IsFirstTimeCheckNotificationsPermission { get => GetBool(nameof(IsFirstTimeCheckNotificationsPermission), true); set => Set(nameof(IsFirstTimeCheckNotificationsPermission), value); }

        /// <summary>
        /// Steel's volume weight in the standard unit N/mm³ (78.5 kN/m³).
        /// </summary>
        internal static double SteelVolumeWeight => 7.85e-5;

        // Kept by XmlInfo from the site's info file.
        internal static string DownloadStoreURL { get => GetString(nameof(DownloadStoreURL)); set => Set(nameof(DownloadStoreURL), value); }
        /// <summary>
        /// True until the info file has stored a value.
        /// </summary>
        internal static bool AvailableInStore { get => GetBool(nameof(AvailableInStore), true); set => Set(nameof(AvailableInStore), value); }
        internal static int LatestDetectedVersionCode { get => GetInt(nameof(LatestDetectedVersionCode)); set => Set(nameof(LatestDetectedVersionCode), value); }
        /// <summary>
        /// Date properties read DateTime.MinValue until first set, so they compare as earlier than
        /// any real date.
        /// </summary>
        internal static DateTime LatestDetectedVersionCodeShownDate { get => GetDate(nameof(LatestDetectedVersionCodeShownDate)); set => Set(nameof(LatestDetectedVersionCodeShownDate), value); }
        internal static int MessageID { get => GetInt(nameof(MessageID)); set => Set(nameof(MessageID), value); }
        internal static DateTime MessageExpireDate { get => GetDate(nameof(MessageExpireDate)); set => Set(nameof(MessageExpireDate), value); }
        internal static int MessageMaxShowCount { get => GetInt(nameof(MessageMaxShowCount)); set => Set(nameof(MessageMaxShowCount), value); }
        internal static int MessageShownCount { get => GetInt(nameof(MessageShownCount)); set => Set(nameof(MessageShownCount), value); }
        internal static int MessageLastShownId { get => GetInt(nameof(MessageLastShownId)); set => Set(nameof(MessageLastShownId), value); }
        internal static DateTime MessageLastShownDate { get => GetDate(nameof(MessageLastShownDate)); set => Set(nameof(MessageLastShownDate), value); }
        /// <summary>
        /// Null when there is none: null is stored by removing the key.
        /// </summary>
        internal static string MessageURL { get => GetString(nameof(MessageURL), null); set => Edit(e => { if (value == null) e.Remove(nameof(MessageURL)); else e.PutString(nameof(MessageURL), value); }); }
        /// <summary>
        /// Plain strings with an empty default; among the message fields only MessageURL tells
        /// unset apart from empty.
        /// </summary>
        internal static string MessageArabic { get => GetString(nameof(MessageArabic)); set => Set(nameof(MessageArabic), value); }
        internal static string MessageEnglish { get => GetString(nameof(MessageEnglish)); set => Set(nameof(MessageEnglish), value); }
    }
}
