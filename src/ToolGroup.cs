/*
 * Describes one tool group in a two-level tree. A group created with the default MainGroupsEnum
 * value acts as a container and gets a child list and HasChildren. AddChild records the
 * container's TitleID on each child as ParentTitleID.
 */
using System.Collections.Generic;

namespace EvleTix
{
    internal class ToolGroup
    {
        private List<ToolGroup> mChilds;

        internal MainGroupsEnum GroupID { get; }

        internal int TitleID { get; }

        internal int ImageID { get; }

        internal bool HasChildren { get; }

        internal int ParentTitleID { get; private set; }

        internal ToolGroup(int titleID, int imageID, MainGroupsEnum groupID)
        {
            TitleID = titleID;
            ImageID = imageID;
            GroupID = groupID;
            // Only the default enum value gets a list; for any other groupID, mChilds and Childs
            // stay null and HasChildren stays false.
            if (groupID == default(MainGroupsEnum))
            {
                mChilds = new List<ToolGroup>();
                HasChildren = true;
            }
        }

        internal ToolGroup AddChild(int titleID, int imageID, MainGroupsEnum groupID)
        {
            ToolGroup child = new ToolGroup(titleID, imageID, groupID);
            // Top-level groups keep ParentTitleID at 0, since only this line sets it.
            child.ParentTitleID = TitleID;
            mChilds.Add(child);
            return child;
        }

        internal List<ToolGroup> Childs
        {
            get { return mChilds; }
        }
    }
}
