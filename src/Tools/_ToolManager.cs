/*
 * Maps a tool description to a new fragment: unit-converter tools get a UnitsFragment for their
 * ID, others are built from FragmentType's parameterless constructor; without a FragmentType, null
 * is returned.
 */
using System;
using SmartAssembly.Attributes;

namespace EvleTix.Tools
{
  
    static class _ToolManager
    {
        internal static _BaseToolFragment GetToolFragment(ToolItem tool)
        {
            _BaseToolFragment retVal = null;
            if (tool.IsUnitConverterTool)
            {
                retVal = new UnitsFragment(tool.ToolID);
            }
            else if (tool.FragmentType != null)
            {
                retVal = (_BaseToolFragment)Activator.CreateInstance(tool.FragmentType);          
            }

            return retVal;
        }
    }
}
