/*
 * Copies a bundled SQLite database from the app's assets into the personal folder and hands out
 * connections to that copy. The copy is made on construction when the file is missing, or when the
 * app version code stored in the "DB" shared preferences for this database is lower than the
 * current one, so a newer app build replaces an older copy.
 */
using Android.Content;
using Android.App;
using Android.Bluetooth;
using SQLite;
using System;
using System.IO;
using EvleTix.Library;

namespace EvleTix.Database
{
    class DBMaintenance
    {
        static string DB_PATH = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

        string mDbName;
        string mDbPath;

        public DBMaintenance(string dbName)
        {
            mDbName = dbName;

            mDbPath = Path.Combine(DB_PATH, dbName);

            CopyIfNotExistOrOld();
        }

        void CopyIfNotExistOrOld()
        {
            var prefs = Application.Context.GetSharedPreferences("DB", FileCreationMode.Private);

            int VersionCodeOfSavedFile = prefs.GetInt(mDbName + "_VersionCode", 0);
            int VersionCodeOfNewFile = GeneralInfo.AppVersionCode;

            // A missing preference reads as 0, so on a first run the copy happens whenever the app
            // version code is above 0.
            if ((!File.Exists(mDbPath)) || VersionCodeOfSavedFile < VersionCodeOfNewFile)
            {
                using (Stream stream = Application.Context.Assets.Open(mDbName))
                {
                    using (FileStream output = new FileStream(mDbPath, FileMode.Create, FileAccess.Write))
                    {
                        stream.CopyTo(output);
                    }
                }

                var editor = prefs.Edit();

                editor.PutInt(mDbName + "_VersionCode", VersionCodeOfNewFile);

                editor.Apply();
            }

            prefs.Dispose();
        }

        public SQLiteConnection GetNewConnection()
        {
            return new SQLiteConnection(mDbPath, true);
        }
    }
}
