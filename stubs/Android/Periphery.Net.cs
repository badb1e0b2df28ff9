// Stand-in for the Android platform: Android.Net.Uri.
namespace Android.Net
{
    public abstract class Uri : Java.Lang.Object
    {
        public static Uri Parse(string uriString) => new StringUri(uriString);
        public static Uri FromParts(string scheme, string ssp, string fragment) =>
            new StringUri(scheme + ":" + System.Uri.EscapeDataString(ssp) + (fragment == null ? "" : "#" + System.Uri.EscapeDataString(fragment)));

        sealed class StringUri : Uri
        {
            readonly string text;
            public StringUri(string text) { this.text = text; }
            public override string ToString() => text;
        }
    }
}
