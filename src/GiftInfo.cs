/*
 * Asks a web service whether this install has a gift, guarding the answer with a request/response
 * code pair. A fresh random request code is posted along with app and device details, and the
 * reply is accepted only when it echoes a code derived from that request. Every other outcome,
 * including a network failure or a malformed reply, yields NoGift.
 */
using System;
using System.Collections.Specialized;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Android.OS;
using EvleTix.Library;

namespace EvleTix
{
	static class GiftInfo
	{
		internal enum CheckGiftResult
		{
			NoGift = 0,
			Gift = 1,
			TiralVersion = 2
		}

		internal static CheckGiftResult CheckGift(bool IsProVersion)
		{
			try
			{
				var requestCode = GenerateRequestCode();

				WebClient client = new WebClient();
				var uri = new Uri(Links.GetLocalSiteAddressInDebugMode("http://www.toolsite.example/web_services/mobile_apps/check_gift.php"));
				var parameters = new NameValueCollection();
				parameters.Add("app_id", "1");
				parameters.Add("sdk_version", ((int)Build.VERSION.SdkInt).ToString());
				parameters.Add("app_version_name", GeneralInfo.AppVersionName);
				parameters.Add("app_version_code", GeneralInfo.AppVersionCode.ToString());
				parameters.Add("request_code", requestCode);
				parameters.Add("is_pro", IsProVersion.ToString().ToLower());
				var secvrwe = client.UploadValues(uri, parameters);
				var response = Encoding.UTF8.GetString(secvrwe);
				
				// The expected reply is "OK:<result>,<code>"; e.g. "OK:1,<code>" gives Gift when
				// the code matches. A reply without a comma throws on arr[1], and a non-numeric
				// result throws in int.Parse, both ending in the catch as NoGift.
				if (response.StartsWith("OK:"))
				{
					response = response.Substring("OK:".Length);
					var arr = response.Split(',');
					var responseCode = arr[1].Trim();
					if (CheckResponseCode(requestCode, responseCode))
						return (CheckGiftResult)int.Parse(arr[0].Trim());
					else
						return CheckGiftResult.NoGift;
				}
				else
					return CheckGiftResult.NoGift;
			}
			catch (Exception)
			{
				return CheckGiftResult.NoGift;
			}
		}

		/// <summary>
		/// Twenty random bytes become twenty characters, each 20 plus the byte mod 220 (byte 250
		/// gives 20 + 30 = 50), and the string is then passed through Serial.GetMD5.
		/// </summary>
		static string GenerateRequestCode()
		{
			string inputString = "";
			// fill a buffer with cryptographically secure random bytes
			var randomBytes = new byte[20];
			using (var rng = RandomNumberGenerator.Create())
				rng.GetBytes(randomBytes);

			//get random string  
			for (int i = 0; i < 20; i++)
			{
				// convert random byte to a char in the range 20..239
				inputString += ((char)(20 + randomBytes[i] % 220));
			}
			// return generted string  
			return Serial.GetMD5(inputString);
		}

		static bool CheckResponseCode(string requestCode, string responseCode)
		{
			// The expected code is Serial.GetMD5 of the request code plus a fixed suffix,
			// upper-cased, and compared exactly with the trimmed code from the reply.
			return Serial.GetMD5(requestCode + "RESPONSE_SALT_PLACEHOLDER").ToUpper() == responseCode;
		}
	}
}
