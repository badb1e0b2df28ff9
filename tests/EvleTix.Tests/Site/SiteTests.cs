using System.Xml.Linq;
using Android.StandIn;
using Microsoft.AspNetCore.Builder;
using Xunit;
using SiteStandIn = MakerSite.Site;

namespace EvleTix.Tests.Site
{
	public class SiteTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets its own directory, which
		/// Dispose deletes.
		/// </summary>
		readonly string dataDir = Path.Combine(Path.GetTempPath(), "evletix-site-" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// Kept so Dispose can put back whatever value the process had before.
		/// </summary>
		readonly string siteBefore = Environment.GetEnvironmentVariable("EVLETIX_SITE");
		WebApplication app;

		// Starts the site stand-in on a free 127.0.0.1 port and points the app at it.
		SiteStandIn StartSite(Action<SiteStandIn> setUp = null)
		{
			var site = new SiteStandIn();
			// The callback runs before Build so the data is already in place for the app's first
			// request.
			setUp?.Invoke(site);
			// Port 0 lets the system choose a free port. The real address is read from app.Urls
			// only after StartAsync has bound it.
			app = site.Build(["--urls", "http://127.0.0.1:0"]);
			app.StartAsync().Wait();
			Environment.SetEnvironmentVariable("EVLETIX_SITE", app.Urls.First());
			return site;
		}

		static XElement Info(SiteStandIn site) => site.Data.Element("App").Element("Info");

		/// <summary>
		/// For example, messageId 7 gives the URL ending in /news/7, the English text "Message 7"
		/// and a show limit of 2. Info must already contain a Message element.
		/// </summary>
		static void Announce(SiteStandIn site, int version, int messageId, string expireDate)
		{
			var info = Info(site);
			info.SetElementValue("LatestVersionCode", version);
			var message = info.Element("Message");
			message.SetAttributeValue("ID", messageId);
			message.SetAttributeValue("ExpireDate", expireDate);
			message.SetAttributeValue("MaxShowCount", 2);
			message.SetAttributeValue("URL", "http://www.toolsite.example/news/" + messageId);
			message.SetElementValue("English", "Message " + messageId);
		}

		// Moves the process's local time zone so that the local hour is the one given.
		static void LocalHour(int hour)
		{
			// Worked example: for hour 12 at UTC hour 20, (12 - 20) % 24 is -8, adding 24 gives
			// 16, and % 24 leaves 16.
			int offset = ((hour - DateTime.UtcNow.Hour) % 24 + 24) % 24;
			// Maps 15..23 to -9..-1, so the offset stays in -9..14. Continuing the example, 16
			// becomes -8.
			if (offset > 14) offset -= 24;
			// Etc zone names invert the sign: Etc/GMT+8 is UTC-8, so UTC hour 20 shows locally as
			// 12.
			Environment.SetEnvironmentVariable("TZ", offset >= 0 ? "Etc/GMT-" + offset : "Etc/GMT+" + -offset);
			// Without clearing the cache, TimeZoneInfo.Local would keep the zone it read before TZ
			// changed.
			TimeZoneInfo.ClearCachedData();
		}

		static int[] RunJobs()
		{
			lock (Host.Notifications) Host.Notifications.Clear();
			Device.Run("jobs");
			// Sorted so tests can compare against fixed arrays such as [0, 1], whatever order the
			// jobs posted in.
			lock (Host.Notifications) return Host.Notifications.Select(n => n.Id).OrderBy(i => i).ToArray();
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("EVLETIX_SITE", siteBefore);
			Environment.SetEnvironmentVariable("TZ", null);
			TimeZoneInfo.ClearCachedData();
			app?.StopAsync().Wait();
			// A missing or busy directory is ignored so cleanup cannot fail the test.
			try { Directory.Delete(dataDir, true); } catch (IOException) { }
		}

		[Fact]
		public void GiftAnnouncedBySiteShowsBadgeAndNotification()
		{
			// The gift flag is set before Device.Start, so startup already sees it and posts
			// notification 2.
			StartSite(site => site.Data.Element("App").SetAttributeValue("gift", "true"));
			Device.Start(dataDir);
			Assert.NotNull(Device.Find<Android.Views.View>("#vgNewGiftBadge"));
			Assert.Null(Device.Find<Android.Views.View>("#vgTrialVersionBadge"));
			Assert.Contains(Host.Notifications, n => n.Id == 2 && n.Title == Device.Activity.Resources.GetString(Resource.String.headerNewGiftAvailable));
		}

		[Fact]
		public void GiftCheckGivesNoGiftWithoutOfferAndTrialOnlyFromATestCall()
		{
			Device.Start(dataDir);
			var site = StartSite();
			Assert.Equal(GiftInfo.CheckGiftResult.NoGift, GiftInfo.CheckGift(false));
			site.Kinds["1"] = 2;
			Assert.Equal(GiftInfo.CheckGiftResult.TiralVersion, GiftInfo.CheckGift(true));
		}

		[Fact]
		public void DownloadInfoFileKeepsTheSiteInfoInOptions()
		{
			Device.Start(dataDir);
			var site = StartSite(s => Announce(s, 21, 7, "2030-01-31"));
			Info(site).SetElementValue("AvailableInStore", false);
			Info(site).SetElementValue("DownloadStoreURL", "http://www.toolsite.example/store");
			// Preset to 5 so the assert below shows that a download carrying message 7 resets the
			// count to 0.
			Options.MessageShownCount = 5;
			XmlInfo.DownloadInfoFile();
			Assert.Equal(21, Options.LatestDetectedVersionCode);
			Assert.False(Options.AvailableInStore);
			Assert.Equal("http://www.toolsite.example/store", Options.DownloadStoreURL);
			Assert.Equal((7, 0, 2, new DateTime(2030, 1, 31)), (Options.MessageID, Options.MessageShownCount, Options.MessageMaxShowCount, Options.MessageExpireDate));
			Assert.Equal(("http://www.toolsite.example/news/7", "Message 7"), (Options.MessageURL, Options.MessageEnglish));

			// With the site stopped, a second download must leave the stored version and message
			// id unchanged.
			app.StopAsync().Wait();
			XmlInfo.DownloadInfoFile();
			Assert.Equal((21, 7), (Options.LatestDetectedVersionCode, Options.MessageID));
		}

		[Fact]
		public void MessageJobPostsUpdateAndMessageNotificationsThatOpenTheirTargets()
		{
			// Noon is inside the hours when the message job posts notifications.
			LocalHour(12);
			StartSite(site => Announce(site, 21, 7, "2030-01-31"));
			Device.Start(dataDir);
			// Id 0 is the update notification and id 1 is the message notification.
			Assert.Equal([0, 1], RunJobs());
			Assert.Contains("DownloadUpdateActivity", Device.Run("tap " + Host.Notifications.Single(n => n.Id == 0).Title));
			Device.Run("back");
			Device.Run("tap " + Host.Notifications.Single(n => n.Id == 1).Title);
			Assert.Equal("http://www.toolsite.example/news/7", Host.OpenedIntents.Last().Data.ToString());
		}

		[Fact]
		public void MessageJobKeepsToItsHoursRepeatsAndExpiry()
		{
			LocalHour(12);
			var site = StartSite(s => Announce(s, 21, 7, "2030-01-31"));
			Device.Start(dataDir);
			RunJobs();
			// Each notification shows only once a day for the same version and message.
			Assert.Empty(RunJobs()); // both already shown today
			Announce(site, 22, 8, "2030-01-31");
			Assert.Equal([0, 1], RunJobs()); // a newer version and a new message show at once
			// Message 9 expired yesterday and the version is still 22, so nothing is new to show.
			Announce(site, 22, 9, DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"));
			Assert.Empty(RunJobs()); // expired
			// At 08:00 even the new version 23 and the new message 10 stay silent.
			LocalHour(8);
			Announce(site, 23, 10, "2030-01-31");
			Assert.Empty(RunJobs()); // before 09:00
		}
	}
}
