using System;
using System.Security.Cryptography;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Provider;
using Android.Telephony;

namespace EvleTix
{
    /// <summary>
    /// Device identifiers and the MD5 hash that the gift and activation codes are made with.
    /// </summary>
    static class Serial
    {
        internal static string GetMD5(string input)
        {
            return Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(input)));
        }

        internal static string GetIMEI()
        {
            // From Android 10 an ordinary app may no longer read the IMEI.
            if ((int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.Q)
                return "";
            return ((TelephonyManager)Application.Context.GetSystemService(Context.TelephonyService)).DeviceId;
        }

        internal static string GetOSSerial()
        {
            return Build.Serial;
        }

        internal static string GetModel()
        {
            return Build.Model;
        }

        internal static string GetAndroidID(Context context)
        {
            return Settings.Secure.GetString(context.ContentResolver, Settings.Secure.AndroidId);
        }

        /// <summary>
        /// The code the user sends to get an activation code: ten hex digits of the Android ID and
        /// model, or empty when the device gives no Android ID.
        /// </summary>
        internal static string GetMobileCode()
        {
            string androidId = GetAndroidID(Application.Context);
            if (string.IsNullOrEmpty(androidId))
                return "";
            return GetMD5(androidId + GetModel()).Substring(0, 10).ToUpper();
        }
    }
}
