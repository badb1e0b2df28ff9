// Stand-in for the Android platform: the device's notifications, scheduled jobs and clipboard (periphery part of Host).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.App.Job;
using Android.Content;

namespace Android.StandIn
{
    public static partial class Host
    {
        public sealed record PostedNotification(int Id, string Title, string Text, PendingIntent ContentIntent);
        public static readonly List<PostedNotification> Notifications = new();
        static NotificationManager notificationManager;
        static StandInJobScheduler jobScheduler;
        static ClipboardManager clipboard;

        static partial void ResetPeriphery()
        {
            lock (Notifications) Notifications.Clear();
            notificationManager = new(); jobScheduler = new(); clipboard = new();
        }

        internal static Java.Lang.Object PeripheryService(string name) => name switch
        {
            Context.NotificationService => notificationManager ??= new(),
            Context.JobSchedulerService => jobScheduler ??= new(),
            Context.ClipboardService => clipboard ??= new(),
            _ => null
        };

        internal static void Notify(int id, Notification n)
        {
            lock (Notifications) { Notifications.RemoveAll(p => p.Id == id); Notifications.Add(new(id, n.Title, n.Text, n.ContentIntent)); }
        }

        public static void TapNotification(PostedNotification n)
        {
            if (n.ContentIntent != null) CurrentActivity.StartActivity(n.ContentIntent.Intent);
        }

        /// <summary>
        /// Runs every scheduled job at once, whatever its network, charging or period settings,
        /// unlike Android's scheduler; the task ends when each job whose OnStartJob returned true
        /// has called JobFinished.
        /// </summary>
        public static Task RunJobs()
        {
            var running = new List<Task>();
            foreach (var job in jobScheduler?.Jobs.Values.ToList() ?? new())
            {
                if (!job.IsPeriodic) jobScheduler.Jobs.Remove(job.Id);
                var service = (JobService)Activator.CreateInstance(job.Service.Type, true);
                var p = new JobParameters();
                if (service.OnStartJob(p)) running.Add(p.Finished.Task);
            }
            return Task.WhenAll(running);
        }
    }
}
