// Stand-in for the Android platform: Android.Text (Html.FromHtml as tag-free text, input types, the old clipboard base).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Android.Text
{
    public enum FromHtmlOptions { ModeLegacy = 0 }
    [Flags] public enum InputTypes { Null = 0, ClassNumber = 2, NumberFlagSigned = 4096, NumberFlagDecimal = 8192 }
    public interface ISpanned : Java.Lang.ICharSequence { }

    public class Html : Java.Lang.Object
    {
        public static ISpanned FromHtml(string source) => FromHtml(source, FromHtmlOptions.ModeLegacy);
        /// <summary>
        /// Unlike Android, this returns plain text: tags drop without styling, only &lt;br&gt;
        /// becomes a newline, entities are decoded and flags are ignored.
        /// </summary>
        public static ISpanned FromHtml(string source, FromHtmlOptions flags) =>
            new Spanned(System.Net.WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(source ?? "", @"<br\s*/?>", "\n", RegexOptions.IgnoreCase), "<[^>]*>", "")));

        sealed class Spanned : Java.Lang.Object, ISpanned
        {
            readonly string text;
            public Spanned(string text) { this.text = text; }
            public IEnumerator<char> GetEnumerator() => text.GetEnumerator();
            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
            public override string ToString() => text;
        }
    }

    public abstract class ClipboardManager : Java.Lang.Object
    {
        public virtual string Text { get; set; }
    }
}
