using System;
using Android.App;

namespace EvleTix.Library
{
    /// <summary>
    /// Build facts: whether this is a time-limited test build, and the version code and name the
    /// manifest gives the package.
    /// </summary>
    static class GeneralInfo
    {
        internal static bool IsTestVersion => false;

        internal static DateTime TestExpireDate => DateTime.MinValue;

        static Android.Content.PM.PackageInfo PackageInfo => Application.Context.PackageManager.GetPackageInfo(Application.Context.PackageName, 0);

        internal static int AppVersionCode => PackageInfo.VersionCode;

        internal static string AppVersionName => PackageInfo.VersionName;
    }
}
