// Stand-in for the Android platform: notifications (Android.App and AndroidX.Core.App.NotificationCompat), kept for the device to show and tap.
using System;
using Android.Content;

namespace Android.App
{
    [Flags] public enum NotificationDefaults { Sound = 1 }
    public enum NotificationImportance { Max = 5 }
    [Flags] public enum PendingIntentFlags { Immutable = 67108864 }

    public class Notification : Java.Lang.Object
    {
        internal string Title, Text;
        public PendingIntent ContentIntent { get; set; }
    }

    public sealed class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string name, NotificationImportance importance) { }
        public string Description { get; set; }
    }

    public class NotificationManager : Java.Lang.Object
    {
        internal NotificationManager() { }
        /// <summary>
        /// Channels are not recorded, so their importance and description have no effect here.
        /// </summary>
        public virtual void CreateNotificationChannel(NotificationChannel channel) { }
        public virtual void Notify(int id, Notification notification) => Android.StandIn.Host.Notify(id, notification);
    }

    public sealed class PendingIntent : Java.Lang.Object
    {
        internal Intent Intent;
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent { Intent = intent };
    }
}

namespace AndroidX.Core.App
{
    public class ComponentActivity : Android.App.Activity { }

    public class NotificationCompat : Java.Lang.Object
    {
        public const int PriorityMax = 2;
        public class Builder : Java.Lang.Object
        {
            readonly Android.App.Notification notification = new();
            public Builder(Context context, string channelId) { }
            /// <summary>
            /// Only the title, text and content intent are kept; the defaults, priority and icon
            /// setters below ignore their arguments.
            /// </summary>
            public virtual Android.App.Notification Build() => notification;
            public virtual Builder SetContentIntent(Android.App.PendingIntent intent) { notification.ContentIntent = intent; return this; }
            public virtual Builder SetContentText(string text) { notification.Text = text; return this; }
            public virtual Builder SetContentTitle(string title) { notification.Title = title; return this; }
            public virtual Builder SetDefaults(int defaults) => this;
            public virtual Builder SetPriority(int pri) => this;
            public virtual Builder SetSmallIcon(int icon) => this;
        }
    }
}
