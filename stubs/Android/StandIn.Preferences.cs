// Stand-in for the Android platform: SharedPreferences kept as one file per name under the device's data folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Android.Content;

namespace Android.StandIn
{
    sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        readonly string path;
        readonly Dictionary<string, object> map = new();
        readonly List<ISharedPreferencesOnSharedPreferenceChangeListener> listeners = new();
        internal SharedPreferences(string path)
        {
            this.path = path;
            if (!File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path))
            {
                var p = line.Split('\t');
                if (p.Length != 3) continue;
                var v = Unescape(p[2]);
                map[Unescape(p[1])] = p[0] switch
                {
                    "i" => int.Parse(v, CultureInfo.InvariantCulture), "l" => long.Parse(v, CultureInfo.InvariantCulture),
                    "f" => float.Parse(v, CultureInfo.InvariantCulture), "b" => bool.Parse(v), _ => (object)v
                };
            }
        }
        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
                if (s[i] == '\\' && i + 1 < s.Length) { i++; sb.Append(s[i] switch { 't' => '\t', 'n' => '\n', 'r' => '\r', var c => c }); }
                else sb.Append(s[i]);
            return sb.ToString();
        }

        T Get<T>(string key, T defValue)
        {
            lock (map)
            {
                if (!map.TryGetValue(key, out var v)) return defValue;
                return v is T t ? t : throw new Java.Lang.ClassCastException(v.GetType().Name + " cannot be cast to " + typeof(T).Name);
            }
        }
        public bool Contains(string key) { lock (map) return map.ContainsKey(key); }
        public bool GetBoolean(string key, bool defValue) => Get(key, defValue);
        public float GetFloat(string key, float defValue) => Get(key, defValue);
        public int GetInt(string key, int defValue) => Get(key, defValue);
        public long GetLong(string key, long defValue) => Get(key, defValue);
        public string GetString(string key, string defValue) => Get(key, defValue);
        public ISharedPreferencesEditor Edit() => new Editor(this);
        /// <summary>
        /// Listeners are held by strong reference here, while Android keeps only weak references,
        /// so a listener with no other reference stays registered in this stub.
        /// </summary>
        public void RegisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener) { lock (listeners) if (!listeners.Contains(listener)) listeners.Add(listener); }
        public void UnregisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener) { lock (listeners) listeners.Remove(listener); }

        void Write(Dictionary<string, object> changes)
        {
            var changed = new List<string>();
            lock (map)
            {
                foreach (var kv in changes)
                {
                    if (kv.Value == null ? !map.Remove(kv.Key) : map.TryGetValue(kv.Key, out var old) && Equals(old, kv.Value)) continue;
                    if (kv.Value != null) map[kv.Key] = kv.Value;
                    changed.Add(kv.Key);
                }
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                var tmp = path + ".tmp";
                File.WriteAllLines(tmp, map.Select(kv => (kv.Value switch { int => "i", long => "l", float => "f", bool => "b", _ => "s" }) + "\t" + Escape(kv.Key) + "\t" +
                    Escape(kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture))));
                File.Move(tmp, path, true);
            }
            List<ISharedPreferencesOnSharedPreferenceChangeListener> ls;
            lock (listeners) ls = listeners.ToList();
            if (ls.Count > 0 && changed.Count > 0)
                Host.RunOnUiThread(() => { foreach (var k in changed.Distinct()) foreach (var l in ls) l.OnSharedPreferenceChanged(this, k); });
        }

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences prefs;
            readonly Dictionary<string, object> changes = new();
            internal Editor(SharedPreferences prefs) { this.prefs = prefs; }
            ISharedPreferencesEditor Put(string key, object value) { lock (changes) changes[key] = value; return this; }
            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);
            public ISharedPreferencesEditor PutFloat(string key, float value) => Put(key, value);
            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);
            public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value);
            public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);
            public ISharedPreferencesEditor Remove(string key) => Put(key, null);
            /// <summary>
            /// Apply writes the file synchronously before returning, as Commit does; on Android,
            /// Apply updates memory at once and writes to disk in the background.
            /// </summary>
            public void Apply() => Commit();
            public bool Commit()
            {
                Dictionary<string, object> c;
                lock (changes) { c = new(changes); changes.Clear(); }
                prefs.Write(c);
                // Commit always reports true, and a failed file write throws out of Write instead,
                // where Android's Commit returns false.
                return true;
            }
        }
    }
}
