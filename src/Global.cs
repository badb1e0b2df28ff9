/*
 * Holds state shared by the whole app in static fields, set up by the Init methods and read from
 * anywhere. Favourite and recent tools live in memory as lists. ReadFavouriteAndRecentTools and
 * SaveFavouriteAndRecentTools move them to and from the "Tools" preferences as comma-separated
 * enum numbers. Changes made between a read and a save exist only in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using EvleTix.Library;

namespace EvleTix
{
    /// <summary>
    /// App-wide state: the main activity, the licence state, the tool tree, the units, and the
    /// favourite and recent tools (kept across runs; recents most recent first).
    /// </summary>
    static class Global
    {
        internal static MainActivity MainActivity;
        internal static bool IsProVersion;
        internal static AppData Data;
        internal static Units Units;
        internal static List<ToolsEnum> FavouriteTools = new List<ToolsEnum>();
        internal static List<ToolsEnum> RecentTools = new List<ToolsEnum>();

        internal static void InitData(Context context)
        {
            Data = EvleTix.Data.GetAppData(context.Resources);
        }

        internal static void InitUnits(Context context)
        {
            Units = new Units();
            Units.DefaultLanguage = Helper.IsArabicLanguage(context) ? Units.Languages.Arabic : Units.Languages.English;
            Units.Load();
        }

        static ISharedPreferences ToolsPrefs => Application.Context.GetSharedPreferences("Tools", FileCreationMode.Private);

        internal static void ReadFavouriteAndRecentTools()
        {
            FavouriteTools = ReadTools(nameof(FavouriteTools));
            RecentTools = ReadTools(nameof(RecentTools));
        }

        static List<ToolsEnum> ReadTools(string key)
        {
            // An empty or missing value splits into no entries and gives an empty list; e.g. "3,7"
            // gives tools 3 and 7.
            return ToolsPrefs.GetString(key, "").Split(',', StringSplitOptions.RemoveEmptyEntries).Select(t => (ToolsEnum)int.Parse(t)).ToList();
        }

        internal static void SaveFavouriteAndRecentTools()
        {
            var editor = ToolsPrefs.Edit();
            editor.PutString(nameof(FavouriteTools), string.Join(",", FavouriteTools.Select(t => (int)t)));
            editor.PutString(nameof(RecentTools), string.Join(",", RecentTools.Select(t => (int)t)));
            // Apply writes in the background without blocking the caller.
            editor.Apply();
        }

        /// <summary>
        /// Moving a tool to the front keeps each tool once: recents [A, B, C] with B used become
        /// [B, A, C].
        /// </summary>
        internal static void AddToolToRecent(ToolsEnum toolID)
        {
            RecentTools.Remove(toolID);
            RecentTools.Insert(0, toolID);
        }

        /// <summary>
        /// The tool used before the current one, or null.
        /// </summary>
        internal static ToolItem GetSecondLatestUsedTool()
        {
            return RecentTools.Count > 1 ? Data.Tools.GetToolByID(RecentTools[1]) : null;
        }

        internal static bool IsFavouriteTool(ToolsEnum toolID)
        {
            return FavouriteTools.Contains(toolID);
        }

        /// <summary>
        /// Removing first keeps each tool once; marking a favourite again moves it to the end.
        /// </summary>
        internal static void SetFavourite(ToolsEnum toolID, bool favourite)
        {
            FavouriteTools.Remove(toolID);
            if (favourite)
                FavouriteTools.Add(toolID);
        }
    }
}
