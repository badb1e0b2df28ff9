/*
 * Reads whole lookup tables from the bundled "tabular_values.db" database into arrays of row
 * classes. A static DBMaintenance has the file copied before the first query. Each getter opens
 * its own connection, reads every row of one table and disposes the connection before returning,
 * so callers get detached arrays and no connection is shared.
 */
using System.Linq;

namespace EvleTix.Database
{
    static class TabularValuesDB
    {
        const string DB_NAME = "tabular_values.db";

        /// <summary>
        /// Created when the static class is first used, which runs the asset copy check once per
        /// process.
        /// </summary>
        static DBMaintenance db = new DBMaintenance(DB_NAME);

        public static Syria_SsS1[] GetSyriaSsS1()
        {
            using var conn = db.GetNewConnection();

            // sqlite-net maps each class to a table with the same name by default, so the class
            // names must match the table names in the asset.
            return conn.Table<Syria_SsS1>().ToArray();
        }

        public static VolumeWeights[] GetVolumeWeights()
        {
            using var conn = db.GetNewConnection();

            return conn.Table<VolumeWeights>().ToArray();
        }

        public static HordyBlocks[] GetHordyBlocks()
        {
            using var conn = db.GetNewConnection();

            return conn.Table<HordyBlocks>().ToArray();
        }

        public static Terms[] GetTerms()
        {
            using var conn = db.GetNewConnection();

            return conn.Table<Terms>().ToArray();
        }
    }

    class Syria_SsS1
    {
        [SQLite.PrimaryKey]
        public int ID { get; set; }
        public string Arabic { get; set; }
        public string English { get; set; }
        public float Longitude { get; set; }
        public float Latitude { get; set; }
        public float S1 { get; set; }
        public float Ss { get; set; }
        public float S1_p { get; set; }
        public float Ss_p { get; set; }
        public string Z { get; set; }
    }

    class VolumeWeights
    {
        [SQLite.PrimaryKey]
        public int ID { get; set; }
        public string Arabic { get; set; }
        public string English { get; set; }
        
        public string CategoryArabic { get; set; }
        public string CategoryEnglish { get; set; }

        public double WeightFrom { get; set; }
        public double WeightTo { get; set; }

        /// <summary>
        /// Picks the Arabic or the English column; GetCategory follows the same rule for the
        /// category columns.
        /// </summary>
        public string GetName(bool ArabicLanguage)
        {
            if (!ArabicLanguage)
                return English;
            return Arabic;
        }

        public string GetCategory(bool ArabicLanguage)
        {
            if (!ArabicLanguage)
                return CategoryEnglish;
            return CategoryArabic;
        }
    }

    class HordyBlocks
    {
        [SQLite.PrimaryKey]
        public int ID { get; set; }
        public int Height_cm { get; set; }
        public float Thickness_cm { get; set; }
        public int Weight32_35 { get; set; }
        public int Weight35_38 { get; set; }
    }

    class Terms
    {
        [SQLite.PrimaryKey]
        public int ID { get; set; }
        public string English { get; set; }
        public string Arabic { get; set; }
    }
}
