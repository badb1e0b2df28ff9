/*
 * Builds the app's navigation catalogue and the conversion tables behind the unit tools.
 * GetAppData adds top-level board entries to a GroupItemCollection and nests subgroups under them
 * with AddChild. It registers tools in a ToolItemCollection by setting tools.CurrentGroup before
 * each block of tools.AddItem calls, then returns both collections in an AppData. GetUnitsData is
 * called with one unit tool's ToolsEnum value and fills a UnitCollection with header groups and
 * unit rows. Each row's factor is how many of that unit make one base unit of the quantity. Each
 * call of either method builds new collections and reads its labels from the Android Resources
 * passed in.
 */
namespace EvleTix
{
	/// <summary>
	/// Holds no fields of its own. GetUnitsData depends only on its arguments, while GetAppData
	/// also reads Options.AvailableInStore, so its result can differ between builds or runs for the
	/// same resources.
	/// </summary>
	internal static class Data
	{
		/// <summary>
		/// Assembles the whole board in one pass. Top-level entries go straight into groups.
		/// Category entries come back as ToolGroup objects that receive children through AddChild.
		/// Tools go into the separate tools collection and are tied to a child group only through
		/// the CurrentGroup value set just before them. The order of calls is the only ordering
		/// given anywhere in this method, so moving a line moves its entry. The Resources argument
		/// is used once, by ResetToolTitles near the end.
		/// </summary>
		internal static AppData GetAppData(Android.Content.Res.Resources res)
		{
			// Receives the top-level entries, which are fixed leaf entries, separators and the
			// three category groups, in the exact order the calls below are made.
			GroupItemCollection groups = new GroupItemCollection();

			// Receives every tool from every category. It is filled across many blocks, with
			// CurrentGroup switched between them, so it carries shared state for the length of
			// this method.
			ToolItemCollection tools = new ToolItemCollection();



			//Main Board Start

			groups.AddItem(Resource.String.Main_Board_Gift, Resource.Drawable.ic_gift, MainGroupsEnum.Gift);

			// The leading entries each carry their own MainGroupsEnum value rather than
			// MainGroupsEnum.Group, and none of them is given children, unlike the category
			// entries further down.
			groups.AddItem(Resource.String.Main_Board_App_Trial, Resource.Drawable.ic_trial_period, MainGroupsEnum.TrialPeriod);

			groups.AddItem(Resource.String.Main_Board_All, Resource.Drawable.ic_all, MainGroupsEnum.All);

			groups.AddItem(Resource.String.Main_Board_Recent, Resource.Drawable.ic_recent, MainGroupsEnum.Recent);

			groups.AddItem(Resource.String.Main_Board_Favorite, Resource.Drawable.ic_favourite, MainGroupsEnum.Favourite);

			// Passes 0 for both the string and the drawable id. Android never assigns 0 to a
			// generated resource, so a separator's ids cannot match any real string or icon.
			groups.AddItem(0, 0, MainGroupsEnum.Seperator);

			//Engineering Start
			ToolGroup engineering = groups.AddItem(Resource.String.Main_Board_Engineering, Resource.Drawable.ic_engineering, MainGroupsEnum.Group);



			//section-designer
			ToolGroup SectionDesigner = engineering.AddChild(Resource.String.Main_Board_Eng_SectionDesigner, Resource.Drawable.ic_eng_section_design, MainGroupsEnum.EngSectionDesigner);

			// CurrentGroup is the hinge between the two collections. tools.AddItem takes no group
			// argument, so each tool is linked to whichever subgroup was assigned here last.
			// Placing a tool line above this assignment would attach it to the previous subgroup
			// instead.
			tools.CurrentGroup = SectionDesigner;

			// Passes the fragment's Type through typeof rather than an instance, so building the
			// list creates no fragment objects. The string, drawable, enum and type for a tool
			// must all be changed together when a tool is renamed.
			tools.AddItem(Resource.String.Tool_Eng_SectionDesign_Bending, Resource.Drawable.ic_eng_section_design_bending, ToolsEnum.Eng_SectionDesign_Bending, typeof(Tools.EngSectionDesignBendingFragment));

			tools.AddItem(Resource.String.Tool_Eng_SectionDesign_Shear, Resource.Drawable.ic_eng_section_design_shear, ToolsEnum.Eng_SectionDesign_Shear, typeof(Tools.EngSectionDesignShearFragment));

			tools.AddItem(Resource.String.Tool_Eng_SectionDesign_Axial, Resource.Drawable.ic_eng_section_design_axial, ToolsEnum.Eng_SectionDesign_Axial, typeof(Tools.EngSectionDesignAxialFragment));

			// This entry is registered like the others but with isHidden set. It keeps its enum
			// value and fragment type, so switching it back only means dropping the named
			// argument.
			tools.AddItem(Resource.String.Tool_Eng_SectionDesign_AxialBending, Resource.Drawable.ic_eng_section_design_axial_bending, ToolsEnum.Eng_SectionDesign_AxialBending, typeof(Tools.EngSectionDesignAxialBendingFragment), isHidden: true);



			//element-designer 
			ToolGroup ElementDesigner = engineering.AddChild(Resource.String.Main_Board_Eng_ElementDesigner, Resource.Drawable.ic_eng_element_design, MainGroupsEnum.EngElementDesigner);

			// Same pattern for the element-design subgroup: the assignment re-points the shared
			// CurrentGroup, and the four tools below follow it. Three of those four carry
			// isHidden: true.
			tools.CurrentGroup = ElementDesigner;

			// The spacing of the named argument varies between isHidden:true and isHidden: true in
			// this method. Both forms compile the same way.
			tools.AddItem(Resource.String.Tool_Eng_ElementDesign_Column, Resource.Drawable.ic_eng_element_design_column, ToolsEnum.Eng_ElementDesign_Column, typeof(Tools.EngElementDesignColumnFragment), isHidden:true);

			tools.AddItem(Resource.String.Tool_Eng_ElementDesign_IsolatedFooting, Resource.Drawable.ic_eng_element_design_isolated_footing, ToolsEnum.Eng_ElementDesign_IsolatedFooting, typeof(Tools.EngElementDesignIsolatedFootingFragment), isHidden: true);

			tools.AddItem(Resource.String.Tool_Eng_ElementDesign_Corbel, Resource.Drawable.ic_eng_element_design_corbel, ToolsEnum.Eng_ElementDesign_Corbel, typeof(Tools.EngElementDesignCorbelFragment), isHidden:true);

			tools.AddItem(Resource.String.Tool_Eng_ElementDesign_SlabBending, Resource.Drawable.ic_eng_element_design_slab_bending, ToolsEnum.Eng_ElementDesign_SlabBending, typeof(Tools.EngElementDesignSlabBendingFragment));



			//analysis
			ToolGroup Analysis = engineering.AddChild(Resource.String.Main_Board_Eng_Analysis, Resource.Drawable.ic_eng_analysis, MainGroupsEnum.EngAnalysis);

			// Re-points CurrentGroup to the analysis subgroup before its three tools, none of
			// which is flagged hidden.
			tools.CurrentGroup = Analysis;

			// Every engineering tool follows the same naming chain: the Tool_Eng_… string, the
			// ic_eng_… drawable, the Eng_… enum value and the Eng…Fragment type.
			tools.AddItem(Resource.String.Tool_Eng_Analysis_Beam, Resource.Drawable.ic_eng_analysis_beam, ToolsEnum.Eng_Analysis_Beam, typeof(Tools.EngAnalysisBeamFragment));

			tools.AddItem(Resource.String.Tool_Eng_Analysis_SeismicForce, Resource.Drawable.ic_eng_analysis_seismic_force, ToolsEnum.Eng_Analysis_SeismicForce, typeof(Tools.EngAnalysisSeismicForceFragment));

			tools.AddItem(Resource.String.Tool_Eng_Analysis_EquivalentBeamLoads, Resource.Drawable.ic_eng_analysis_equivalent_beam_loads, ToolsEnum.Eng_Analysis_EquivalentBeamLoads, typeof(Tools.EngAnalysisEquivalentBeamLoadsFragment));



			//fixed-end-forces    
			ToolGroup FixedEndForces = engineering.AddChild(Resource.String.Main_Board_Eng_FixedEndForces, Resource.Drawable.ic_eng_fixed_end_forces, MainGroupsEnum.EngFixedEndForces);

			// The fixed-end-forces subgroup gets the largest run of tools so far. The last three
			// calls in the block carry isHidden: true.
			tools.CurrentGroup = FixedEndForces;

			// The full-length uniform load and the uniform load that follows are separate enum
			// values and separate fragment types, not one tool with an option.
			tools.AddItem(Resource.String.Tool_Eng_FixedEndForces_UniformLoadFullLength, Resource.Drawable.ic_eng_fixed_end_forces_uniform_load_full_length, ToolsEnum.Eng_FixedEndForces_UniformLoadFullLength, typeof(Tools.EngFixedEndForcesUniformLoadFullLengthFragment));

			tools.AddItem(Resource.String.Tool_Eng_FixedEndForces_UniformLoad, Resource.Drawable.ic_eng_fixed_end_forces_uniform_load, ToolsEnum.Eng_FixedEndForces_UniformLoad, typeof(Tools.EngFixedEndForcesUniformLoadFragment));

			tools.AddItem(Resource.String.Tool_Eng_FixedEndForces_ConcentratedLoad, Resource.Drawable.ic_eng_fixed_end_forces_concentrated_load, ToolsEnum.Eng_FixedEndForces_ConcentratedLoad, typeof(Tools.EngFixedEndForcesConcentratedLoadFragment));

			tools.AddItem(Resource.String.Tool_Eng_FixedEndForces_ConcentratedMoment, Resource.Drawable.ic_eng_fixed_end_forces_concentrated_moment, ToolsEnum.Eng_FixedEndForces_ConcentratedMoment, typeof(Tools.EngFixedEndForcesConcentratedMomentFragment));

			tools.AddItem(Resource.String.Tool_Eng_FixedEndForces_Triangular1Load, Resource.Drawable.ic_eng_fixed_end_forces_triangular_1_load, ToolsEnum.Eng_FixedEndForces_Triangular1Load, typeof(Tools.EngFixedEndForcesTriangular1LoadFragment));

			tools.AddItem(Resource.String.Tool_Eng_FixedEndForces_Triangular2Load, Resource.Drawable.ic_eng_fixed_end_forces_triangular_2_load, ToolsEnum.Eng_FixedEndForces_Triangular2Load, typeof(Tools.EngFixedEndForcesTriangular2LoadFragment));

			// The three hidden tools start here and run to the end of the block. The earlier
			// triangular variants stay visible.
			tools.AddItem(Resource.String.Tool_Eng_FixedEndForces_Triangular3Load, Resource.Drawable.ic_eng_fixed_end_forces_triangular_3_load, ToolsEnum.Eng_FixedEndForces_Triangular3Load, typeof(Tools.EngFixedEndForcesTriangular3LoadFragment), isHidden: true);

			tools.AddItem(Resource.String.Tool_Eng_FixedEndForces_TrapezoidalLoad, Resource.Drawable.ic_eng_fixed_end_forces_trapezoidal_load, ToolsEnum.Eng_FixedEndForces_TrapezoidalLoad, typeof(Tools.EngFixedEndForcesTrapezoidalLoadFragment), isHidden: true);

			tools.AddItem(Resource.String.Tool_Eng_FixedEndForces_SymmetricalTrapezoidalLoad, Resource.Drawable.ic_eng_fixed_end_forces_symmetrical_trapezoidal_load, ToolsEnum.Eng_FixedEndForces_SymmetricalTrapezoidalLoad, typeof(Tools.EngFixedEndForcesSymmetricalTrapezoidalLoadFragment), isHidden: true);

			//dimensions    
			ToolGroup Dimensions = engineering.AddChild(Resource.String.Main_Board_Eng_Dimensions, Resource.Drawable.ic_eng_dimensions, MainGroupsEnum.EngDimensions);

			// Switching to the dimensions subgroup. Two of its five tools, the two-way slab
			// variants, are added with isHidden: true.
			tools.CurrentGroup = Dimensions;

			// Tool order within a subgroup is set only by call order, so the beam entry comes
			// first because it is written first.
			tools.AddItem(Resource.String.Tool_Eng_Dimensions_Beams, Resource.Drawable.ic_eng_dimensions_beams, ToolsEnum.Eng_Dimensions_Beams, typeof(Tools.EngDimensionsBeamsFragment));

			tools.AddItem(Resource.String.Tool_Eng_Dimensions_OneWaySlab, Resource.Drawable.ic_eng_dimensions_one_way_slab, ToolsEnum.Eng_Dimensions_OneWaySlab, typeof(Tools.EngDimensionsOneWaySlabFragment));

			tools.AddItem(Resource.String.Tool_Eng_Dimensions_TwoWaySlab, Resource.Drawable.ic_eng_dimensions_two_way_slab, ToolsEnum.Eng_Dimensions_TwoWaySlab, typeof(Tools.EngDimensionsTwoWaySlabFragment), isHidden: true);

			tools.AddItem(Resource.String.Tool_Eng_Dimensions_RibbedSlab, Resource.Drawable.ic_eng_dimensions_ribbed_slab, ToolsEnum.Eng_Dimensions_RibbedSlab, typeof(Tools.EngDimensionsRibbedSlabFragment));

			tools.AddItem(Resource.String.Tool_Eng_Dimensions_TwoWayRibbedSlab, Resource.Drawable.ic_eng_dimensions_two_way_ribbed_slab, ToolsEnum.Eng_Dimensions_TwoWayRibbedSlab, typeof(Tools.EngDimensionsTwoWayRibbedSlabFragment), isHidden: true);



			//steel-bars
			ToolGroup SteelBars = engineering.AddChild(Resource.String.Main_Board_Eng_SteelBars, Resource.Drawable.ic_eng_steel_bars, MainGroupsEnum.EngSteelBars);

			// Steel-bar tools. Four of the six calls are hidden; only mesh weight and bars count
			// are added without the flag.
			tools.CurrentGroup = SteelBars;

			// isHidden:true without a space is the same named argument as isHidden: true
			// elsewhere.
			tools.AddItem(Resource.String.Tool_Eng_SteelBars_BarTable, Resource.Drawable.ic_eng_steel_bars_bar_table, ToolsEnum.Eng_SteelBars_BarTable, typeof(Tools.EngSteelBarsBarTableFragment), isHidden:true);

			tools.AddItem(Resource.String.Tool_Eng_SteelBars_BarCalculator, Resource.Drawable.ic_eng_steel_bars_bar_calculator, ToolsEnum.Eng_SteelBars_BarCalculator, typeof(Tools.EngSteelBarsBarCalculatorFragment), isHidden: true);

			tools.AddItem(Resource.String.Tool_Eng_SteelBars_StirrupsCalculator, Resource.Drawable.ic_eng_steel_bars_stirrups_calculator, ToolsEnum.Eng_SteelBars_StirrupsCalculator, typeof(Tools.EngSteelBarsStirrupsCalculatorFragment), isHidden: true);

			tools.AddItem(Resource.String.Tool_Eng_SteelBars_MeshWeight, Resource.Drawable.ic_eng_steel_bars_mesh_weight, ToolsEnum.Eng_SteelBars_MeshWeight, typeof(Tools.EngSteelBarsMeshWeightFragment));

			tools.AddItem(Resource.String.Tool_Eng_SteelBars_BarsWeight, Resource.Drawable.ic_eng_steel_bars_bars_weight, ToolsEnum.Eng_SteelBars_BarsWeight, typeof(Tools.EngSteelBarsBarsWeightFragment),isHidden: true);

			tools.AddItem(Resource.String.Tool_Eng_SteelBars_BarsCount, Resource.Drawable.ic_eng_steel_bars_bars_count, ToolsEnum.Eng_SteelBars_BarsCount, typeof(Tools.EngSteelBarsBarsCountFragment));



			//section-properties
			ToolGroup SectionProperties = engineering.AddChild(Resource.String.Main_Board_Eng_SectionProperties, Resource.Drawable.ic_eng_section_properties, MainGroupsEnum.EngSectionProperties);

			// The section-properties subgroup is the longest block in the method. Its visible and
			// hidden calls are interleaved rather than grouped, so each call has to be read on its
			// own.
			tools.CurrentGroup = SectionProperties;

			tools.AddItem(Resource.String.Tool_Eng_SectionProperties_Rectangle, Resource.Drawable.ic_eng_section_properties_rectangle, ToolsEnum.Eng_SectionProperties_Rectangle, typeof(Tools.EngSectionPropertiesRectangleFragment));

			tools.AddItem(Resource.String.Tool_Eng_SectionProperties_Parallelogram, Resource.Drawable.ic_eng_section_properties_parallelogram, ToolsEnum.Eng_SectionProperties_Parallelogram, typeof(Tools.EngSectionPropertiesParallelogramFragment));

			tools.AddItem(Resource.String.Tool_Eng_SectionProperties_Triangle, Resource.Drawable.ic_eng_section_properties_triangle, ToolsEnum.Eng_SectionProperties_Triangle, typeof(Tools.EngSectionPropertiesTriangleFragment));

			// The general trapezoid is hidden while the isosceles trapezoid below stays visible,
			// even though the two share a naming pattern.
			tools.AddItem(Resource.String.Tool_Eng_SectionProperties_Trapezoid, Resource.Drawable.ic_eng_section_properties_trapezoid, ToolsEnum.Eng_SectionProperties_Trapezoid, typeof(Tools.EngSectionPropertiesTrapezoidFragment), isHidden: true);

			tools.AddItem(Resource.String.Tool_Eng_SectionProperties_IsoscelesTrapezoid, Resource.Drawable.ic_eng_section_properties_isosceles_trapezoid, ToolsEnum.Eng_SectionProperties_IsoscelesTrapezoid, typeof(Tools.EngSectionPropertiesIsoscelesTrapezoidFragment));

			tools.AddItem(Resource.String.Tool_Eng_SectionProperties_Circle, Resource.Drawable.ic_eng_section_properties_circle, ToolsEnum.Eng_SectionProperties_Circle, typeof(Tools.EngSectionPropertiesCircleFragment));

			tools.AddItem(Resource.String.Tool_Eng_SectionProperties_SemiCircle, Resource.Drawable.ic_eng_section_properties_semi_circle, ToolsEnum.Eng_SectionProperties_SemiCircle, typeof(Tools.EngSectionPropertiesSemiCircleFragment));

			tools.AddItem(Resource.String.Tool_Eng_SectionProperties_QuarterCircle, Resource.Drawable.ic_eng_section_properties_quarter_circle, ToolsEnum.Eng_SectionProperties_QuarterCircle, typeof(Tools.EngSectionPropertiesQuarterCircleFragment));

			tools.AddItem(Resource.String.Tool_Eng_SectionProperties_QuarterCircularSpandrel, Resource.Drawable.ic_eng_section_properties_quarter_circular_spandrel, ToolsEnum.Eng_SectionProperties_QuarterCircularSpandrel, typeof(Tools.EngSectionPropertiesQuarterCircularSpandrelFragment));

			tools.AddItem(Resource.String.Tool_Eng_SectionProperties_Ellipse, Resource.Drawable.ic_eng_section_properties_ellipse, ToolsEnum.Eng_SectionProperties_Ellipse, typeof(Tools.EngSectionPropertiesEllipseFragment));
			
			tools.AddItem(Resource.String.Tool_Eng_SectionProperties_Parabola, Resource.Drawable.ic_eng_section_properties_parabola, ToolsEnum.Eng_SectionProperties_Parabola, typeof(Tools.EngSectionPropertiesParabolaFragment));

			tools.AddItem(Resource.String.Tool_Eng_SectionProperties_Ring, Resource.Drawable.ic_eng_section_properties_ring, ToolsEnum.Eng_SectionProperties_Ring, typeof(Tools.EngSectionPropertiesRingFragment));

			// Circle sector and circle segment are both hidden here. Their Math_Geometry
			// counterparts further down are registered without the flag.
			tools.AddItem(Resource.String.Tool_Eng_SectionProperties_CircleSector, Resource.Drawable.ic_eng_section_properties_circle_sector, ToolsEnum.Eng_SectionProperties_CircleSector, typeof(Tools.EngSectionPropertiesCircleSectorFragment),isHidden: true);

			tools.AddItem(Resource.String.Tool_Eng_SectionProperties_CircleSegment, Resource.Drawable.ic_eng_section_properties_circle_segment, ToolsEnum.Eng_SectionProperties_CircleSegment, typeof(Tools.EngSectionPropertiesCircleSegmentFragment), isHidden: true);

			tools.AddItem(Resource.String.Tool_Eng_SectionProperties_HollowRectangle, Resource.Drawable.ic_eng_section_properties_hollow_rectangle, ToolsEnum.Eng_SectionProperties_HollowRectangle, typeof(Tools.EngSectionPropertiesHollowRectangleFragment));

			tools.AddItem(Resource.String.Tool_Eng_SectionProperties_ISection, Resource.Drawable.ic_eng_section_properties_isection, ToolsEnum.Eng_SectionProperties_ISection, typeof(Tools.EngSectionPropertiesISectionFragment));
			
			tools.AddItem(Resource.String.Tool_Eng_SectionProperties_CSection, Resource.Drawable.ic_eng_section_properties_csection, ToolsEnum.Eng_SectionProperties_CSection, typeof(Tools.EngSectionPropertiesCSectionFragment), isHidden: true);

			tools.AddItem(Resource.String.Tool_Eng_SectionProperties_LSection, Resource.Drawable.ic_eng_section_properties_lsection, ToolsEnum.Eng_SectionProperties_LSection, typeof(Tools.EngSectionPropertiesLSectionFragment), isHidden: true);

			tools.AddItem(Resource.String.Tool_Eng_SectionProperties_TSection, Resource.Drawable.ic_eng_section_properties_tsection, ToolsEnum.Eng_SectionProperties_TSection, typeof(Tools.EngSectionPropertiesTSectionFragment), isHidden: true);

			tools.AddItem(Resource.String.Tool_Eng_SectionProperties_ZSection, Resource.Drawable.ic_eng_section_properties_zsection, ToolsEnum.Eng_SectionProperties_ZSection, typeof(Tools.EngSectionPropertiesZSectionFragment), isHidden: true);



			//others
			ToolGroup Others = engineering.AddChild(Resource.String.Main_Board_Eng_Others, Resource.Drawable.ic_eng_others, MainGroupsEnum.EngOthers);

			// Last engineering subgroup. The trailing space after the semicolon has no effect.
			tools.CurrentGroup = Others; 

			// The two concrete tools and the volume-weight tool are visible. The hordy-blocks tool
			// below is the only hidden one in this block.
			tools.AddItem(Resource.String.Tool_Eng_Others_ConcreteProperties, Resource.Drawable.ic_eng_others_concrete_properties, ToolsEnum.Eng_Others_ConcreteProperties, typeof(Tools.EngOthersConcretePropertiesFragment));

			tools.AddItem(Resource.String.Tool_Eng_Others_ConcreteStrengthCorrection, Resource.Drawable.ic_eng_others_concrete_strength_correction, ToolsEnum.Eng_Others_ConcreteStrengthCorrection, typeof(Tools.EngOthersConcreteStrengthCorrectionFragment));
		
			tools.AddItem(Resource.String.Tool_Eng_Others_VolumeWeight, Resource.Drawable.ic_eng_others_volume_weight, ToolsEnum.Eng_Others_VolumeWeight, typeof(Tools.EngOthersVolumeWeightFragment));
			
			tools.AddItem(Resource.String.Tool_Eng_Others_HordyBlocks, Resource.Drawable.ic_eng_others_hordy_blocks, ToolsEnum.Eng_Others_HordyBlocks, typeof(Tools.EngOthersHordyBlocksFragment), isHidden: true);

			// The last engineering tool. The next CurrentGroup assignment belongs to a math
			// subgroup, so any engineering tool added later must come before it.
			tools.AddItem(Resource.String.Tool_Eng_Others_Terms, Resource.Drawable.ic_eng_others_terms, ToolsEnum.Eng_Others_Terms, typeof(Tools.EngOthersTermsFragment));



			//Engineering End



			//Math Start
			ToolGroup math = groups.AddItem(Resource.String.Main_Board_Math, Resource.Drawable.ic_math, MainGroupsEnum.Group);



			//equations
			ToolGroup Equations = math.AddChild(Resource.String.Main_Board_Math_Equations, Resource.Drawable.ic_math_equations, MainGroupsEnum.MathEquations);

			// The first math subgroup. Math tools use the same CurrentGroup hand-off as the
			// engineering ones, and both live in the same tools collection.
			tools.CurrentGroup = Equations;

			// The Math_Equations enum values pair with MathEquations… fragment types, keeping the
			// Math prefix in both.
			tools.AddItem(Resource.String.Tool_Math_Equations_NDegree, Resource.Drawable.ic_math_equations_N_degree, ToolsEnum.Math_Equations_NDegree, typeof(Tools.MathEquationsNDegreeFragment));

			tools.AddItem(Resource.String.Tool_Math_Equations_SystemOfEquations, Resource.Drawable.ic_math_equations_system_of_equations, ToolsEnum.Math_Equations_SystemOfEquations, typeof(Tools.MathEquationsSystemOfEquationsFragment));



			//geometry
			ToolGroup Geometry = math.AddChild(Resource.String.Main_Board_Math_Geometry, Resource.Drawable.ic_math_geometry, MainGroupsEnum.MathGeometry);

			// Geometry tools pair Math_Geometry_… enum values with Geometry… fragment types that
			// drop the Math prefix. Names do not link the parts; position in the AddItem call
			// does.
			tools.CurrentGroup = Geometry;

			// The triangle and right-triangle tools are separate registrations with separate
			// fragments.
			tools.AddItem(Resource.String.Tool_Math_Geometry_Triangle, Resource.Drawable.ic_math_geometry_triangle, ToolsEnum.Math_Geometry_Triangle, typeof(Tools.GeometryTriangleFragment));

			tools.AddItem(Resource.String.Tool_Math_Geometry_RightTriangle, Resource.Drawable.ic_math_geometry_right_triangle, ToolsEnum.Math_Geometry_RightTriangle, typeof(Tools.GeometryRightTriangleFragment));

			// The only hidden tool in the geometry block.
			tools.AddItem(Resource.String.Tool_Math_Geometry_QuadraticIrregular, Resource.Drawable.ic_math_geometry_quadratic_irregular, ToolsEnum.Math_Geometry_QuadraticIrregular, typeof(Tools.GeometryQuadraticIrregularFragment), isHidden: true);

			tools.AddItem(Resource.String.Tool_Math_Geometry_Rectangle, Resource.Drawable.ic_math_geometry_rectangle, ToolsEnum.Math_Geometry_Rectangle, typeof(Tools.GeometryRectangleFragment));

			tools.AddItem(Resource.String.Tool_Math_Geometry_Square, Resource.Drawable.ic_math_geometry_square, ToolsEnum.Math_Geometry_Square, typeof(Tools.GeometrySquareFragment));

			tools.AddItem(Resource.String.Tool_Math_Geometry_Parallelogram, Resource.Drawable.ic_math_geometry_parallelogram, ToolsEnum.Math_Geometry_Parallelogram, typeof(Tools.GeometryParallelogramFragment));

			tools.AddItem(Resource.String.Tool_Math_Geometry_Rhombus, Resource.Drawable.ic_math_geometry_rhombus, ToolsEnum.Math_Geometry_Rhombus, typeof(Tools.GeometryRhombusFragment));

			tools.AddItem(Resource.String.Tool_Math_Geometry_Trapezoid, Resource.Drawable.ic_math_geometry_trapezoid, ToolsEnum.Math_Geometry_Trapezoid, typeof(Tools.GeometryTrapezoidFragment));

			tools.AddItem(Resource.String.Tool_Math_Geometry_IsoscelesTrapezoid, Resource.Drawable.ic_math_geometry_isosceles_trapezoid, ToolsEnum.Math_Geometry_IsoscelesTrapezoid, typeof(Tools.GeometryIsoscelesTrapezoidFragment));

			tools.AddItem(Resource.String.Tool_Math_Geometry_RegularPolygon, Resource.Drawable.ic_math_geometry_regular_polygon, ToolsEnum.Math_Geometry_RegularPolygon, typeof(Tools.GeometryRegularPolygonFragment));

			tools.AddItem(Resource.String.Tool_Math_Geometry_Circle, Resource.Drawable.ic_math_geometry_circle, ToolsEnum.Math_Geometry_Circle, typeof(Tools.GeometryCircleFragment));

			tools.AddItem(Resource.String.Tool_Math_Geometry_CircleSector, Resource.Drawable.ic_math_geometry_circle_sector, ToolsEnum.Math_Geometry_CircleSector, typeof(Tools.GeometryCircleSectorFragment));

			tools.AddItem(Resource.String.Tool_Math_Geometry_CircleSegment, Resource.Drawable.ic_math_geometry_circle_segment, ToolsEnum.Math_Geometry_CircleSegment, typeof(Tools.GeometryCircleSegmentFragment));

			tools.AddItem(Resource.String.Tool_Math_Geometry_Ellipse, Resource.Drawable.ic_math_geometry_ellipse, ToolsEnum.Math_Geometry_Ellipse, typeof(Tools.GeometryEllipseFragment));

			tools.AddItem(Resource.String.Tool_Math_Geometry_Parabola, Resource.Drawable.ic_math_geometry_parabola, ToolsEnum.Math_Geometry_Parabola, typeof(Tools.GeometryParabolaFragment));



			//geometry_3d
			ToolGroup Geometry3D = math.AddChild(Resource.String.Main_Board_Math_Geometry3D, Resource.Drawable.ic_math_geometry_3d, MainGroupsEnum.MathGeometry3D);

			// Switches to the 3D geometry subgroup. Its fragment types begin with Geometry3D, and
			// three of its ten tools are hidden: the pyramidal frustum, the conical frustum and
			// the spherical cap.
			tools.CurrentGroup = Geometry3D;

			// Cube and cuboid are separate tools even though a cube is a special cuboid.
			tools.AddItem(Resource.String.Tool_Math_Geometry3D_Cube, Resource.Drawable.ic_math_geometry_3d_cube, ToolsEnum.Math_Geometry3D_Cube, typeof(Tools.Geometry3DCubeFragment));

			tools.AddItem(Resource.String.Tool_Math_Geometry3D_Cuboid, Resource.Drawable.ic_math_geometry_3d_cuboid, ToolsEnum.Math_Geometry3D_Cuboid, typeof(Tools.Geometry3DCuboidFragment));

			tools.AddItem(Resource.String.Tool_Math_Geometry3D_RegularPrism, Resource.Drawable.ic_math_geometry_3d_regular_prism, ToolsEnum.Math_Geometry3D_RegularPrism, typeof(Tools.Geometry3DRegularPrismFragment));

			tools.AddItem(Resource.String.Tool_Math_Geometry3D_Pyramid, Resource.Drawable.ic_math_geometry_3d_pyramid, ToolsEnum.Math_Geometry3D_Pyramid, typeof(Tools.Geometry3DPyramidFragment));

			// Hidden frustum entry. The plain pyramid above stays visible.
			tools.AddItem(Resource.String.Tool_Math_Geometry3D_PyramidalFrustum, Resource.Drawable.ic_math_geometry_3d_pyramidal_frustum, ToolsEnum.Math_Geometry3D_PyramidalFrustum, typeof(Tools.Geometry3DPyramidalFrustumFragment), isHidden: true);

			tools.AddItem(Resource.String.Tool_Math_Geometry3D_Cylinder, Resource.Drawable.ic_math_geometry_3d_cylinder, ToolsEnum.Math_Geometry3D_Cylinder, typeof(Tools.Geometry3DCylinderFragment));

			tools.AddItem(Resource.String.Tool_Math_Geometry3D_Cone, Resource.Drawable.ic_math_geometry_3d_cone, ToolsEnum.Math_Geometry3D_Cone, typeof(Tools.Geometry3DConeFragment));

			tools.AddItem(Resource.String.Tool_Math_Geometry3D_ConicalFrustum, Resource.Drawable.ic_math_geometry_3d_conical_frustum, ToolsEnum.Math_Geometry3D_ConicalFrustum, typeof(Tools.Geometry3DConicalFrustumFragment), isHidden: true);

			tools.AddItem(Resource.String.Tool_Math_Geometry3D_Sphere, Resource.Drawable.ic_math_geometry_3d_sphere, ToolsEnum.Math_Geometry3D_Sphere, typeof(Tools.Geometry3DSphereFragment));

			tools.AddItem(Resource.String.Tool_Math_Geometry3D_SphericalCap, Resource.Drawable.ic_math_geometry_3d_spherical_cap, ToolsEnum.Math_Geometry3D_SphericalCap, typeof(Tools.Geometry3DSphericalCapFragment), isHidden: true);



			//analytic-geometry
			ToolGroup AnalyticGeometry = math.AddChild(Resource.String.Main_Board_Math_AnalyticGeometry, Resource.Drawable.ic_math_analytic_geometry, MainGroupsEnum.MathAnalyticGeometry);

			// Analytic-geometry tools are the only ones in this method that spell out isHidden:
			// false. The first three use it and the last three use isHidden: true.
			tools.CurrentGroup = AnalyticGeometry;

			// The explicit false value documents the setting in place. Its effect compared with
			// leaving the argument out rests on the default in AddItem, which is not visible here.
			tools.AddItem(Resource.String.Tool_Math_AnalyticGeometry_DistanceTwoPoints, Resource.Drawable.ic_math_analytic_geometry_distance_two_points, ToolsEnum.Math_AnalyticGeometry_DistanceTwoPoints, typeof(Tools.AnalyticGeometryDistanceTwoPointsFragment), isHidden: false);

			tools.AddItem(Resource.String.Tool_Math_AnalyticGeometry_DistancePointToLine, Resource.Drawable.ic_math_analytic_geometry_distance_point_to_line, ToolsEnum.Math_AnalyticGeometry_DistancePointToLine, typeof(Tools.AnalyticGeometryDistancePointToLineFragment), isHidden: false);

			tools.AddItem(Resource.String.Tool_Math_AnalyticGeometry_IntersectionTwoLines, Resource.Drawable.ic_math_analytic_geometry_intersection_two_lines, ToolsEnum.Math_AnalyticGeometry_IntersectionTwoLines, typeof(Tools.AnalyticGeometryIntersectionTwoLinesFragment), isHidden: false);

			// The line-and-circle, two-circle and irregular-polygon intersection tools, from here
			// to the end of the block, are all hidden.
			tools.AddItem(Resource.String.Tool_Math_AnalyticGeometry_IntersectionLineAndCircle, Resource.Drawable.ic_math_analytic_geometry_intersection_line_and_circle, ToolsEnum.Math_AnalyticGeometry_IntersectionLineAndCircle, typeof(Tools.AnalyticGeometryIntersectionLineAndCircleFragment), isHidden: true);

			tools.AddItem(Resource.String.Tool_Math_AnalyticGeometry_IntersectionTwoCircles, Resource.Drawable.ic_math_analytic_geometry_intersection_two_circles, ToolsEnum.Math_AnalyticGeometry_IntersectionTwoCircles, typeof(Tools.AnalyticGeometryIntersectionTwoCirclesFragment), isHidden: true);

			tools.AddItem(Resource.String.Tool_Math_AnalyticGeometry_IrregularPolygon, Resource.Drawable.ic_math_analytic_geometry_irregular_polygon, ToolsEnum.Math_AnalyticGeometry_IrregularPolygon, typeof(Tools.AnalyticGeometryIrregularPolygonFragment), isHidden: true);


			//algebra 
			ToolGroup Algebra = math.AddChild(Resource.String.Main_Board_Math_Algebra, Resource.Drawable.ic_math_algebra, MainGroupsEnum.MathAlgebra);

			// Algebra is the last math subgroup. After its three tools no further fragment-backed
			// tool is registered.
			tools.CurrentGroup = Algebra;

			tools.AddItem(Resource.String.Tool_Math_Algebra_Fraction, Resource.Drawable.ic_math_algebra_fraction, ToolsEnum.Math_Algebra_Fraction, typeof(Tools.MathAlgebraFractionFragment));

			// The enum value is Math_Algebra_GcdLcm, while the type is MathAlgebraGCDLCMFragment.
			// The casing differs, and only argument position ties them together.
			tools.AddItem(Resource.String.Tool_Math_Algebra_GcdLcm, Resource.Drawable.ic_math_algebra_gcd_lcm, ToolsEnum.Math_Algebra_GcdLcm, typeof(Tools.MathAlgebraGCDLCMFragment));

			tools.AddItem(Resource.String.Tool_Math_Algebra_PrimeFactors, Resource.Drawable.ic_math_algebra_prime_factors, ToolsEnum.Math_Algebra_PrimeFactors, typeof(Tools.MathAlgebraPrimeFactorsFragment));
			
			
			//Math End


			//Units Start
			ToolGroup units = groups.AddItem(Resource.String.Main_Board_Units, Resource.Drawable.ic_units, MainGroupsEnum.Group);

			// Unit subgroups hang off the units category created just above. Their tools are built
			// differently from the engineering and math ones.
			ToolGroup UnitsCommon = units.AddChild(Resource.String.Main_Board_Units_Common, Resource.Drawable.ic_units_common, MainGroupsEnum.UnitsCommon);

			// Unit tools still rely on CurrentGroup for their subgroup, exactly like the
			// fragment-backed tools.
			tools.CurrentGroup = UnitsCommon;

			// Unlike every engineering and math tool, unit tools pass no fragment type. What each
			// one shows comes from GetUnitsData below, which has a switch case for every ToolsEnum
			// value registered in the three unit subgroups.
			tools.AddItem(Resource.String.Tool_Units_Common_Length, Resource.Drawable.ic_units_common_length, ToolsEnum.Units_Common_Length);

			tools.AddItem(Resource.String.Tool_Units_Common_Area, Resource.Drawable.ic_units_common_area, ToolsEnum.Units_Common_Area);

			tools.AddItem(Resource.String.Tool_Units_Common_Volume, Resource.Drawable.ic_units_common_volume, ToolsEnum.Units_Common_Volume);

			tools.AddItem(Resource.String.Tool_Units_Common_SecondMomentOfArea, Resource.Drawable.ic_units_common_second_moment_of_area, ToolsEnum.Units_Common_SecondMomentOfArea);

			// Angles and time are grouped with the common units. In GetUnitsData they are the two
			// cases in this subgroup with no AddGroup headers.
			tools.AddItem(Resource.String.Tool_Units_Common_Angles, Resource.Drawable.ic_units_common_angles, ToolsEnum.Units_Common_Angles);

			tools.AddItem(Resource.String.Tool_Units_Common_Time, Resource.Drawable.ic_units_common_time, ToolsEnum.Units_Common_Time);

			

			// Engineering units get their own subgroup. A unit tool added here must also get a
			// matching case in GetUnitsData.
			ToolGroup UnitsEngineering = units.AddChild(Resource.String.Main_Board_Units_Engineering, Resource.Drawable.ic_units_engineering, MainGroupsEnum.UnitsEngineering);

			// Re-points CurrentGroup away from the common units before the ten engineering unit
			// tools.
			tools.CurrentGroup = UnitsEngineering;

			// Force is the first of ten engineering unit tools. Several later ones, such as
			// uniform force, moment, stress and volume weight, are built in GetUnitsData from the
			// same force factors.
			tools.AddItem(Resource.String.Tool_Units_Engineering_Force, Resource.Drawable.ic_units_engineering_force, ToolsEnum.Units_Engineering_Force);

			tools.AddItem(Resource.String.Tool_Units_Engineering_UniformForce, Resource.Drawable.ic_units_engineering_uniform_force, ToolsEnum.Units_Engineering_UniformForce);

			tools.AddItem(Resource.String.Tool_Units_Engineering_Moment, Resource.Drawable.ic_units_engineering_moment, ToolsEnum.Units_Engineering_Moment);

			tools.AddItem(Resource.String.Tool_Units_Engineering_Stress, Resource.Drawable.ic_units_engineering_stress, ToolsEnum.Units_Engineering_Stress);

			tools.AddItem(Resource.String.Tool_Units_Engineering_Mass, Resource.Drawable.ic_units_engineering_mass, ToolsEnum.Units_Engineering_Mass);

			tools.AddItem(Resource.String.Tool_Units_Engineering_VolumeWeight, Resource.Drawable.ic_units_engineering_volume_weight, ToolsEnum.Units_Engineering_VolumeWeight);

			tools.AddItem(Resource.String.Tool_Units_Engineering_Density, Resource.Drawable.ic_units_engineering_density, ToolsEnum.Units_Engineering_Density);

			tools.AddItem(Resource.String.Tool_Units_Engineering_MomentOfInertia, Resource.Drawable.ic_units_engineering_moment_of_inertia, ToolsEnum.Units_Engineering_MomentOfInertia);

			tools.AddItem(Resource.String.Tool_Units_Engineering_Energy, Resource.Drawable.ic_units_engineering_energy, ToolsEnum.Units_Engineering_Energy);

			tools.AddItem(Resource.String.Tool_Units_Engineering_Power, Resource.Drawable.ic_units_engineering_power, ToolsEnum.Units_Engineering_Power);



			// The motion subgroup holds speed and acceleration, whose GetUnitsData tables use
			// meters per hour and meters per hour squared as bases.
			ToolGroup UnitsMotion = units.AddChild(Resource.String.Main_Board_Units_Motion, Resource.Drawable.ic_units_motion, MainGroupsEnum.UnitsMotion);

			// The last CurrentGroup assignment in the method, so it stays set to this subgroup
			// when tools is handed back inside the AppData.
			tools.CurrentGroup = UnitsMotion;

			tools.AddItem(Resource.String.Tool_Units_Motion_Speed, Resource.Drawable.ic_units_motion_speed, ToolsEnum.Units_Motion_Speed);

			tools.AddItem(Resource.String.Tool_Units_Motion_Acceleration, Resource.Drawable.ic_units_motion_acceleration, ToolsEnum.Units_Motion_Acceleration);


			//Units End
			groups.AddItem(0, 0, MainGroupsEnum.Seperator); //seperator


			//Others Start
			groups.AddItem(Resource.String.Nav_Calculator, Resource.Drawable.ic_calculator, MainGroupsEnum.Calculator);

			// After the second separator come the fixed utility entries, calculator, options and
			// about, which carry their own MainGroupsEnum values and no children.
			groups.AddItem(Resource.String.Main_Board_Options, Resource.Drawable.ic_options, MainGroupsEnum.Options);
			
			groups.AddItem(Resource.String.Main_Board_About, Resource.Drawable.ic_about, MainGroupsEnum.About);

			// The vote entry exists only when Options.AvailableInStore is true. When it is false,
			// purchase and share move up one position, so nothing should rely on fixed indexes for
			// the entries after about.
			if (Options.AvailableInStore)
			{
				groups.AddItem(Resource.String.Main_Board_Vote, Resource.Drawable.ic_vote, MainGroupsEnum.Vote);
			}

			// Purchase and share are added whatever the store flag says.
			groups.AddItem(Resource.String.Main_Board_Purchase, Resource.Drawable.ic_purchase, MainGroupsEnum.Purchase);

			groups.AddItem(Resource.String.Main_Board_Share, Resource.Drawable.ic_share, MainGroupsEnum.Share);

			//Others End

			tools.ResetToolTitles(res);


			//return

			AppData data = new()
			{
				Groups = groups,
				Tools = tools,
			};

			// Both collections go out together in one AppData built with a target-typed new. The
			// caller gets everything this method registered, including the hidden tools.
			return data;
		}


		/// <summary>
		/// Returns the conversion table for one unit tool. Rows are added in display order, and
		/// AddGroup calls insert section headers between them. Within a case every factor is
		/// measured against one base unit: the row whose factors are all 1. Converting between two
		/// rows comes down to the ratio of their factors. A toolID without a case leaves the
		/// collection empty.
		/// </summary>
		internal static UnitCollection GetUnitsData(ToolsEnum toolID, Android.Content.Res.Resources res)
		{
			// Filled by one switch case only, then returned. A fresh instance per call means
			// tables never carry rows from an earlier tool.
			UnitCollection data = new UnitCollection();

			// Standard gravity in m/s². It drives the kilogram-force factors and the g row in the
			// acceleration table.
			double gravity = 9.80665;
			// Inches per meter, about 39.3701. The foot, yard and mile factors are derived from it
			// by dividing by 12, 36 and 63360 inches.
			double mToInch = 1 / 0.0254;
			// Equals 1/9.80665 ≈ 0.101972, the kilogram-force count in one newton. That makes it
			// the per-newton factor for every kilogram-force row.
			double kgFToN = 1 / gravity;
			// Equals 1/4.4482216152605 ≈ 0.224809, the pound-force count in one newton. It is the
			// per-newton factor for the pound-force rows, and the kip rows divide it by 1000.
			double kgFToLbf = 1 / 4.4482216152605;
			// About 2.20462, the reciprocal of the exact pound-mass-in-kilograms figure. Every
			// pound and ounce row for mass, density and moment of inertia starts from this value.
			double lbmToKg = 1 / 0.45359237;

			// The switch has no default branch. Any non-unit tool ID falls through and returns an
			// empty UnitCollection rather than throwing.
			switch (toolID)
			{
				// Base unit is the meter. Each factor is that unit's count in one meter, so 5 km
				// to m is 5 × 1 / 0.001 = 5000, the target factor over the source factor.
				case ToolsEnum.Units_Common_Length: // length

					// Rows carry no group argument. Their position relative to the AddGroup calls
					// is the only grouping information here, so moving a row past a header moves
					// it to another section.
					data.AddGroup(res.GetString(Resource.String.Unit_MetricSystem));
					data.AddUnitItem(res.GetString(Resource.String.Unit_Meter), 1);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Centimeter), 100);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Millimeter), 1000);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Decimeter), 10);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Kilometer), 0.001);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Hectometer), 0.01);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Decameter), 0.1);
					// A micrometer row with 1e6 per meter and a nanometer row with 1e9. Writing
					// these as literals keeps them exact powers of ten.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Micrometer), 1e6);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Nanometer), 1e9);

					data.AddGroup(res.GetString(Resource.String.Unit_InchPoundSystem));
					// The inch-pound lengths all come from mToInch. A foot is 39.3701 / 12 ≈
					// 3.28084 per meter, and a yard is 39.3701 / 36 ≈ 1.09361.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Inch), mToInch);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Foot), mToInch / 12);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Yard), mToInch / 36);
					// 63360 is the inch count in a mile, which gives about 0.000621371 miles per
					// meter.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Mile), mToInch / 63360);
					// Nautical miles per meter, about 1 / 1852. It is written as a literal rather
					// than derived from mToInch.
					data.AddUnitItem(res.GetString(Resource.String.Unit_NauticalMile), 0.0005399568034557236);

					data.AddGroup(res.GetString(Resource.String.Unit_Others));
					// Ångströms per meter, 1e10. The light-year row below uses about 1.057e-16 per
					// meter, which is why these rows sit in the Others group.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Angstrom), 1e10);
					data.AddUnitItem(res.GetString(Resource.String.Unit_LightYear), 1.0570008340246154e-16);

					break;
				// Area reuses the length factors with a third argument of 2. The rows only agree
				// with the are and hectare rows below, which give their per-square-meter factors
				// directly, when that argument is applied as a power: 100 cm per meter makes 100²
				// = 10,000 cm² per m².
				case ToolsEnum.Units_Common_Area: // area

					data.AddGroup(res.GetString(Resource.String.Unit_MetricSystem));
					data.AddUnitItem(res.GetString(Resource.String.Unit_Meter), 1, 2);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Centimeter), 100, 2);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Millimeter), 1000, 2);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Decimeter), 10, 2);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Kilometer), 0.001, 2);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Hectometer), 0.01, 2);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Decameter), 0.1, 2);

					data.AddGroup(res.GetString(Resource.String.Unit_InchPoundSystem));
					// With the power 2 reading, square inches come to 39.3701² ≈ 1550.003 per
					// square meter, and square feet to about 10.7639.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Inch), mToInch, 2);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Foot), mToInch / 12, 2);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Yard), mToInch / 36, 2);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Mile), mToInch / 63360, 2);
					data.AddUnitItem(res.GetString(Resource.String.Unit_NauticalMile), 0.0005399568034557236, 2);

					data.AddGroup(res.GetString(Resource.String.Unit_Others));
					// Ares per square meter, given directly, so no power argument is passed. 1 are
					// = 100 m², which gives 0.01.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Are), 0.01);
					// Hectares per square meter. 1 ha = 10,000 m², which gives 0.0001, again with
					// no power argument.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Hectare), 0.0001);

					break;
				// Volume follows the area pattern with power 3. The cubic meter is the base, and
				// 100 cm becomes 100³ = 1,000,000 cm³ per m³.
				case ToolsEnum.Units_Common_Volume: // volume

					data.AddGroup(res.GetString(Resource.String.Unit_MetricSystem));
					data.AddUnitItem(res.GetString(Resource.String.Unit_Meter), 1, 3);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Centimeter), 100, 3);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Millimeter), 1000, 3);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Decimeter), 10, 3);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Kilometer), 0.001, 3);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Hectometer), 0.01, 3);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Decameter), 0.1, 3);

					data.AddGroup(res.GetString(Resource.String.Unit_InchPoundSystem));
					// Cubic inches come to about 39.3701³ ≈ 61,023.7 per cubic meter, and cubic
					// feet to about 35.3147.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Inch), mToInch, 3);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Foot), mToInch / 12, 3);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Yard), mToInch / 36, 3);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Mile), mToInch / 63360, 3);

					data.AddGroup(res.GetString(Resource.String.Unit_Others));
					// Liters, centiliters and milliliters give their per-cubic-meter counts
					// directly (1000, 100000, 1e6), which is why they take no power argument.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Liter), 1000);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Centiliter), 100000);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Milliliter), 1000000);

					break;
				// Second moment of area uses power 4. One m⁴ is 100⁴ = 1e8 cm⁴ or about 39.3701⁴ ≈
				// 2,402,510 in⁴.
				case ToolsEnum.Units_Common_SecondMomentOfArea: // second-moment-of-area

					data.AddGroup(res.GetString(Resource.String.Unit_MetricSystem));
					data.AddUnitItem(res.GetString(Resource.String.Unit_Meter), 1, 4);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Centimeter), 100, 4);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Millimeter), 1000, 4);

					data.AddGroup(res.GetString(Resource.String.Unit_InchPoundSystem));
					data.AddUnitItem(res.GetString(Resource.String.Unit_Inch), mToInch, 4);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Foot), mToInch / 12, 4);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Yard), mToInch / 36, 4);

					break;
				// Angles has no AddGroup call, so its rows are added without any header. The
				// degree is the base.
				case ToolsEnum.Units_Common_Angles: // angles
					data.AddUnitItem(res.GetString(Resource.String.Unit_Degree), 1);
					// The d suffix forces floating-point division. Plain 400 / 360 is integer
					// division in C# and would give 1 instead of about 1.1111 gradians per degree.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Gradian), 400d / 360);
					// Radians per degree, π / 180.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Radian), 0.017453292519943295);
					// Here the Unit_Minute and Unit_Second labels mean arcminutes and arcseconds
					// per degree. The same labels mean time units per hour in the time case.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Minute), 60);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Second), 3600);

					break;
				// Time is the second case without headers. Its base is the hour, not the second.
				case ToolsEnum.Units_Common_Time: // time

					// With the hour as base, seconds are 3600 per hour and minutes 60.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Second), 3600);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Minute), 60);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Hour), 1);
					// 1d keeps the division in double. Integer 1 / 24 is 0, which would give the
					// day a factor of zero.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Day), 1d/24);
					// 168 = 24 × 7 hours per week.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Week), 1d/168);
					// 672 = 28 × 24, a month of exactly 28 days.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Months28d), 1d/672);
					// 720 = 30 × 24, a 30-day month.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Month), 1d/720);
					// 8640 = 360 × 24, a 360-day year.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Years360d), 1d / 8640);
					// 8760 = 365 × 24, a 365-day year with no leap-day adjustment.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Year), 1d / 8760);

					break;
				// Force base is the newton. Every row gives that unit's count in one newton.
				case ToolsEnum.Units_Engineering_Force: // force

					data.AddGroup(res.GetString(Resource.String.Unit_MetricSystem));
					data.AddUnitItem(res.GetString(Resource.String.Unit_Newton), 1);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Kilonewton), 0.001);

					data.AddGroup(res.GetString(Resource.String.Unit_SIExtensions));
					// This group treats a kilogram as a force of exactly 10 N, so 1 N = 0.1 kg.
					// The kilogram-force group below uses the precise 9.80665 N instead.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Kilogram), 0.1);
					// With 10 N per kilogram, one ton is 10,000 N, so 1 N = 0.0001 t.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Ton), 0.0001);
					// A gram is 0.01 N under the same 10 N per kilogram rule, so one newton is 100
					// g.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Gram), 100);

					data.AddGroup(res.GetString(Resource.String.Unit_MetricSystemGF));
					// Uses the exact standard-gravity figure, about 0.101972 kgf per newton.
					data.AddUnitItem(res.GetString(Resource.String.Unit_KilogramForce), kgFToN);
					// Ton-force is 1000 kgf, so its per-newton count is kgFToN / 1000 ≈
					// 1.01972e-4.
					data.AddUnitItem(res.GetString(Resource.String.Unit_TonForce), (kgFToN / 1000));
					// Gram-force is 1/1000 kgf, so its per-newton count is kgFToN × 1000 ≈
					// 101.972.
					data.AddUnitItem(res.GetString(Resource.String.Unit_GramForce), (kgFToN * 1000));

					data.AddGroup(res.GetString(Resource.String.Unit_InchPoundSystem));
					// About 0.224809 lbf per newton.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Poundforce), kgFToLbf);
					// A kip is 1000 lbf, so about 2.24809e-4 per newton.
					data.AddUnitItem(res.GetString(Resource.String.Unit_KilopoundForce), kgFToLbf / 1000);

					break;
				// Uniform force builds each row from a force part and a length part, with newton
				// per meter as base. The arguments are the first label, its factor and power, then
				// the second label, its factor and power, and finally the merge mode.
				case ToolsEnum.Units_Engineering_UniformForce: // uniform-force

					data.AddGroup(res.GetString(Resource.String.Unit_MetricSystem));
					// With Divide the numbers fit a combined factor of first factor over the
					// second factor raised to its power. N/m gives 1 / 1¹ = 1, which marks it as
					// the base row.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Newton), 1, 1, res.GetString(Resource.String.Unit_Meter), 1, 1, UnitItem.UnitMergeEnum.Divide);
					// Works out as 1 / 1000 = 0.001 N/mm per N/m, since one newton spread over a
					// meter is a thousandth of a newton per millimeter.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Newton), 1, 1, res.GetString(Resource.String.Unit_Millimeter), 1000, 1, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Kilonewton), 0.001, 1, res.GetString(Resource.String.Unit_Meter), 1, 1, UnitItem.UnitMergeEnum.Divide);
					// Works out as 0.001 / 1000 = 1e-6 kN/mm per N/m.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Kilonewton), 0.001, 1, res.GetString(Resource.String.Unit_Millimeter), 1000, 1, UnitItem.UnitMergeEnum.Divide);

					data.AddGroup(res.GetString(Resource.String.Unit_SIExtensions));
					// Reuses the force table's 10 N per kilogram figure, giving 0.1 kg/m per N/m.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Kilogram), 0.1, 1, res.GetString(Resource.String.Unit_Meter), 1, 1, UnitItem.UnitMergeEnum.Divide);
					// Works out as 0.1 / 100 = 0.001 kg/cm per N/m.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Kilogram), 0.1, 1, res.GetString(Resource.String.Unit_Centimeter), 100, 1, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Ton), 0.0001, 1, res.GetString(Resource.String.Unit_Meter), 1, 1, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Ton), 0.0001, 1, res.GetString(Resource.String.Unit_Centimeter), 100, 1, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Gram), 100, 1, res.GetString(Resource.String.Unit_Meter), 1, 1, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Gram), 100, 1, res.GetString(Resource.String.Unit_Centimeter), 100, 1, UnitItem.UnitMergeEnum.Divide);

					data.AddGroup(res.GetString(Resource.String.Unit_MetricSystemGF));
					// Gives about 0.101972 kgf/m per N/m, and the centimeter row below divides
					// that by 100.
					data.AddUnitItem(res.GetString(Resource.String.Unit_KilogramForce), kgFToN, 1, res.GetString(Resource.String.Unit_Meter), 1, 1, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_KilogramForce), kgFToN, 1, res.GetString(Resource.String.Unit_Centimeter), 100, 1, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_TonForce), (kgFToN / 1000), 1, res.GetString(Resource.String.Unit_Meter), 1, 1, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_TonForce), (kgFToN / 1000), 1, res.GetString(Resource.String.Unit_Centimeter), 100, 1, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_GramForce), (kgFToN * 1000), 1, res.GetString(Resource.String.Unit_Meter), 1, 1, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_GramForce), (kgFToN * 1000), 1, res.GetString(Resource.String.Unit_Centimeter), 100, 1, UnitItem.UnitMergeEnum.Divide);

					data.AddGroup(res.GetString(Resource.String.Unit_InchPoundSystem));
					// Inch-pound rows divide the lbf factor by the per-meter yard, foot or inch
					// factor. lbf/ft comes to about 0.224809 / 3.28084 ≈ 0.0685218 per N/m.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Poundforce), kgFToLbf, 1, res.GetString(Resource.String.Unit_Yard), mToInch / 36, 1, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Poundforce), kgFToLbf, 1, res.GetString(Resource.String.Unit_Foot), mToInch / 12, 1, UnitItem.UnitMergeEnum.Divide);
					// lbf/in comes to about 0.224809 / 39.3701 ≈ 0.00571015 per N/m.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Poundforce), kgFToLbf, 1, res.GetString(Resource.String.Unit_Inch), mToInch, 1, UnitItem.UnitMergeEnum.Divide);

					break;
				// Moment mirrors the uniform-force rows but merges with Multiply, so the base is
				// the newton-meter.
				case ToolsEnum.Units_Engineering_Moment: // moment

					data.AddGroup(res.GetString(Resource.String.Unit_MetricSystem));
					// With Multiply the numbers fit the product of the factors. N·mm is 1 × 1000 =
					// 1000 per N·m.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Newton), 1, 1, res.GetString(Resource.String.Unit_Meter), 1, 1, UnitItem.UnitMergeEnum.Multiply);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Newton), 1, 1, res.GetString(Resource.String.Unit_Millimeter), 1000, 1, UnitItem.UnitMergeEnum.Multiply);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Kilonewton), 0.001, 1, res.GetString(Resource.String.Unit_Meter), 1, 1, UnitItem.UnitMergeEnum.Multiply);
					// Works out as 0.001 × 1000 = 1, so a kilonewton-millimeter equals a
					// newton-meter here.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Kilonewton), 0.001, 1, res.GetString(Resource.String.Unit_Millimeter), 1000, 1, UnitItem.UnitMergeEnum.Multiply);

					data.AddGroup(res.GetString(Resource.String.Unit_SIExtensions));
					data.AddUnitItem(res.GetString(Resource.String.Unit_Kilogram), 0.1, 1, res.GetString(Resource.String.Unit_Meter), 1, 1, UnitItem.UnitMergeEnum.Multiply);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Kilogram), 0.1, 1, res.GetString(Resource.String.Unit_Centimeter), 100, 1, UnitItem.UnitMergeEnum.Multiply);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Ton), 0.0001, 1, res.GetString(Resource.String.Unit_Meter), 1, 1, UnitItem.UnitMergeEnum.Multiply);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Ton), 0.0001, 1, res.GetString(Resource.String.Unit_Centimeter), 100, 1, UnitItem.UnitMergeEnum.Multiply);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Gram), 100, 1, res.GetString(Resource.String.Unit_Meter), 1, 1, UnitItem.UnitMergeEnum.Multiply);
					// Works out as 100 × 100 = 10,000 g·cm per N·m, under the 10 N per kilogram
					// rule.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Gram), 100, 1, res.GetString(Resource.String.Unit_Centimeter), 100, 1, UnitItem.UnitMergeEnum.Multiply);

					data.AddGroup(res.GetString(Resource.String.Unit_MetricSystemGF));
					// Gives about 0.101972 kgf·m per N·m, and the centimeter variant below
					// multiplies it by 100.
					data.AddUnitItem(res.GetString(Resource.String.Unit_KilogramForce), kgFToN, 1, res.GetString(Resource.String.Unit_Meter), 1, 1, UnitItem.UnitMergeEnum.Multiply);
					data.AddUnitItem(res.GetString(Resource.String.Unit_KilogramForce), kgFToN, 1, res.GetString(Resource.String.Unit_Centimeter), 100, 1, UnitItem.UnitMergeEnum.Multiply);
					data.AddUnitItem(res.GetString(Resource.String.Unit_TonForce), (kgFToN / 1000), 1, res.GetString(Resource.String.Unit_Meter), 1, 1, UnitItem.UnitMergeEnum.Multiply);
					data.AddUnitItem(res.GetString(Resource.String.Unit_TonForce), (kgFToN / 1000), 1, res.GetString(Resource.String.Unit_Centimeter), 100, 1, UnitItem.UnitMergeEnum.Multiply);
					data.AddUnitItem(res.GetString(Resource.String.Unit_GramForce), (kgFToN * 1000), 1, res.GetString(Resource.String.Unit_Meter), 1, 1, UnitItem.UnitMergeEnum.Multiply);
					data.AddUnitItem(res.GetString(Resource.String.Unit_GramForce), (kgFToN * 1000), 1, res.GetString(Resource.String.Unit_Centimeter), 100, 1, UnitItem.UnitMergeEnum.Multiply);

					data.AddGroup(res.GetString(Resource.String.Unit_InchPoundSystem));
					// Inch-pound moments multiply the lbf factor by the length factor. lbf·ft
					// comes to about 0.224809 × 3.28084 ≈ 0.737562 per N·m, and lbf·in to about
					// 8.85075.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Poundforce), kgFToLbf, 1, res.GetString(Resource.String.Unit_Yard), mToInch / 36, 1, UnitItem.UnitMergeEnum.Multiply);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Poundforce), kgFToLbf, 1, res.GetString(Resource.String.Unit_Foot), mToInch / 12, 1, UnitItem.UnitMergeEnum.Multiply);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Poundforce), kgFToLbf, 1, res.GetString(Resource.String.Unit_Inch), mToInch, 1, UnitItem.UnitMergeEnum.Multiply);
					
					break;
				// Stress base is the pascal. Merged rows divide a force factor by a length factor
				// with power 2.
				case ToolsEnum.Units_Engineering_Stress: // stress

					data.AddGroup(res.GetString(Resource.String.Unit_MetricSystem));
					// Megapascals per pascal, 1e-6. A plain per-pascal factor needs no merged
					// parts.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Megapascal), 0.000001);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Pascal), 1);
					// Works out as 1 / 100² = 1e-4 N/cm² per pascal.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Newton), 1, 1, res.GetString(Resource.String.Unit_Centimeter), 100, 2, UnitItem.UnitMergeEnum.Divide);

					data.AddGroup(res.GetString(Resource.String.Unit_SIExtensions));
					// Works out as 0.1 / 100² = 1e-5 kg/cm² per pascal, using the 10 N per
					// kilogram figure.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Kilogram), 0.1, 1, res.GetString(Resource.String.Unit_Centimeter), 100, 2, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Kilogram), 0.1, 1, res.GetString(Resource.String.Unit_Meter), 1, 2, UnitItem.UnitMergeEnum.Divide);
					// Works out as 0.1 / 1000² = 1e-7 kg/mm² per pascal.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Kilogram), 0.1, 1, res.GetString(Resource.String.Unit_Millimeter), 1000, 2, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Ton), 0.0001, 1, res.GetString(Resource.String.Unit_Meter), 1, 2, UnitItem.UnitMergeEnum.Divide);

					data.AddGroup(res.GetString(Resource.String.Unit_MetricSystemGF));
					// Gives about 0.101972 / 10,000 ≈ 1.01972e-5 kgf/cm² per pascal.
					data.AddUnitItem(res.GetString(Resource.String.Unit_KilogramForce), kgFToN, 1, res.GetString(Resource.String.Unit_Centimeter), 100, 2, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_KilogramForce), kgFToN, 1, res.GetString(Resource.String.Unit_Meter), 1, 2, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_KilogramForce), kgFToN, 1, res.GetString(Resource.String.Unit_Millimeter), 1000, 2, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_TonForce), (kgFToN / 1000), 1, res.GetString(Resource.String.Unit_Meter), 1, 2, UnitItem.UnitMergeEnum.Divide);

					data.AddGroup(res.GetString(Resource.String.Unit_InchPoundSystem));
					// Pounds per square foot come to about 0.224809 / 3.28084² ≈ 0.0208854 per
					// pascal.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Poundforce), kgFToLbf, 1, res.GetString(Resource.String.Unit_Foot), mToInch / 12, 2, UnitItem.UnitMergeEnum.Divide);
					// Pounds per square inch come to about 0.224809 / 1550.003 ≈ 1.45038e-4 per
					// pascal.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Poundforce), kgFToLbf, 1, res.GetString(Resource.String.Unit_Inch), mToInch, 2, UnitItem.UnitMergeEnum.Divide);
					// Kips per square inch use the kip factor over square inches, about 1.45038e-7
					// per pascal.
					data.AddUnitItem(res.GetString(Resource.String.Unit_KilopoundForce), (kgFToLbf / 1000), 1, res.GetString(Resource.String.Unit_Inch), mToInch, 2, UnitItem.UnitMergeEnum.Divide);

					data.AddGroup(res.GetString(Resource.String.Unit_Others));
					// Bars per pascal. 1 bar = 100,000 Pa, so 1e-5, given directly with no merged
					// parts.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Bar), 0.00001);

					break;
				// Mass base is the kilogram. The same Unit_Kilogram label stood for a 10 N force
				// in the force table, but here its factor is 1.
				case ToolsEnum.Units_Engineering_Mass: // mass

					data.AddGroup(res.GetString(Resource.String.Unit_MetricSystem));
					data.AddUnitItem(res.GetString(Resource.String.Unit_Kilogram), 1);
					// Grams, tons and milligrams per kilogram: 1000, 0.001 and 1e6.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Gram), 1000);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Ton), 0.001);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Milligram), 1000000);

					data.AddGroup(res.GetString(Resource.String.Unit_InchPoundSystem));
					data.AddUnitItem(res.GetString(Resource.String.Unit_Pound), lbmToKg);
					// A kilopound is 1000 pounds, so its factor is lbmToKg / 1000 ≈ 0.00220462.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Kilopound), lbmToKg / 1000);
					// 16 ounces per pound, so about 35.274 ounces per kilogram.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Ounce), lbmToKg * 16);

					break;
				// Volume weight is force over volume, with N/m³ as base. The length part uses
				// power 3.
				case ToolsEnum.Units_Engineering_VolumeWeight: // volume-weight

					data.AddGroup(res.GetString(Resource.String.Unit_MetricSystem));
					// The base row. N/cm³ and N/mm³ below work out to 1 / 100³ = 1e-6 and 1 /
					// 1000³ = 1e-9.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Newton), 1, 1, res.GetString(Resource.String.Unit_Meter), 1, 3, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Newton), 1, 1, res.GetString(Resource.String.Unit_Centimeter), 100, 3, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Newton), 1, 1, res.GetString(Resource.String.Unit_Millimeter), 1000, 3, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Kilonewton), 0.001, 1, res.GetString(Resource.String.Unit_Meter), 1, 3, UnitItem.UnitMergeEnum.Divide);
					// Works out as 0.001 / 100³ = 1e-9 kN/cm³ per N/m³.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Kilonewton), 0.001, 1, res.GetString(Resource.String.Unit_Centimeter), 100, 3, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Kilonewton), 0.001, 1, res.GetString(Resource.String.Unit_Millimeter), 1000, 3, UnitItem.UnitMergeEnum.Divide);

					data.AddGroup(res.GetString(Resource.String.Unit_SIExtensions));
					// These rows again use the 10 N per kilogram figure. kg/m³ is 0.1 per N/m³.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Kilogram), 0.1, 1, res.GetString(Resource.String.Unit_Meter), 1, 3, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Kilogram), 0.1, 1, res.GetString(Resource.String.Unit_Centimeter), 100, 3, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Ton), 0.0001, 1, res.GetString(Resource.String.Unit_Meter), 1, 3, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Ton), 0.0001, 1, res.GetString(Resource.String.Unit_Centimeter), 100, 3, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Gram), 100, 1, res.GetString(Resource.String.Unit_Meter), 1, 3, UnitItem.UnitMergeEnum.Divide);
					// Works out as 100 / 100³ = 1e-4 g/cm³ per N/m³.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Gram), 100, 1, res.GetString(Resource.String.Unit_Centimeter), 100, 3, UnitItem.UnitMergeEnum.Divide);

					data.AddGroup(res.GetString(Resource.String.Unit_MetricSystemGF));
					// Gives about 0.101972 kgf/m³ per N/m³, and about 1.01972e-7 kgf/cm³ for the
					// next row.
					data.AddUnitItem(res.GetString(Resource.String.Unit_KilogramForce), kgFToN, 1, res.GetString(Resource.String.Unit_Meter), 1, 3, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_KilogramForce), kgFToN, 1, res.GetString(Resource.String.Unit_Centimeter), 100, 3, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_TonForce), (kgFToN / 1000), 1, res.GetString(Resource.String.Unit_Meter), 1, 3, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_TonForce), (kgFToN / 1000), 1, res.GetString(Resource.String.Unit_Centimeter), 100, 3, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_GramForce), (kgFToN * 1000), 1, res.GetString(Resource.String.Unit_Meter), 1, 3, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_GramForce), (kgFToN * 1000), 1, res.GetString(Resource.String.Unit_Centimeter), 100, 3, UnitItem.UnitMergeEnum.Divide);

					data.AddGroup(res.GetString(Resource.String.Unit_InchPoundSystem));
					data.AddUnitItem(res.GetString(Resource.String.Unit_Poundforce), kgFToLbf, 1, res.GetString(Resource.String.Unit_Yard), mToInch / 36, 3, UnitItem.UnitMergeEnum.Divide);
					// Pounds-force per cubic foot come to about 0.224809 / 35.3147 ≈ 0.00636588
					// per N/m³.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Poundforce), kgFToLbf, 1, res.GetString(Resource.String.Unit_Foot), mToInch / 12, 3, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Poundforce), kgFToLbf, 1, res.GetString(Resource.String.Unit_Inch), mToInch, 3, UnitItem.UnitMergeEnum.Divide);

					break;
				// Density is true mass over volume, with kg/m³ as base. The kilogram factor here
				// is 1, not the 0.1 force figure.
				case ToolsEnum.Units_Engineering_Density: // density

					data.AddGroup(res.GetString(Resource.String.Unit_MetricSystem));
					// Rows are ordered by denominator (m³, then cm³, mm³ and liter), not by mass
					// unit.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Kilogram), 1, 1, res.GetString(Resource.String.Unit_Meter), 1, 3, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Gram), 1000, 1, res.GetString(Resource.String.Unit_Meter), 1, 3, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Milligram), 1000000, 1, res.GetString(Resource.String.Unit_Meter), 1, 3, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Kilogram), 1, 1, res.GetString(Resource.String.Unit_Centimeter), 100, 3, UnitItem.UnitMergeEnum.Divide);
					// Works out as 1000 / 100³ = 0.001 g/cm³ per kg/m³.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Gram), 1000, 1, res.GetString(Resource.String.Unit_Centimeter), 100, 3, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Milligram), 1000000, 1, res.GetString(Resource.String.Unit_Centimeter), 100, 3, UnitItem.UnitMergeEnum.Divide);
					// Tons per cubic meter, 0.001 per kg/m³. It sits among the metric rows rather
					// than in its own group.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Ton), 0.001, 1, res.GetString(Resource.String.Unit_Meter), 1, 3, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Kilogram), 1, 1, res.GetString(Resource.String.Unit_Millimeter), 1000, 3, UnitItem.UnitMergeEnum.Divide);
					// The liter factor 1000 is already per cubic meter, so it takes power 1 rather
					// than 3. That gives 1 / 1000 = 0.001 kg/L per kg/m³.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Kilogram), 1, 1, res.GetString(Resource.String.Unit_Liter), 1000, 1, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Gram), 1000, 1, res.GetString(Resource.String.Unit_Liter), 1000, 1, UnitItem.UnitMergeEnum.Divide);
					// Works out as 1e6 / 1000 = 1000 mg/L per kg/m³.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Milligram), 1000000, 1, res.GetString(Resource.String.Unit_Liter), 1000, 1, UnitItem.UnitMergeEnum.Divide);

					data.AddGroup(res.GetString(Resource.String.Unit_InchPoundSystem));
					data.AddUnitItem(res.GetString(Resource.String.Unit_Pound), lbmToKg, 1, res.GetString(Resource.String.Unit_Inch), mToInch, 3, UnitItem.UnitMergeEnum.Divide);
					// Pounds per cubic foot come to about 2.20462 / 35.3147 ≈ 0.0624280 per kg/m³.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Pound), lbmToKg, 1, res.GetString(Resource.String.Unit_Foot), mToInch / 12, 3, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Pound), lbmToKg, 1, res.GetString(Resource.String.Unit_Yard), mToInch / 36, 3, UnitItem.UnitMergeEnum.Divide);
					// Ounces per cubic inch come to about 35.274 / 61,023.7 ≈ 5.78037e-4 per
					// kg/m³.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Ounce), lbmToKg * 16, 1, res.GetString(Resource.String.Unit_Inch), mToInch, 3, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Ounce), lbmToKg * 16, 1, res.GetString(Resource.String.Unit_Foot), mToInch / 12, 3, UnitItem.UnitMergeEnum.Divide);

					break;
				// This case covers mass moment of inertia, with kg·m² as base. The length part
				// takes power 2 and merges with Multiply.
				case ToolsEnum.Units_Engineering_MomentOfInertia: // moment-of-inertia

					data.AddGroup(res.GetString(Resource.String.Unit_MetricSystem));
					data.AddUnitItem(res.GetString(Resource.String.Unit_Kilogram), 1, 1, res.GetString(Resource.String.Unit_Meter), 1, 2, UnitItem.UnitMergeEnum.Multiply);
					// Works out as 1 × 100² = 10,000 kg·cm² per kg·m².
					data.AddUnitItem(res.GetString(Resource.String.Unit_Kilogram), 1, 1, res.GetString(Resource.String.Unit_Centimeter), 100, 2, UnitItem.UnitMergeEnum.Multiply);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Kilogram), 1, 1, res.GetString(Resource.String.Unit_Millimeter), 1000, 2, UnitItem.UnitMergeEnum.Multiply);
					// Works out as 1000 × 100² = 1e7 g·cm² per kg·m².
					data.AddUnitItem(res.GetString(Resource.String.Unit_Gram), 1000, 1, res.GetString(Resource.String.Unit_Centimeter), 100, 2, UnitItem.UnitMergeEnum.Multiply);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Gram), 1000, 1, res.GetString(Resource.String.Unit_Millimeter), 1000, 2, UnitItem.UnitMergeEnum.Multiply);

					data.AddGroup(res.GetString(Resource.String.Unit_InchPoundSystem));
					// Pound-square-feet come to about 2.20462 × 10.7639 ≈ 23.7304 per kg·m².
					data.AddUnitItem(res.GetString(Resource.String.Unit_Pound), lbmToKg, 1, res.GetString(Resource.String.Unit_Foot), mToInch / 12, 2, UnitItem.UnitMergeEnum.Multiply);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Pound), lbmToKg, 1, res.GetString(Resource.String.Unit_Inch), mToInch, 2, UnitItem.UnitMergeEnum.Multiply);
					// Ounce-square-inches come to about 35.274 × 1550.003 ≈ 54,674.7 per kg·m².
					data.AddUnitItem(res.GetString(Resource.String.Unit_Ounce), lbmToKg * 16, 1, res.GetString(Resource.String.Unit_Inch), mToInch, 2, UnitItem.UnitMergeEnum.Multiply);

					break;
				// Energy has no headers. The joule is the base, and most factors are given
				// directly as per-joule literals.
				case ToolsEnum.Units_Engineering_Energy: // energy

					// Kilojoules and megajoules follow at 0.001 and 1e-6 per joule.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Joule), 1);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Kilojoule), 0.001);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Megajoule), 0.000001);
					// 1 kWh is 3.6e6 J, so one joule is about 2.7778e-7 kWh.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Kilowatt_Hour), 2.77777777777777777777777777777778e-7);
					// 1 Wh is 3600 J, so one joule is 1/3600 Wh.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Watt_Hour), 0.000277777777777778);
					// Reuses the per-newton kilogram-force factor, since a kgf·m per joule equals
					// a kgf per newton, about 0.101972.
					data.AddUnitItem(res.GetString(Resource.String.Unit_KilogramForceMeter), kgFToN);
					// Foot-pounds per joule, the lbf factor times the foot factor, about 0.224809
					// × 3.28084 ≈ 0.737562.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Pound_Foot), kgFToLbf * mToInch / 12);
					// Calories per joule.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Calorie), 0.2388458966274959579710514865921);
					// British thermal units per joule, about 1 / 1055.06.
					data.AddUnitItem(res.GetString(Resource.String.Unit_British_Thermal_Unit), 0.00094781712031331726643780381840313);

					break;
				// Power has no headers. The watt is the base.
				case ToolsEnum.Units_Engineering_Power: // power

					data.AddUnitItem(res.GetString(Resource.String.Unit_Watt), 1);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Kilowatt), 0.001);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Megawatt), 0.000001);
					// Milliwatts per watt, 1000.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Miliwatt), 1000);
					// One watt is 3600 joules per hour.
					data.AddUnitItem(res.GetString(Resource.String.Unit_JoulePerHour), 3600);
					// Horsepower per watt, about 1 / 745.70.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Horsepower), 0.001341022088843807607502711834920617);
					// BTU per hour in one watt, about 3.41214.
					data.AddUnitItem(res.GetString(Resource.String.Unit_British_Thermal_Unit_Per_Hour), 3.4121416331279424259495599691141);
					// Calories per hour in one watt, about 859.845.
					data.AddUnitItem(res.GetString(Resource.String.Unit_CaloriePerHour), 859.84522785898538412388276269689);
					// Takes the foot-pound per joule factor (about 0.737562) and multiplies it by
					// 3600 seconds, about 2655.22 ft·lbf per hour per watt.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Pound_Foot_Per_Hour), kgFToLbf * mToInch / 12 * 3600);

					break;
				// Speed base is the meter per hour, not per second, because the time factors reuse
				// the hour-based values from the time table.
				case ToolsEnum.Units_Motion_Speed: // speed

					data.AddGroup(res.GetString(Resource.String.Unit_MetricSystem));
					// Works out as 1 / 3600 ≈ 2.7778e-4 m/s per m/h, so 10 m/s is 10 × 3600 =
					// 36,000 m/h.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Meter), 1, 1, res.GetString(Resource.String.Unit_Second), 3600, 1, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Meter), 1, 1, res.GetString(Resource.String.Unit_Minute), 60, 1, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Meter), 1, 1, res.GetString(Resource.String.Unit_Hour), 1, 1, UnitItem.UnitMergeEnum.Divide);
					// Works out as 0.001 / 3600 km/s per m/h. The km/h row below is a plain 0.001.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Kilometer), 0.001, 1, res.GetString(Resource.String.Unit_Second), 3600, 1, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Kilometer), 0.001, 1, res.GetString(Resource.String.Unit_Minute), 60, 1, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Kilometer), 0.001, 1, res.GetString(Resource.String.Unit_Hour), 1, 1, UnitItem.UnitMergeEnum.Divide);

					data.AddGroup(res.GetString(Resource.String.Unit_InchPoundSystem));
					// Feet per second come to about 3.28084 / 3600 ≈ 9.1134e-4 per m/h.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Foot), mToInch / 12, 1, res.GetString(Resource.String.Unit_Second), 3600, 1, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Foot), mToInch / 12, 1, res.GetString(Resource.String.Unit_Minute), 60, 1, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Foot), mToInch / 12, 1, res.GetString(Resource.String.Unit_Hour), 1, 1, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Mile), mToInch / 63360, 1, res.GetString(Resource.String.Unit_Second), 3600, 1, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Mile), mToInch / 63360, 1, res.GetString(Resource.String.Unit_Minute), 60, 1, UnitItem.UnitMergeEnum.Divide);
					// Miles per hour come to about 6.21371e-4 per m/h, since the hour factor is 1.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Mile), mToInch / 63360, 1, res.GetString(Resource.String.Unit_Hour), 1, 1, UnitItem.UnitMergeEnum.Divide);

					data.AddGroup(res.GetString(Resource.String.Unit_Others));
					// Given against the m/h base as well: one meter per hour over the speed of
					// light expressed in meters per hour, about 9.2657e-13.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Speed_Of_Light), 9.26566931105978E-13);

					break;
				// Acceleration base is the meter per hour squared. The second factor 3600 is taken
				// with power 2.
				case ToolsEnum.Units_Motion_Acceleration: // acceleration

					data.AddGroup(res.GetString(Resource.String.Unit_MetricSystem));
					// Works out as 1 / 3600² = 1 / 12,960,000 ≈ 7.716e-8 m/s² per m/h².
					data.AddUnitItem(res.GetString(Resource.String.Unit_Meter), 1, 1, res.GetString(Resource.String.Unit_Second), 3600, 2, UnitItem.UnitMergeEnum.Divide);
					// Works out as 100 / 12,960,000 ≈ 7.716e-6 cm/s² per m/h².
					data.AddUnitItem(res.GetString(Resource.String.Unit_Centimeter), 100, 1, res.GetString(Resource.String.Unit_Second), 3600, 2, UnitItem.UnitMergeEnum.Divide);

					data.AddGroup(res.GetString(Resource.String.Unit_InchPoundSystem));
					// Feet per second squared come to about 3.28084 / 12,960,000 ≈ 2.532e-7 per
					// m/h², and the inch row below to about 3.038e-6.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Foot), mToInch / 12, 1, res.GetString(Resource.String.Unit_Second), 3600, 2, UnitItem.UnitMergeEnum.Divide);
					data.AddUnitItem(res.GetString(Resource.String.Unit_Inch), mToInch, 1, res.GetString(Resource.String.Unit_Second), 3600, 2, UnitItem.UnitMergeEnum.Divide);

					data.AddGroup(res.GetString(Resource.String.Unit_Others));
					// 12,960,000 is 3600², the seconds-squared count in an hour squared.
					// Multiplying it by 9.80665 gives 127,094,184, so one m/h² is about 7.868e-9
					// g.
					data.AddUnitItem(res.GetString(Resource.String.Unit_Gravity), 1d / (12960000 * gravity));

					break;
			}

			// Returns the filled table, or an empty one when no case matched.
			return data;
		}
	}
}
