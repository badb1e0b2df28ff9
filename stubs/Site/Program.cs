// Stand-in for the maker's web site (web_services/mobile_apps/): answers the app's gift check, serves its
// info file and refuses every activation check. Start: dotnet run --project stubs/Site -- --urls http://127.0.0.1:PORT
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace MakerSite;

public class Site
{
	// The site's own data file (SiteData.xml).
	public XElement Data = XElement.Load(Path.Combine(AppContext.BaseDirectory, "SiteData.xml"));
	// Gift kinds by app_id (0 none, 1 gift, 2 trial) set by a test's own call; the only way to a trial.
	public Dictionary<string, int> Kinds = new();

	static void Main(string[] args) => new Site().Build(args).Run();

	public WebApplication Build(string[] args)
	{
		var builder = WebApplication.CreateBuilder(args);
		builder.Logging.ClearProviders();
		var app = builder.Build();
		const string services = "/web_services/mobile_apps/";
		app.MapPost(services + "check_gift.php", (HttpRequest r) => CheckGift(r.Form["app_id"], r.Form["request_code"]));
		app.MapGet(services + "info.php", (string app_id) =>
			Results.Text(App(app_id)?.Element("Info")?.ToString() ?? "", "text/xml", Encoding.UTF8));
		app.MapPost(services + "check_activation.php", () => "REFUSED");
		return app;
	}

	XElement App(string id) => Data.Elements("App").FirstOrDefault(a => (string)a.Attribute("id") == id);

	// "OK:<kind>,<code>", the code being the upper-case MD5 of the request code and the salt, as GiftInfo checks it.
	string CheckGift(string appId, string requestCode)
	{
		if (!Kinds.TryGetValue(appId, out int kind))
			kind = (bool?)App(appId)?.Attribute("gift") == true ? 1 : 0;
		var hash = MD5.HashData(Encoding.UTF8.GetBytes(requestCode + "RESPONSE_SALT_PLACEHOLDER"));
		return $"OK:{kind},{Convert.ToHexString(hash)}";
	}
}
