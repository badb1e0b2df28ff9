using System;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace EvleTix
{
    /// <summary>
    /// Licence checks. A code is valid when it is the upper-case MD5 of its key (the device's
    /// mobile code, or the old version's client data, or the test user number) and a salt.
    /// </summary>
    static class Activation
    {
        const string ACTIVATION_SALT = "ACTIVATION_SALT_PLACEHOLDER";
        const string TEST_SALT = "TEST_ACTIVATION_SALT_PLACEHOLDER";

        /// <summary>
        /// An activation made by the old version carries its client code.
        /// </summary>
        internal static bool IsOldVersionActivation()
        {
            return !string.IsNullOrEmpty(Options.ClientCode);
        }

        internal static bool CheckProActivationCode()
        {
            return IsValidCode(Serial.GetMobileCode(), ACTIVATION_SALT, Options.ActivationCode);
        }

        internal static bool CheckProActivationCode(string clientCode, string clientPassword, bool isGift, string mobileCode, string activationCode)
        {
            return IsValidCode(clientCode + clientPassword + isGift + mobileCode, ACTIVATION_SALT, activationCode);
        }

        internal static bool CheckTestActivationNumber(string userNumber, string activationNumber)
        {
            return IsValidCode(userNumber, TEST_SALT, activationNumber);
        }

        static bool IsValidCode(string key, string salt, string code)
        {
            if (string.IsNullOrEmpty(key) || string.IsNullOrEmpty(code))
                return false;
            return Serial.GetMD5(key + salt).ToUpper() == code.Trim().ToUpper();
        }

        /// <summary>
        /// Asks the site in the background whether the activation was withdrawn; a refusal removes
        /// it. No answer leaves it as it is.
        /// </summary>
        internal static void CheckActivationCodeOnSite()
        {
            Task.Run(() =>
            {
                try
                {
                    var parameters = new NameValueCollection();
                    parameters.Add("app_id", "1");
                    parameters.Add("mobile_code", Serial.GetMobileCode());
                    parameters.Add("activation_code", Options.ActivationCode);
                    var url = Links.GetLocalSiteAddressInDebugMode("http://www.toolsite.example/web_services/mobile_apps/check_activation.php");
                    var response = Encoding.UTF8.GetString(new WebClient().UploadValues(url, parameters));
                    if (response.Trim() == "REFUSED")
                    {
                        Global.IsProVersion = false;
                        Options.ActivationCode = "";
                    }
                }
                catch (Exception) { }
            });
        }
    }
}
