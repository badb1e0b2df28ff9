/*
 * Carries one tool's resource IDs, its pro flag, its owning group and the fragment type that opens
 * it; Title is not set by the constructor.
 */
using System;

namespace EvleTix
{
    internal class ToolItem
    {
        internal ToolsEnum ToolID { get; }

        internal int TitleID { get; }

        internal int ImageID { get; }

        internal string Title { get; set; }

        internal bool IsProTool { get; }

        internal ToolGroup ParentGroup { get; }

        internal Type FragmentType { get; }

        internal ToolItem(int titleID, int imageID, ToolsEnum toolID, bool isProTool, ToolGroup parent, Type fragmentType)
        {
            TitleID = titleID;
            ImageID = imageID;
            ToolID = toolID;
            IsProTool = isProTool;
            ParentGroup = parent;
            FragmentType = fragmentType;
        }

        internal bool IsUnitConverterTool
        {
            // True when this item's group was added through AddChild on the group whose TitleID is
            // Main_Board_Units.
            get { return ParentGroup.ParentTitleID == Resource.String.Main_Board_Units; }
        }
    }
}
