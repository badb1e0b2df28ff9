// Stand-in for the Android platform: Java.IO readers, Java.Net.URLEncoder and Java.Util.Locale.
using System.Text;

namespace Java.IO
{
    public abstract class Reader : Java.Lang.Object
    {
        internal System.IO.TextReader Text;
        public virtual void Close() => Text?.Dispose();
    }
    public class InputStreamReader : Reader
    {
        static InputStreamReader() => Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        public InputStreamReader(System.IO.Stream @in, string charsetName) { Text = new System.IO.StreamReader(@in, Encoding.GetEncoding(charsetName)); }
    }
    public class BufferedReader : Reader
    {
        public BufferedReader(Reader @in) { Text = @in.Text; }
        public virtual string ReadLine() => Text.ReadLine();
    }
}

namespace Java.Net
{
    public class URLEncoder : Java.Lang.Object
    {
        public static string Encode(string s, string enc)
        {
            var sb = new StringBuilder();
            foreach (var b in Encoding.GetEncoding(enc).GetBytes(s))
                if (char.IsAsciiLetterOrDigit((char)b) || b == '.' || b == '-' || b == '*' || b == '_') sb.Append((char)b);
                else if (b == ' ') sb.Append('+');
                else sb.Append('%').Append(b.ToString("X2"));
            return sb.ToString();
        }
    }
}

namespace Java.Util
{
    public class Locale : Java.Lang.Object
    {
        public Locale(string language) { Language = language; }
        /// <summary>
        /// Fixed to English here, while Java takes the default locale from the system settings.
        /// </summary>
        public static Locale Default { get; set; } = new Locale("en");
        public string Language { get; }
    }
}
