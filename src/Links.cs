using System;

namespace EvleTix
{
	static class Links
	{
		// The maker's site, under the placeholder host the code carries.
		const string SiteAddress = "http://www.toolsite.example/";

		internal static string GetDownloadLinkFromStore(string packageName)
		{
			return "https://play.google.com/store/apps/details?id=" + packageName;
		}

		internal static string GetDownloadLinkFromSite()
		{
			return SiteAddress + "apps/evletix/";
		}

		internal static string GetHelpPageLink(int toolId)
		{
			return SiteAddress + "apps/evletix/help/" + toolId;
		}

		// In a debug build a local copy of the site (its base address in the EVLETIX_SITE setting) takes the
		// place of the site's scheme and host.
		internal static string GetLocalSiteAddressInDebugMode(string url)
		{
#if DEBUG
			var localSite = Environment.GetEnvironmentVariable("EVLETIX_SITE");
			if (!string.IsNullOrEmpty(localSite))
				return localSite.TrimEnd('/') + new Uri(url).PathAndQuery;
#endif
			return url;
		}
	}
}
