// Stand-in for the Android platform: namespaces the app only imports (Android.Bluetooth, Android.Database, Android.Media, Android.Preferences).
namespace Android.Bluetooth { internal static class Placeholder { } }
namespace Android.Database { internal static class Placeholder { } }
namespace Android.Media { internal static class Placeholder { } }
namespace Android.Preferences { internal static class Placeholder { } }
