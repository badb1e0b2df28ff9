/*
 * Numbers the main groups: the negative value marks a separator, 0 to 11 are general entries, and
 * each tool family owns its own hundreds block (101 and up for engineering, 201 and up for
 * mathematics, 301 and up for units).
 */
namespace EvleTix
{
    enum MainGroupsEnum
    {
        /// <summary>
        /// The only negative value, so it cannot clash with any real group.
        /// </summary>
        Seperator              = -1 ,
        Group                  =  0  ,
        All                    =  1 ,
        Recent                 =  2 ,
        Favourite              =  3 ,
        Calculator             =  4 ,
        Options                =  5 ,
        About                  =  6  ,
        Vote                   =  7   ,
        Purchase               =  8  ,
        Gift                   =  9  ,
        TrialPeriod            = 10,
        /// <summary>
        /// Numbers 12 to 100 stay free, so new general entries fit before the engineering block.
        /// </summary>
        Share                  = 11,
        //---------------------------------------
        // Engineering Tools
        EngSectionDesigner     = 101 ,
        EngElementDesigner     = 102 ,
        EngAnalysis            = 103 ,
        /// <summary>
        /// Most ToolsEnum codes begin with their family's group number, e.g. 104 here and 10401 for
        /// the first fixed-end-forces tool.
        /// </summary>
        EngFixedEndForces      = 104 ,
        EngDimensions          = 105 ,
        EngSteelBars           = 106 ,
        EngSectionProperties   = 107 ,
        EngOthers              = 108 ,
        //---------------------------------------
        // Mathematics Tools
        MathEquations          = 201 ,
        MathGeometry           = 202 ,
        MathGeometry3D         = 203 ,
        MathAnalyticGeometry   = 204 ,
        MathAlgebra            = 205 ,
        //---------------------------------------
        // General Units Tools
        UnitsCommon           = 301 ,
        UnitsEngineering       = 302 ,
        UnitsMotion            = 303
    };
}
