/*
 * Builds the tool list. Callers set CurrentGroup, then each AddItem overload funnels into the
 * five-argument one, which stamps that group onto the new ToolItem as its parent. Lookup by
 * ToolsEnum and title refresh from resources both walk the whole list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content.Res;

namespace EvleTix
{
    internal class ToolItemCollection : List<ToolItem>
    {
        /// <summary>
        /// Read at each AddItem call, so changing it only affects items added afterwards.
        /// </summary>
        internal ToolGroup CurrentGroup;

        public ToolItemCollection()
        {
        }

        /// <summary>
        /// A unit converter: it has no fragment type of its own, as every converter opens UnitsFragment.
        /// </summary>
        internal ToolItem AddItem(int titleID, int imageID, ToolsEnum toolID)
        {
            return AddItem(titleID, imageID, toolID, null);
        }

        internal ToolItem AddItem(int titleID, int imageID, ToolsEnum toolID, Type fragmentType)
        {
            // fragmentType may be null, as the three-argument overload passes it; the flag
            // defaults to false.
            return AddItem(titleID, imageID, toolID, fragmentType, false);
        }

        internal ToolItem AddItem(int titleID, int imageID, ToolsEnum toolID, Type fragmentType, bool isHidden)
        {
            // The fifth argument is stored in ToolItem's IsProTool.
            ToolItem item = new ToolItem(titleID, imageID, toolID, isHidden, CurrentGroup, fragmentType);
            Add(item);
            return item;
        }

        internal ToolItem GetToolByID(ToolsEnum toolID)
        {
            // Returns the first item with that ToolID, or null when none matches.
            return this.FirstOrDefault(tool => tool.ToolID == toolID);
        }

        internal void ResetToolTitles(Resources res)
        {
            foreach (ToolItem item in this)
            {
                // Looks up every item's Title again from its TitleID through the given Resources.
                item.Title = res.GetString(item.TitleID);
            }
        }
    }
}
