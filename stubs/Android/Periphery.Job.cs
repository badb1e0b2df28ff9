// Stand-in for the Android platform: Android.App.Job (the job scheduler keeps jobs until the device runs them) and Android.App.Service.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;

namespace Android.App
{
    public abstract class Service : ContextWrapper { protected Service() { } }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public string Name { get; set; }
        public string Permission { get; set; }
    }
}

namespace Android.App.Job
{
    public enum NetworkType { Any = 1 }

    public class JobInfo : Java.Lang.Object
    {
        internal int Id; internal ComponentName Service; internal bool IsPeriodic;
        public sealed class Builder : Java.Lang.Object
        {
            readonly JobInfo job = new();
            public Builder(int jobId, ComponentName jobService) { job.Id = jobId; job.Service = jobService; }
            public JobInfo Build() => job;
            /// <summary>
            /// The interval is dropped, and the setters below store nothing, so no constraint holds
            /// a job back as on Android.
            /// </summary>
            public Builder SetPeriodic(long intervalMillis) { job.IsPeriodic = true; return this; }
            public Builder SetPersisted(bool isPersisted) => this;
            public Builder SetRequiredNetworkType(NetworkType networkType) => this;
            public Builder SetRequiresCharging(bool requiresCharging) => this;
        }
    }

    public sealed class JobParameters : Java.Lang.Object
    {
        internal readonly TaskCompletionSource Finished = new();
        internal JobParameters() { }
    }

    public abstract class JobScheduler : Java.Lang.Object
    {
        public const int ResultFailure = 0;
        public const int ResultSuccess = 1;
        public abstract void Cancel(int jobId);
        public abstract int Schedule(JobInfo job);
    }

    sealed class StandInJobScheduler : JobScheduler
    {
        internal readonly Dictionary<int, JobInfo> Jobs = new();
        public override void Cancel(int jobId) => Jobs.Remove(jobId);
        public override int Schedule(JobInfo job) { Jobs[job.Id] = job; return ResultSuccess; }
    }

    public abstract class JobService : Service
    {
        protected JobService() { }
        /// <summary>
        /// wantsReschedule is ignored; this only completes the task that RunJobs waits on.
        /// </summary>
        public void JobFinished(JobParameters @params, bool wantsReschedule) => @params.Finished.TrySetResult();
        public abstract bool OnStartJob(JobParameters @params);
        public abstract bool OnStopJob(JobParameters @params);
    }
}
