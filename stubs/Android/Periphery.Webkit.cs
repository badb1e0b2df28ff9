// Stand-in for the Android platform: Android.Webkit.WebView (keeps the loaded page so the screen can print it).
using System.Text.RegularExpressions;
using Android.Content;
using Android.Util;

namespace Android.Webkit
{
    public class WebView : Android.Widget.AbsoluteLayout
    {
        public WebView(Context context) : base(context) { }
        public WebView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        internal string Data, MimeType;
        internal override string ScreenText => PageText;
        internal string PageText => Android.Text.Html.FromHtml(Regex.Replace(Data ?? "", @"<(style|script|head)\b.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase)).ToString();
        /// <summary>
        /// Only stores the page, unlike Android, which renders it and runs its scripts; Reload
        /// below does nothing.
        /// </summary>
        public virtual void LoadData(string data, string mimeType, string encoding)
        {
            Data = encoding == "base64" ? System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(data)) : data;
            MimeType = mimeType;
        }
        public virtual void Reload() { }
    }
}
