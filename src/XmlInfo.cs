using System;
using System.Net;
using System.Xml.Linq;

namespace EvleTix
{
	static class XmlInfo
	{
		// Downloads the app's info file from the site and keeps what it says in Options; on any failure
		// Options keep what they had.
		internal static void DownloadInfoFile()
		{
			try
			{
				var url = Links.GetLocalSiteAddressInDebugMode("http://www.toolsite.example/web_services/mobile_apps/info.php?app_id=1");
				var info = XElement.Parse(new WebClient().DownloadString(url));
				var message = info.Element("Message");
				int messageID = (int)message.Attribute("ID");

				Options.LatestDetectedVersionCode = (int)info.Element("LatestVersionCode");
				Options.DownloadStoreURL = (string)info.Element("DownloadStoreURL");
				Options.AvailableInStore = (bool)info.Element("AvailableInStore");
				if (messageID != Options.MessageID)
					Options.MessageShownCount = 0; // a new message starts its own count
				Options.MessageID = messageID;
				Options.MessageExpireDate = (DateTime)message.Attribute("ExpireDate");
				Options.MessageMaxShowCount = (int)message.Attribute("MaxShowCount");
				Options.MessageURL = (string)message.Attribute("URL");
				Options.MessageArabic = (string)message.Element("Arabic");
				Options.MessageEnglish = (string)message.Element("English");
			}
			catch (Exception) { }
		}
	}
}
