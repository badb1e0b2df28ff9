/*
 * Periodic background job that refreshes remote info and can raise two notifications: one about a
 * newer app version and one carrying a server message. GetMessageJobStarter schedules it every 180
 * minutes through JobScheduler. The job does its work on a thread-pool task and updates show dates
 * and counts in Options, which limits how often each notice repeats across runs. It then reports
 * completion with JobFinished.
 */
using Android.App;
using Android.App.Job;
using Android.Util;
using EvleTix.Library;
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Net;

namespace EvleTix.MyClasses.Jobs
{
    [Service(Name = "com.zenvovan.evletix.GetMessageJob", Permission = "android.permission.BIND_JOB_SERVICE")]
    class GetMessageJob : JobService
    {
        public override bool OnStartJob(JobParameters @params)
        {
            Log.Debug("MessageJob", "Job started");

            DoBackgroundWork(@params);
            // Returning true tells the system the work continues asynchronously, and the job stays
            // active until JobFinished is called.
            return true;
        }

        void DoBackgroundWork(JobParameters @params)
        {
            Task.Run(() =>
            {
                // Saved before the download so a version newly reported by the refreshed info can
                // be told apart from one already known.
                int tempOldLatestVersion = Options.LatestDetectedVersionCode;

                XmlInfo.DownloadInfoFile();

                int updateNotificationID = 0;
                int messageNotificationID = 1;

                var CurrentLocaleRes = Helper.GetCurrentLocaleResources();

                if (Options.CanShowNotifications)
                {
                    //======================================
                    // New version
                    //======================================

                    if (Options.LatestDetectedVersionCode > GeneralInfo.AppVersionCode)
                    {
                        // Both notifications are held back before 9 o'clock local time; a run
                        // earlier in the day skips them.
                        if (DateTime.Now.Hour >= 9)
                        {
                            // A newly detected version is announced at once; an already known one
                            // is repeated at most once per day.
                            if ((Options.LatestDetectedVersionCode != tempOldLatestVersion) || (Options.LatestDetectedVersionCodeShownDate != DateTime.Today))
                            {
                                // Example: known 40 and refreshed 41 gives true; 41 both times
                                // gives false, so only a freshly detected version is flagged
                                // major.
                                bool major = !(tempOldLatestVersion == Options.LatestDetectedVersionCode);

                                Intent intent = new Intent(this, typeof(DownloadUpdateActivity));
                                PendingIntent updatePendingIntent = PendingIntent.GetActivity(this, 0, intent, PendingIntentFlags.Immutable);

                                MessageHelper.ShowNotification(CurrentLocaleRes.GetString(Resource.String.AppUpdateMessageTitle),
                                    CurrentLocaleRes.GetString(Resource.String.AppUpdateMessage), major, updateNotificationID, updatePendingIntent);

                                Options.LatestDetectedVersionCodeShownDate = DateTime.Today;

                                Task.Delay(2000).Wait(); // Delay for 2 seconds
                            }
                        }
                    }

                    //======================================
                    // Message
                    //======================================

                    if (Options.MessageID != 0)
                    {
                        if (DateTime.Now.Hour >= 9)
                        {
                            if (Options.MessageExpireDate >= DateTime.Today)
                            {
                                // A new message ID is shown regardless of the count; the same ID
                                // is repeated at most once per day while MessageShownCount stays
                                // below MessageMaxShowCount. For example, a max of 3 with a count
                                // of 3 stops the repeats.
                                if ((Options.MessageLastShownId != Options.MessageID) ||
                                    ((Options.MessageShownCount < Options.MessageMaxShowCount) && (Options.MessageLastShownDate != DateTime.Today)))
                                {
                                    bool major = true;

                                    PendingIntent messagePendingIntent = null;

                                    // Without a URL, a null PendingIntent is passed, so the
                                    // notification gets no tap target.
                                    if (Options.MessageURL != null)
                                    {
                                        Intent intent = new Intent("android.intent.action.VIEW");
                                        intent.SetData(Android.Net.Uri.Parse(Options.MessageURL));

                                        messagePendingIntent = PendingIntent.GetActivity(this, 0, intent, PendingIntentFlags.Immutable);
                                    }

                                    String Message = Helper.IsArabicLanguage(CurrentLocaleRes) ? Options.MessageArabic : Options.MessageEnglish;

                                    MessageHelper.ShowNotification(CurrentLocaleRes.GetString(Resource.String.AppImportantMessage),
                                        Message, major, messageNotificationID, pendingIntent: messagePendingIntent);

                                    Options.MessageShownCount++;
                                    Options.MessageLastShownDate = DateTime.Today;
                                    Options.MessageLastShownId = Options.MessageID;
                                }
                            }
                        }
                    }
                }

                CurrentLocaleRes.Dispose();

                // Passing false reports success with no reschedule request; the periodic schedule
                // still runs the job again.
                JobFinished(@params, false);
            });
        }

        public override bool OnStopJob(JobParameters @params)
        {
            // Returning true asks the system to reschedule the job if it is stopped early.
            return true;
        }
    }

    static class GetMessageJobStarter
    {
        private const int JOB_ID = 123;

        public static void ScheduleJob()
        {
            Android.Content.Context context = Application.Context;

            var builder = context.CreateJobBuilderUsingJobId<GetMessageJob>(JOB_ID);

            int Min = 180;

            // The period is 180 × 60 × 1000 = 10,800,000 ms, three hours; SetPersisted(false)
            // means the job does not survive a reboot.
            JobInfo jobInfo = builder.SetRequiresCharging(false).SetRequiredNetworkType(NetworkType.Any)
                .SetPersisted(false).SetPeriodic(Min * 60 * 1000).Build();

            var jobScheduler = context.GetSystemService(Context.JobSchedulerService) as JobScheduler;

            int result = jobScheduler.Schedule(jobInfo);
            if (result == JobScheduler.ResultSuccess)
                Log.Debug(TAG, "Job scheduled");
            else if (result == JobScheduler.ResultFailure)
                Log.Debug(TAG, "Job scheduling failed");

        }

        public static void CancelJob()
        {
            var jobScheduler = Application.Context.GetSystemService(Context.JobSchedulerService) as JobScheduler;
            jobScheduler.Cancel(JOB_ID);
            Log.Debug(TAG, "Job cancelled");
        }

        private const string TAG = "JobStarter";
    }
    public static class JobSchedulerHelpers
    {
        /// <summary>
        /// Builds a JobInfo.Builder whose component is the Java class registered for the service
        /// type T, which is what the scheduler uses to start it.
        /// </summary>
        public static JobInfo.Builder CreateJobBuilderUsingJobId<T>(this Context context, int jobId) where T : JobService
        {
            var javaClass = Java.Lang.Class.FromType(typeof(T));
            var componentName = new ComponentName(context, javaClass);
            return new JobInfo.Builder(jobId, componentName);
        }
    }
}
