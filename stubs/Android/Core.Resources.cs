// Stand-in for the Android platform: Android.Content.Res.Resources and TypedArray, reading the app's Resources/values*/ files.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Android.Graphics;
using Android.StandIn;
using Android.Util;

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        readonly Configuration config;
        internal Resources(Configuration config) { this.config = config; }
        public virtual Configuration Configuration => config;
        public virtual DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();
        /// <summary>
        /// Only the language is copied and the metrics are ignored, unlike Android, which applies
        /// the whole configuration and the given display metrics.
        /// </summary>
        public virtual void UpdateConfiguration(Configuration config, DisplayMetrics metrics) { if (config != this.config) this.config.Language = config.Language; }

        internal object Value(string type, string name)
        {
            foreach (var t in ValueTables.For(config.Language)) if (t.TryGetValue(type + "/" + name, out var v)) return v;
            return null;
        }
        object Value(int id, string type)
        {
            var n = Host.ResourceName(id);
            var v = n != null && n.StartsWith(type + "/") ? Value(type, n[(type.Length + 1)..]) : null;
            return v ?? throw new NotFoundException("Resource ID #0x" + id.ToString("x") + (n == null ? "" : " (" + n + ")"));
        }
        public virtual string GetString(int id) => Resolve((string)Value(id, "string"));
        public virtual string[] GetStringArray(int id) => ((string[])Value(id, "array")).Select(Resolve).ToArray();
        public virtual bool GetBoolean(int id) => bool.Parse(Resolve((string)Value(id, "bool")));
        public virtual float GetDimension(int id) => Dimension(Resolve((string)Value(id, "dimen")));
        /// <summary>
        /// The theme is ignored here, whereas Android uses it to resolve theme-dependent colors.
        /// </summary>
        public virtual Color GetColor(int id, Theme theme) => new Color(ColorValue(id));
        internal int ColorValue(int id) => ParseColor(Resolve((string)Value(id, "color")));

        internal string Resolve(string v)
        {
            if (v == null || !v.StartsWith("@") || !v.Contains('/')) return v;
            // Only ok, cancel, yes and no map to fixed English text and any other framework string
            // gives back its bare name, unlike Android, which returns the localized framework
            // string.
            if (v.StartsWith("@android:string/")) return v[16..] switch { "ok" => "OK", "cancel" => "Cancel", "yes" => "Yes", "no" => "No", var s => s };
            var m = Regex.Match(v, @"^@\+?(\w+)/(.+)$");
            if (!m.Success) return v;
            return m.Groups[1].Value is "string" or "bool" or "dimen" or "color" or "integer" ? Resolve(Value(m.Groups[1].Value, m.Groups[2].Value) as string ?? v) : v;
        }
        internal float Dimension(string v)
        {
            v = Resolve(v);
            // Units in, mm and pt don't match and give 0, and sp is scaled like dp, ignoring font
            // scale, whereas Android supports these units and scales sp by the user's font size
            // setting.
            var m = Regex.Match(v ?? "", @"^(-?[\d.]+)\s*(dp|dip|sp|px)?$");
            if (!m.Success) return 0;
            var f = float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
            return TypedValue.ApplyDimension(m.Groups[2].Value is "" or "px" ? ComplexUnitType.Px : ComplexUnitType.Dip, f, DisplayMetrics);
        }
        internal static int ParseColor(string v)
        {
            v = v.TrimStart('#');
            if (v.Length is 3 or 4) v = string.Concat(v.Select(c => new string(c, 2)));
            if (v.Length == 6) v = "FF" + v;
            return unchecked((int)uint.Parse(v, NumberStyles.HexNumber));
        }
        public sealed class Theme : Java.Lang.Object { }
        public class NotFoundException : Java.Lang.RuntimeException { public NotFoundException(string message) : base(message) { } }
    }

    public class TypedArray : Java.Lang.Object
    {
        readonly Resources res;
        readonly string[] values, names;
        internal TypedArray(Resources res, Android.Util.IAttributeSet set, int[] attrs)
        {
            this.res = res;
            names = attrs.Select(id => Host.ResourceName(id) is string n ? n[(n.IndexOf('/') + 1)..] : null).ToArray();
            values = names.Select(n => n == null ? null : (set as AttributeSet)?.Get(n, true)).ToArray();
        }
        public string GetString(int index) => values[index] == null ? null : res.Resolve(values[index]);
        public bool GetBoolean(int index, bool defValue) => values[index] == null ? defValue : bool.Parse(res.Resolve(values[index]));
        public float GetFloat(int index, float defValue) => values[index] == null ? defValue : float.Parse(res.Resolve(values[index]), CultureInfo.InvariantCulture);
        public float GetDimension(int index, float defValue) => values[index] == null ? defValue : res.Dimension(values[index]);
        public int GetInt(int index, int defValue) => values[index] == null ? defValue : AttrValues.Parse(names[index], res.Resolve(values[index]));
        public int GetResourceId(int index, int defValue)
        {
            var m = values[index] == null ? null : Regex.Match(values[index], @"^@\+?(\w+)/(.+)$");
            return m == null || !m.Success ? defValue : Host.ResourceId(m.Groups[1].Value, m.Groups[2].Value);
        }
    }
}

namespace Android.StandIn
{
    static class ValueTables
    {
        static readonly Dictionary<string, Dictionary<string, object>> folders = new();
        internal static IEnumerable<Dictionary<string, object>> For(string language)
        {
            // Only a language folder and the default folder are tried, unlike Android, which picks
            // the best match among all qualifiers such as region, night mode or API level.
            if (!string.IsNullOrEmpty(language) && language != "en") yield return Folder("values-" + language);
            yield return Folder("values");
        }
        static Dictionary<string, object> Folder(string name)
        {
            var dir = System.IO.Path.Combine(Host.AppFolder, "Resources", name);
            lock (folders)
            {
                if (folders.TryGetValue(dir, out var t)) return t;
                folders[dir] = t = new Dictionary<string, object>();
                if (!Directory.Exists(dir)) return t;
                foreach (var file in Directory.GetFiles(dir, "*.xml"))
                    foreach (var e in XDocument.Load(file).Root.Elements())
                    {
                        var n = (string)e.Attribute("name");
                        if (n == null) continue;
                        switch (e.Name.LocalName)
                        {
                            case "string": t["string/" + n] = Text(e); break;
                            case "string-array": case "array": case "integer-array": t["array/" + n] = e.Elements("item").Select(Text).ToArray(); break;
                            case "item": t[(string)e.Attribute("type") + "/" + n] = e.Value.Trim(); break;
                            case "bool": case "dimen": case "color": case "integer": t[e.Name.LocalName + "/" + n] = e.Value.Trim(); break;
                        }
                    }
                return t;
            }
        }
        static string Text(XElement e)
        {
            var s = string.Concat(e.Nodes().Select(n => n is XText x ? x.Value : n is XElement c ? Text(c) : ""));
            var sb = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length) { c = s[++i]; sb.Append(c switch { 'n' => '\n', 't' => '\t', _ => c }); }
                else if (c == '"') quoted = !quoted;
                else if (!quoted && char.IsWhiteSpace(c)) { if (sb.Length == 0 || sb[^1] != ' ') sb.Append(' '); }
                else sb.Append(c);
            }
            return sb.ToString().Trim(' ');
        }
    }

    static class AttrValues
    {
        static Dictionary<string, int> values;
        static int Number(string v) => v.StartsWith("0x") ? unchecked((int)uint.Parse(v[2..], NumberStyles.HexNumber)) : int.Parse(v, CultureInfo.InvariantCulture);
        internal static int Parse(string attr, string v)
        {
            if (Regex.IsMatch(v, @"^(0x[0-9a-fA-F]+|-?\d+)$")) return Number(v);
            if (values == null)
            {
                values = new();
                var file = System.IO.Path.Combine(Host.AppFolder, "Resources", "values", "attrs.xml");
                if (File.Exists(file))
                    foreach (var e in XDocument.Load(file).Descendants().Where(e => e.Name.LocalName is "enum" or "flag"))
                        values[(string)e.Parent.Attribute("name") + "/" + (string)e.Attribute("name")] = Number((string)e.Attribute("value"));
            }
            return v.Split('|').Aggregate(0, (acc, part) => acc | (values.TryGetValue(attr + "/" + part.Trim(), out var f) ? f : throw new FormatException("unknown value " + part + " of attribute " + attr)));
        }
    }
}
