/*
 * Holds app-wide flags: a cached pro-version flag that runs the activation check only while its
 * cached value is null, and an exception type for values a caller cannot recognize.
 */
using System;
using Android.Content;
using Android.App;
using Android.Media;
using EvleTix.Library;

namespace EvleTix.Library
{
    static class General
    {
        internal static bool? mProVersion = false;
        internal static bool ProVersion
        {
            get
            {
                if (mProVersion is null)
                    mProVersion = Activation.CheckProActivationCode(Options.ClientCode, Options.ClientPassword, Options.IsGift, Serial.GetMobileCode(), Options.ActivationCode);
                return mProVersion.Value;
            }
        }
    }

    class UnknownValueException : Exception
    {
        internal UnknownValueException(string prop) : base("Unknown value of " + prop) { }
    }
}
