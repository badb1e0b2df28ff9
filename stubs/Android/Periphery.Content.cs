// Stand-in for the Android platform: Android.Content.PM (package manager, permissions, orientation) and the clipboard.
namespace Android.Content.PM
{
    public abstract class PackageManager : Java.Lang.Object
    {
        /// <summary>
        /// Ignores both arguments and reads the app's own manifest, so another package gives no
        /// NameNotFoundException as on Android.
        /// </summary>
        public virtual PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            var m = Android.StandIn.Host.Manifest;
            var a = Android.StandIn.Host.AndroidNs;
            return new PackageInfo { PackageName = packageName, VersionCode = (int)m.Attribute(a + "versionCode"), VersionName = (string)m.Attribute(a + "versionName") };
        }
    }
    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public int VersionCode { get; set; }
        public string VersionName { get; set; }
    }
    [System.Flags] public enum PackageInfoFlags { }
    public enum Permission { Denied = -1, Granted = 0 }
    public enum ScreenOrientation { Portrait = 1 }
}

namespace Android.Content
{
    public class ClipboardManager : Android.Text.ClipboardManager
    {
        internal ClipboardManager() { }
        public ClipData PrimaryClip { get; set; }
    }
    public class ClipData : Java.Lang.Object
    {
        internal string Label, Text;
        public static ClipData NewPlainText(string label, string text) => new ClipData { Label = label, Text = text };
    }
}
