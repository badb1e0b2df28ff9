namespace EvleTix
{
    /// <summary>
    /// Each tool number has five digits. The first three give its group and the last two its place
    /// in that group, so 10403 is tool 03 of group 104. For groups 101 to 107, 201 to 205 and 301
    /// to 303, those first three digits equal the matching MainGroupsEnum value. Integer division
    /// by 100 gives the group there: 10403 / 100 = 104, which is EngFixedEndForces. A member with
    /// no explicit value takes the previous value plus one. So Eng_SectionProperties_Rectangle is
    /// 10701 and Eng_SectionProperties_ZSection comes to 10720. Likewise Math_Geometry_Parabola is
    /// 20216, Math_Geometry3D_Torus is 20317 and Units_Common_Time is 30106. Inserting a member
    /// inside such a run renumbers every member after it, so add new members at the end of their
    /// group or give them an explicit value. Each group starts again with an explicit xx01 value,
    /// so adding to one group never shifts another. A group holds at most 99 members, 01 to 99; one
    /// more would reach the next group's range, for example 10800.
    /// </summary>
    enum ToolsEnum
    {
        //***********
        // Dummy
        //***********
        DummyHelp = -1,
        /// <summary>
        /// Negative values lie below every five-digit tool number, so these entries can never
        /// collide with a real tool or its group.
        /// </summary>
        DummyHelpPurchace = -2,

        //***********
        // Engineering Section Designer {101xx}
        //***********

        // Bending
        Eng_SectionDesign_Bending = 10101,

        // Shear
        Eng_SectionDesign_Shear = 10102,
        
        // Axial
        Eng_SectionDesign_Axial = 10103,
      
        // Axial and Bending
        Eng_SectionDesign_AxialBending = 10104,
      
        // Torsion
        Eng_SectionDesign_Torsion = 10105,

        //***********
        // Engineering Element Designer {102xx}
        //***********
       
		// Column
		Eng_ElementDesign_Column = 10201,
		
		// Shear Wall
        Eng_ElementDesign_ShearWall = 10202,
		
        // Isolated Footing
		Eng_ElementDesign_IsolatedFooting = 10203,
		
        // Corbel
		Eng_ElementDesign_Corbel = 10204,

        // Slab Bending
        Eng_ElementDesign_SlabBending = 10205,

        //***********
        // Engineering Analysis {103xx}
        //***********
       
		// Beam Analysis
		Eng_Analysis_Beam = 10301,
		
		// Seismic Force
        Eng_Analysis_SeismicForce = 10302,

        // Equivalent Beam Loads
        Eng_Analysis_EquivalentBeamLoads = 10303,

        //***********
        // Engineering FEF {104xx}
        //***********
       
		// Fixed-End Moment for uniform loads on full length
		Eng_FixedEndForces_UniformLoadFullLength = 10401,
		
		// Fixed-End Moment for uniform loads along certain length
		Eng_FixedEndForces_UniformLoad = 10402,
		
		// Fixed-End Moment for concentrated loads
		Eng_FixedEndForces_ConcentratedLoad = 10403,
		
		// Fixed-End Moment concentrated moment
		Eng_FixedEndForces_ConcentratedMoment = 10404,
		
		// Fixed-End Moment for triangular loads
		Eng_FixedEndForces_Triangular1Load = 10405,
        /// <summary>
        /// The three triangular load cases share one heading and take the consecutive numbers 10405
        /// to 10407.
        /// </summary>
        Eng_FixedEndForces_Triangular2Load = 10406,
        Eng_FixedEndForces_Triangular3Load = 10407,

		// Fixed-End Moment for trapezoidal loads
		Eng_FixedEndForces_TrapezoidalLoad = 10408,
		
		// Fixed-End Moment for symmetrical trapezoidal loads
		Eng_FixedEndForces_SymmetricalTrapezoidalLoad = 10409,

        //***********
        // Engineering Dimensions {105xx}
        //***********
       
        // RC Beam dimensions
		Eng_Dimensions_Beams = 10501,
		
		// One way slab dimensions
		Eng_Dimensions_OneWaySlab = 10502,
		
		// Two way slab dimensions
        Eng_Dimensions_TwoWaySlab = 10503,

        // Ribbed slab
        Eng_Dimensions_RibbedSlab = 10504,

        // Ribbed two way slab
        Eng_Dimensions_TwoWayRibbedSlab = 10505,

        //***********
        // Engineering Steel Bars {106xx}
        //***********
       
        // Bar Table
		Eng_SteelBars_BarTable = 10601,
		
		// Bar calculator
		Eng_SteelBars_BarCalculator = 10602,
		
		// Stirrups Calculator
		Eng_SteelBars_StirrupsCalculator = 10603,
		
		// Mesh Weight
        Eng_SteelBars_MeshWeight = 10604,

        // Weight of reinforcement
		Eng_SteelBars_BarsWeight = 10605,
		
		// Count of reinforcement
		Eng_SteelBars_BarsCount = 10606,
		
		// choose bars
		Eng_SteelBars_ChooseBars = 10607,

        //***********
        // Engineering Section Properties {107xx}
        //***********

        // Rectangle
        Eng_SectionProperties_Rectangle = 10701,

        // Parallelogram
        Eng_SectionProperties_Parallelogram,

        // Triangle
        Eng_SectionProperties_Triangle,

        // Trapezoid
        Eng_SectionProperties_Trapezoid,

        // Isosceles Trapezoid
        Eng_SectionProperties_IsoscelesTrapezoid,

        // Circle
        Eng_SectionProperties_Circle,

        // Semi Circle
		Eng_SectionProperties_SemiCircle,
		
        // Quarter Circle
        Eng_SectionProperties_QuarterCircle,

        // Quarter Circle Spandrel
        Eng_SectionProperties_QuarterCircularSpandrel,

        // Ellipse
        Eng_SectionProperties_Ellipse,

        // Parabola
        Eng_SectionProperties_Parabola,

		// Ring
		Eng_SectionProperties_Ring,

		// Circle Sector
		Eng_SectionProperties_CircleSector,

		// Circle Segment
		Eng_SectionProperties_CircleSegment,

        // Hollow Rectangle
        Eng_SectionProperties_HollowRectangle,

        // I-Section
        Eng_SectionProperties_ISection,

        // C-Section
        Eng_SectionProperties_CSection,

        // L-Section
        Eng_SectionProperties_LSection,

        // T-Section
        Eng_SectionProperties_TSection,

        // Z-Section
        Eng_SectionProperties_ZSection,

        //***********
        // Engineering Others {121xx}
        //***********

        // Concrete Properties
        Eng_Others_ConcreteProperties = 12101,

		// Concrete Strength Correction
		Eng_Others_ConcreteStrengthCorrection = 12102,
		
        // Volume Weight
		Eng_Others_VolumeWeight = 12103,
		
		// Hordy Blocks
        Eng_Others_HordyBlocks = 12104,

        // Terms
        Eng_Others_Terms = 12105,

        //***********
        // Mathematics Equations {201xx}
        //***********

        // N Degree Equations
        Math_Equations_NDegree = 20101,

        // System of Equations
        Math_Equations_SystemOfEquations,

        //***********
        // Mathematics Geometry {202xx}
        //***********

        // Rectangle
        Math_Geometry_Rectangle = 20201,

        // Square
        Math_Geometry_Square,

        // Parallelogram
        Math_Geometry_Parallelogram,

        // Rhombus
        Math_Geometry_Rhombus,

        // Trapezoid
        Math_Geometry_Trapezoid,

        // Isosceles Trapezoid
        Math_Geometry_IsoscelesTrapezoid,

        // Right Triangle
        Math_Geometry_RightTriangle,

        // Other Triangle
        Math_Geometry_Triangle,

        // Regular Polygon
        Math_Geometry_RegularPolygon,

        // Circle
        Math_Geometry_Circle,

        // Circle Sector
        Math_Geometry_CircleSector,

        // Circle Segment
        Math_Geometry_CircleSegment,

        // Quadratic Irregular
        Math_Geometry_QuadraticIrregular,

        // Cyclic Quadrilateral
        Math_Geometry_CyclicQuadrilateral,

        // Ellipse
        Math_Geometry_Ellipse,

        // Parabola
        Math_Geometry_Parabola,

        //***********
        // Mathematics Geometry 3D {203xx}
        //***********

        // Cube
        Math_Geometry3D_Cube = 20301,

        // Cuboid
        Math_Geometry3D_Cuboid,

        // Regular prism
        Math_Geometry3D_RegularPrism,

        // Pyramid
        Math_Geometry3D_Pyramid,

        // Pyramidal Frustum
        Math_Geometry3D_PyramidalFrustum,

        // Regular tetrahedron
        Math_Geometry3D_RegularTetrahedron,

        // Regular Octahedron
        Math_Geometry3D_RegularOctahedron,

        // Cylinder
        Math_Geometry3D_Cylinder,

        // Cylinder with oblique face
        Math_Geometry3D_CylinderObliqueFace,

        // Cone
        Math_Geometry3D_Cone,

        // Conical Frustum
        Math_Geometry3D_ConicalFrustum,

        // Sphere
        Math_Geometry3D_Sphere,

        // Spherical Cap
        Math_Geometry3D_SphericalCap,

        // Spherical Sector
        Math_Geometry3D_SphericalSector,

        // Spherical Segment
        Math_Geometry3D_SphericalSegment,

        // Spherical Wedge
        Math_Geometry3D_SphericalWedge,

        // Torus
        Math_Geometry3D_Torus,

        //***********
        // Mathematics Analytic Geometry {204xx}
        //***********

        // Distance between two points
        Math_AnalyticGeometry_DistanceTwoPoints = 20401,

        // Distance between point and line
        Math_AnalyticGeometry_DistancePointToLine,

        // Intersection point of two lines
        Math_AnalyticGeometry_IntersectionTwoLines,

        // Intersection between line and circle
        Math_AnalyticGeometry_IntersectionLineAndCircle,

        // Intersection points of two circles
        Math_AnalyticGeometry_IntersectionTwoCircles,

        // Irregular polygon
        Math_AnalyticGeometry_IrregularPolygon,

        //***********
        // Mathematics Algebra {205xx}
        //***********

        // Matrix Calculator
        Math_Algebra_Matrix = 20501,

        // Fraction Calculator
        Math_Algebra_Fraction,

        // GCD and LCM
        Math_Algebra_GcdLcm,

        // Prime Factors
        Math_Algebra_PrimeFactors,

        //***********
        // General Units {301xx - 303xx}
        //***********

        //  Length units
        Units_Common_Length = 30101,

        // Area Units
        Units_Common_Area,

        // Volume Units
        Units_Common_Volume,

        // Moment of area
        Units_Common_SecondMomentOfArea,

        // Angle units
        Units_Common_Angles,

        // Time units
        Units_Common_Time,

        // Force Units
        Units_Engineering_Force = 30201,

        // Uniform Force Units
        Units_Engineering_UniformForce,

        // Moment Units
        Units_Engineering_Moment,

        // Stress Units
        Units_Engineering_Stress,

        // Mass Units
        Units_Engineering_Mass,

        // Density Units
        Units_Engineering_Density,

        // Momwnt of Intertia
        Units_Engineering_MomentOfInertia,

        // Engergy Units
        Units_Engineering_Energy,

        // Power Units
        Units_Engineering_Power,

        // Volume Weight Units
        Units_Engineering_VolumeWeight,

        // Speed Units
        Units_Motion_Speed = 30301,

        // Acceleration Units
        Units_Motion_Acceleration,

        //***********
        // Test {901xx}
        //***********

        // Test Tool
        TestTool = 90101
    }
}
