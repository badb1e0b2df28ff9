/*
 * Holds the top-level tool groups and finds a group by its MainGroupsEnum value. AddItem builds a
 * ToolGroup, appends it and returns it so the caller can add children to it.
 */
using System.Collections.Generic;

namespace EvleTix
{
    internal class GroupItemCollection : List<ToolGroup>
    {
        internal GroupItemCollection()
        {
        }

        internal ToolGroup AddItem(int titleID, int imageID, MainGroupsEnum groupID)
        {
            ToolGroup group = new ToolGroup(titleID, imageID, groupID);
            Add(group);
            return group;
        }

        internal ToolGroup GetGroupByID(int groupID)
        {
            // The int is cast straight to MainGroupsEnum, so any number is accepted; one with no
            // matching group just yields null.
            return GetGroupByID((MainGroupsEnum)groupID);
        }

        internal ToolGroup GetGroupByID(MainGroupsEnum groupID)
        {
            // Search follows list order and goes one level deep: each top-level group is checked,
            // then its direct children. The first match wins, and null comes back if none matches.
            foreach (ToolGroup group in this)
            {
                if (group.GroupID == groupID)
                {
                    return group;
                }
                if (group.HasChildren)
                {
                    foreach (ToolGroup child in group.Childs)
                    {
                        if (child.GroupID == groupID)
                        {
                            return child;
                        }
                    }
                }
            }
            return null;
        }
    }
}
