using System;
using System.Collections.Generic;
using Android.Widget;

namespace EvleTix
{
    /// <summary>
    /// Rows of one unit converter in display order: group headers and units. A unit's factor is
    /// how many of it make one reference unit (the row with factor 1).
    /// </summary>
    internal class UnitCollection : List<UnitItem>
    {
        internal void AddGroup(string title)
        {
            Add(new UnitItem { IsGroup = true, UnitName = title });
        }

        internal void AddUnitItem(string name, double factor, int power = 1)
        {
            Add(new UnitItem(name, factor, power));
        }

        /// <summary>
        /// A compound unit such as N/m or kN·m, its factor being the two parts' factors divided or
        /// multiplied.
        /// </summary>
        internal void AddUnitItem(string name1, double factor1, int power1, string name2, double factor2, int power2, UnitItem.UnitMergeEnum merge)
        {
            UnitItem u1 = new UnitItem(name1, factor1, power1), u2 = new UnitItem(name2, factor2, power2);
            bool divide = merge == UnitItem.UnitMergeEnum.Divide;

            Add(new UnitItem
            {
                UnitName = u1.UnitName + (divide ? " / " : " × ") + u2.UnitName,
                UnitSymbol = u1.UnitSymbol + (divide ? "/" : "·") + u2.UnitSymbol,
                UnitFactor = divide ? u1.UnitFactor / u2.UnitFactor : u1.UnitFactor * u2.UnitFactor
            });
        }
    }

    /// <summary>
    /// A unit string reads "name|symbol" (Helper.FromHtml markup, &lt;2&gt; for a superscript);
    /// without "|" the name is its own symbol.
    /// </summary>
    internal class UnitItem
    {
        internal enum UnitMergeEnum { Divide, Multiply }

        internal bool IsGroup;
        internal string UnitName;
        internal string UnitSymbol;
        internal double UnitFactor;
        internal EditText TextControl;

        internal UnitItem() { }

        internal UnitItem(string text, double factor, int power)
        {
            string[] parts = text.Split('|', 2);
            string sup = power == 1 ? "" : "<" + power + ">";

            UnitName = parts[0].Trim() + sup;
            UnitSymbol = parts[parts.Length - 1].Trim() + sup;
            UnitFactor = Math.Pow(factor, power);
        }
    }
}
