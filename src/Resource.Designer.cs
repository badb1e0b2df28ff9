#pragma warning disable 1591

namespace EvleTix
{
	public partial class Resource
	{
		
		public partial class Attribute
		{
			
			public const int allowNegative = 2130968576;
			public const int allowZero = 2130968577;
			public const int buttonType = 2130968578;
			public const int hint = 2130968579;
			public const int imageSrc = 2130968580;
			public const int isReadOnly = 2130968581;
			public const int readOnly = 2130968582;
			public const int textGravity = 2130968583;
			public const int title = 2130968584;
			public const int titleVisible = 2130968585;
			public const int titleWeight = 2130968586;
			public const int titleWidth = 2130968587;
			public const int unitOverride = 2130968588;
			public const int unitType = 2130968589;
			public const int unitVisible = 2130968590;
			public const int unitWeight = 2130968591;
			public const int unitWidth = 2130968592;
			public const int valueAutospace = 2130968593;
			public const int valueWeight = 2130968594;
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
		}
		
		public partial class Boolean
		{
			
			public const int isArabic = 2131034117;
			public const int abc_action_bar_embed_tabs = 2131034113;
			
			public const int abc_config_actionMenuItemAllCaps = 2131034114;
			
			public const int config_materialPreferenceIconSpaceReserved = 2131034115;
			
		public const int IsRightToLeft = 2131034112;
			
			public const int mtrl_btn_textappearance_all_caps = 2131034116;
			
			static Boolean()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Boolean()
			{
			}
		}
		
		public partial class Array
		{
			public const int AutoSelectOptions = 2130903040;
			public const int BeamTypesArray = 2130903041;
			public const int ColumnPositionArray = 2130903042;
			public const int FloorSlab_SupportType = 2130903043;
			public const int LanguageNames = 2130903044;
			public const int LanguageValues = 2130903045;
			public const int SectionDesign_AxialBending = 2130903046;
			public const int SectionDesign_AxialBending_CalculationModes = 2130903047;
			public const int SeismicForce_Ct_Titles = 2130903048;
			public const int SeismicForce_Methods_Titles = 2130903049;
			public const int SeismicForce_SoilProfile_Titles = 2130903050;
			public const int SeismicForce_SourceType_Titles = 2130903051;
			public const int SeismicForce_StructureTypes_Titles = 2130903052;
			public const int SeismicForce_ZoneArea_Titles = 2130903053;
			public const int StoryNumberArray = 2130903054;
			public const int Tool_Eng_SectionDesign_Bending_CalculationModes = 2130903055;
			public const int Tool_Eng_SectionDesign_Bending_Shapes = 2130903057;
			public const int Tool_Eng_SectionDesign_Bending_Types = 2130903056;
			public const int TwoWayRibbedSlab_AxesDistance = 2130903058;
			public const int calculationModes = 2130903059;
			public const int circularReinfTypes = 2130903060;
			public const int conc_cement_types = 2130903061;
			public const int conc_specimen_ages = 2130903062;
			public const int conc_specimen_shapes = 2130903063;
			public const int shapes = 2130903064;
			static Array() { global::Android.Runtime.ResourceIdManager.UpdateIdValues(); }
			private Array() { }
		}
		
		public partial class Color
		{
			public const int colorAccent = 2131099648;
			public const int colorPrimary = 2131099649;
			public const int colorPrimaryDark = 2131099650;
			public const int numericWithUnit_normal = 2131099651;
			public const int numericWithUnit_text_readonly = 2131099652;
			public const int plastic_bg = 2131099653;
		}
		
		public partial class Dimension
		{
			public const int ToolListPaddingClicker = 2131165184;
			public const int activity_vertical_margin = 2131165185;
			public const int buildingContainerMargin = 2131165186;
			static Dimension() { global::Android.Runtime.ResourceIdManager.UpdateIdValues(); }
			private Dimension() { }
		}
		
		public partial class Drawable
		{
			public const int AnalyticGeometry_Distance_Point_To_Line = 2131230720;
			public const int AnalyticGeometry_Distance_Two_Points = 2131230721;
			public const int AnalyticGeometry_Intersection_LineAndCircle = 2131230722;
			public const int AnalyticGeometry_Intersection_Two_Circles = 2131230723;
			public const int AnalyticGeometry_Intersection_Two_Lines = 2131230724;
			public const int AnalyticGeometry_Irregular_Polygon = 2131230725;
			public const int BendingRect = 2131230726;
			public const int BendingTee = 2131230727;
			public const int EngSectionPropertiesCircleSector = 2131230728;
			public const int EngSectionPropertiesCircleSegment = 2131230729;
			public const int EngSectionPropertiesEllipse = 2131230730;
			public const int EngSectionPropertiesLSection = 2131230731;
			public const int EngSectionPropertiesParabola = 2131230732;
			public const int EngSectionPropertiesQuarterCircle = 2131230733;
			public const int EngSectionPropertiesQuarterCircularSpandrel = 2131230734;
			public const int EngSectionPropertiesTSection = 2131230735;
			public const int EngSectionPropertiesTrapezoid = 2131230736;
			public const int EngSectionPropertiesZSection = 2131230737;
			public const int Eng_SectionProperties_CSection = 2131230738;
			public const int Eng_SectionProperties_Circle = 2131230739;
			public const int Eng_SectionProperties_HollowRectangle = 2131230740;
			public const int Eng_SectionProperties_ISection = 2131230741;
			public const int Eng_SectionProperties_IsoscelesTrapezoid = 2131230742;
			public const int Eng_SectionProperties_Parallelogram = 2131230743;
			public const int Eng_SectionProperties_Rectangle = 2131230744;
			public const int Eng_SectionProperties_Ring = 2131230745;
			public const int Eng_SectionProperties_SemiCircle = 2131230746;
			public const int Eng_SectionProperties_Triangle = 2131230747;
			public const int Engineering_ConcentratedLoad_CantileverFigure = 2131231065;
			public const int Engineering_ConcentratedLoad_FixedOneEndFigure = 2131231066;
			public const int Engineering_ConcentratedLoad_FixedTwoEndsFigure = 2131231067;
			public const int Engineering_ConcentratedLoad_SimplySupportedFigure = 2131231068;
			public const int Engineering_ConcentratedMoment_CantileverFigure = 2131231069;
			public const int Engineering_ConcentratedMoment_FixedOneEndFigure = 2131231070;
			public const int Engineering_ConcentratedMoment_FixedTwoEndsFigure = 2131231071;
			public const int Engineering_ConcentratedMoment_SimplySupportedFigure = 2131231072;
			public const int Engineering_EquivalentBeamLoads_Figure = 2131231060;
			public const int Engineering_SlabBending_Figure = 2131231064;
			public const int Engineering_SymmetricalTrapezoidalLoad_CantileverFigure = 2131230748;
			public const int Engineering_SymmetricalTrapezoidalLoad_FixedOneEndFigure = 2131230749;
			public const int Engineering_SymmetricalTrapezoidalLoad_FixedTwoEndsFigure = 2131230750;
			public const int Engineering_SymmetricalTrapezoidalLoad_SimplySupportedFigure = 2131230751;
			public const int Engineering_TrapezoidalLoad_CantileverFigure = 2131231077;
			public const int Engineering_TrapezoidalLoad_FixedOneEndFigure = 2131231078;
			public const int Engineering_TrapezoidalLoad_FixedTwoEndsFigure = 2131231079;
			public const int Engineering_TrapezoidalLoad_SimplySupportedFigure = 2131231080;
			public const int Engineering_Triangular1Load_CantileverFigure = 2131230752;
			public const int Engineering_Triangular1Load_FixedOneEndFigure = 2131230753;
			public const int Engineering_Triangular1Load_FixedTwoEndsFigure = 2131230754;
			public const int Engineering_Triangular1Load_SimplySupportedFigure = 2131230755;
			public const int Engineering_Triangular2Load_CantileverFigure = 2131230756;
			public const int Engineering_Triangular2Load_FixedOneEndFigure = 2131230757;
			public const int Engineering_Triangular2Load_FixedTwoEndsFigure = 2131230758;
			public const int Engineering_Triangular2Load_SimplySupportedFigure = 2131230759;
			public const int Engineering_Triangular3Load_CantileverFigure = 2131230760;
			public const int Engineering_Triangular3Load_FixedOneEndFigure = 2131230761;
			public const int Engineering_Triangular3Load_FixedTwoEndsFigure = 2131230762;
			public const int Engineering_Triangular3Load_SimplySupportedFigure = 2131230763;
			public const int Engineering_UniformLoadFullLength_CantileverFigure = 2131230764;
			public const int Engineering_UniformLoadFullLength_FixedOneEndFigure = 2131230765;
			public const int Engineering_UniformLoadFullLength_FixedTwoEndsFigure = 2131230766;
			public const int Engineering_UniformLoadFullLength_SimplySupportedFigure = 2131230767;
			public const int Engineering_UniformLoad_CantileverFigure = 2131230768;
			public const int Engineering_UniformLoad_FixedOneEndFigure = 2131230769;
			public const int Engineering_UniformLoad_FixedTwoEndsFigure = 2131230770;
			public const int Engineering_UniformLoad_SimplySupportedFigure = 2131230771;
			public const int Geometry3D_cone_Light = 2131230772;
			public const int Geometry3D_conical_frustum_Light = 2131230773;
			public const int Geometry3D_pyramid_Light = 2131230774;
			public const int Geometry3D_pyramidal_frustum_Light = 2131230775;
			public const int Geometry_ellipse_Light = 2131230776;
			public const int Geometry_parabola_Light = 2131230777;
			public const int Geometry_quadratic_irregular_Light = 2131230778;
			public const int HomeTools = 2131230779;
			public const int MathGeom3DCylinder = 2131230780;
			public const int MathGeom3DRegularPrism = 2131230781;
			public const int MathGeom3DSphere = 2131230782;
			public const int MathGeom3DSphericalCap = 2131230783;
			public const int ToolbarBack = 2131230784;
			public const int button_BeamSupport_Cantilever = 2131230785;
			public const int button_BeamSupport_FixedOneEnd = 2131230786;
			public const int button_BeamSupport_FixedTwoEnds = 2131230787;
			public const int button_BeamSupport_SimplySupported = 2131230788;
			public const int eng_column = 2131230789;
			public const int eng_others_hordy_blocks_figure = 2131230790;
			public const int eng_section_shear_picture = 2131230791;
			public const int fail = 2131230792;
			public const int figure_3d_cube = 2131230793;
			public const int figure_3d_cuboid = 2131230794;
			public const int figure_circle = 2131230795;
			public const int figure_circle_sector = 2131230796;
			public const int figure_circle_segment = 2131230797;
			public const int figure_isosceles_trapezoid = 2131230798;
			public const int figure_parallelogram = 2131230799;
			public const int figure_rectangle = 2131230800;
			public const int figure_regular_polygon = 2131230801;
			public const int figure_rhombus = 2131230802;
			public const int figure_right_triangle = 2131230803;
			public const int figure_square = 2131230804;
			public const int figure_trapezoid = 2131230805;
			public const int figure_triangle = 2131230806;
			public const int ic_SectionDesign_Circle = 2131230807;
			public const int ic_SectionDesign_Rect = 2131230808;
			public const int ic_SectionDesign_Tee = 2131230809;
			public const int ic_about = 2131230810;
			public const int ic_all = 2131230811;
			public const int ic_app_logo = 2131230812;
			public const int ic_calculator = 2131230813;
			public const int ic_chevron_left = 2131230814;
			public const int ic_delete = 2131230815;
			public const int ic_eng_analysis = 2131230816;
			public const int ic_eng_analysis_beam = 2131230817;
			public const int ic_eng_analysis_equivalent_beam_loads = 2131230818;
			public const int ic_eng_analysis_seismic_force = 2131230819;
			public const int ic_eng_dimensions = 2131230820;
			public const int ic_eng_dimensions_beams = 2131230821;
			public const int ic_eng_dimensions_one_way_slab = 2131230822;
			public const int ic_eng_dimensions_ribbed_slab = 2131230823;
			public const int ic_eng_dimensions_two_way_ribbed_slab = 2131230824;
			public const int ic_eng_dimensions_two_way_slab = 2131230825;
			public const int ic_eng_element_design = 2131230826;
			public const int ic_eng_element_design_column = 2131230827;
			public const int ic_eng_element_design_corbel = 2131230828;
			public const int ic_eng_element_design_isolated_footing = 2131230829;
			public const int ic_eng_element_design_slab_bending = 2131230830;
			public const int ic_eng_fixed_end_forces = 2131230831;
			public const int ic_eng_fixed_end_forces_concentrated_load = 2131230832;
			public const int ic_eng_fixed_end_forces_concentrated_moment = 2131230833;
			public const int ic_eng_fixed_end_forces_symmetrical_trapezoidal_load = 2131230834;
			public const int ic_eng_fixed_end_forces_trapezoidal_load = 2131230835;
			public const int ic_eng_fixed_end_forces_triangular_1_load = 2131230836;
			public const int ic_eng_fixed_end_forces_triangular_2_load = 2131230837;
			public const int ic_eng_fixed_end_forces_triangular_3_load = 2131230838;
			public const int ic_eng_fixed_end_forces_uniform_load = 2131230839;
			public const int ic_eng_fixed_end_forces_uniform_load_full_length = 2131230840;
			public const int ic_eng_others = 2131230841;
			public const int ic_eng_others_concrete_properties = 2131230842;
			public const int ic_eng_others_concrete_strength_correction = 2131230843;
			public const int ic_eng_others_hordy_blocks = 2131230844;
			public const int ic_eng_others_terms = 2131230845;
			public const int ic_eng_others_volume_weight = 2131230846;
			public const int ic_eng_section_design = 2131230847;
			public const int ic_eng_section_design_axial = 2131230848;
			public const int ic_eng_section_design_axial_bending = 2131230849;
			public const int ic_eng_section_design_bending = 2131230850;
			public const int ic_eng_section_design_shear = 2131230851;
			public const int ic_eng_section_properties = 2131230852;
			public const int ic_eng_section_properties_circle = 2131230853;
			public const int ic_eng_section_properties_circle_sector = 2131230854;
			public const int ic_eng_section_properties_circle_segment = 2131230855;
			public const int ic_eng_section_properties_csection = 2131230856;
			public const int ic_eng_section_properties_ellipse = 2131230857;
			public const int ic_eng_section_properties_hollow_rectangle = 2131230858;
			public const int ic_eng_section_properties_isection = 2131230859;
			public const int ic_eng_section_properties_isosceles_trapezoid = 2131230860;
			public const int ic_eng_section_properties_lsection = 2131230861;
			public const int ic_eng_section_properties_parabola = 2131230862;
			public const int ic_eng_section_properties_parallelogram = 2131230863;
			public const int ic_eng_section_properties_quarter_circle = 2131230864;
			public const int ic_eng_section_properties_quarter_circular_spandrel = 2131230865;
			public const int ic_eng_section_properties_rectangle = 2131230866;
			public const int ic_eng_section_properties_ring = 2131230867;
			public const int ic_eng_section_properties_semi_circle = 2131230868;
			public const int ic_eng_section_properties_trapezoid = 2131230869;
			public const int ic_eng_section_properties_triangle = 2131230870;
			public const int ic_eng_section_properties_tsection = 2131230871;
			public const int ic_eng_section_properties_zsection = 2131230872;
			public const int ic_eng_steel_bars = 2131230873;
			public const int ic_eng_steel_bars_bar_calculator = 2131230874;
			public const int ic_eng_steel_bars_bar_table = 2131230875;
			public const int ic_eng_steel_bars_bars_count = 2131230876;
			public const int ic_eng_steel_bars_bars_weight = 2131230877;
			public const int ic_eng_steel_bars_mesh_weight = 2131230878;
			public const int ic_eng_steel_bars_stirrups_calculator = 2131230879;
			public const int ic_engineering = 2131230880;
			public const int ic_expand_more = 2131230881;
			public const int ic_favourite = 2131230882;
			public const int ic_gift = 2131230883;
			public const int ic_insert_after = 2131230884;
			public const int ic_insert_before = 2131230885;
			public const int ic_math = 2131230886;
			public const int ic_math_algebra = 2131230887;
			public const int ic_math_algebra_fraction = 2131230888;
			public const int ic_math_algebra_gcd_lcm = 2131230889;
			public const int ic_math_algebra_prime_factors = 2131230890;
			public const int ic_math_analytic_geometry = 2131230891;
			public const int ic_math_analytic_geometry_distance_point_to_line = 2131230892;
			public const int ic_math_analytic_geometry_distance_two_points = 2131230893;
			public const int ic_math_analytic_geometry_intersection_line_and_circle = 2131230894;
			public const int ic_math_analytic_geometry_intersection_two_circles = 2131230895;
			public const int ic_math_analytic_geometry_intersection_two_lines = 2131230896;
			public const int ic_math_analytic_geometry_irregular_polygon = 2131230897;
			public const int ic_math_equations = 2131230898;
			public const int ic_math_equations_N_degree = 2131230899;
			public const int ic_math_equations_system_of_equations = 2131230900;
			public const int ic_math_geometry = 2131230901;
			public const int ic_math_geometry_3d = 2131230902;
			public const int ic_math_geometry_3d_cone = 2131230903;
			public const int ic_math_geometry_3d_conical_frustum = 2131230904;
			public const int ic_math_geometry_3d_cube = 2131230905;
			public const int ic_math_geometry_3d_cuboid = 2131230906;
			public const int ic_math_geometry_3d_cylinder = 2131230907;
			public const int ic_math_geometry_3d_pyramid = 2131230908;
			public const int ic_math_geometry_3d_pyramidal_frustum = 2131230909;
			public const int ic_math_geometry_3d_regular_prism = 2131230910;
			public const int ic_math_geometry_3d_sphere = 2131230911;
			public const int ic_math_geometry_3d_spherical_cap = 2131230912;
			public const int ic_math_geometry_circle = 2131230913;
			public const int ic_math_geometry_circle_sector = 2131230914;
			public const int ic_math_geometry_circle_segment = 2131230915;
			public const int ic_math_geometry_ellipse = 2131230916;
			public const int ic_math_geometry_isosceles_trapezoid = 2131230917;
			public const int ic_math_geometry_parabola = 2131230918;
			public const int ic_math_geometry_parallelogram = 2131230919;
			public const int ic_math_geometry_quadratic_irregular = 2131230920;
			public const int ic_math_geometry_rectangle = 2131230921;
			public const int ic_math_geometry_regular_polygon = 2131230922;
			public const int ic_math_geometry_rhombus = 2131230923;
			public const int ic_math_geometry_right_triangle = 2131230924;
			public const int ic_math_geometry_square = 2131230925;
			public const int ic_math_geometry_trapezoid = 2131230926;
			public const int ic_math_geometry_triangle = 2131230927;
			public const int ic_menu = 2131230928;
			public const int ic_options = 2131230929;
			public const int ic_purchase = 2131230930;
			public const int ic_recent = 2131230931;
			public const int ic_share = 2131230932;
			public const int ic_star_checked = 2131230933;
			public const int ic_star_unchecked = 2131230934;
			public const int ic_trial_period = 2131230935;
			public const int ic_units = 2131230936;
			public const int ic_units_common = 2131230937;
			public const int ic_units_common_angles = 2131230938;
			public const int ic_units_common_area = 2131230939;
			public const int ic_units_common_length = 2131230940;
			public const int ic_units_common_second_moment_of_area = 2131230941;
			public const int ic_units_common_time = 2131230942;
			public const int ic_units_common_volume = 2131230943;
			public const int ic_units_engineering = 2131230944;
			public const int ic_units_engineering_density = 2131230945;
			public const int ic_units_engineering_energy = 2131230946;
			public const int ic_units_engineering_force = 2131230947;
			public const int ic_units_engineering_mass = 2131230948;
			public const int ic_units_engineering_moment = 2131230949;
			public const int ic_units_engineering_moment_of_inertia = 2131230950;
			public const int ic_units_engineering_power = 2131230951;
			public const int ic_units_engineering_stress = 2131230952;
			public const int ic_units_engineering_uniform_force = 2131230953;
			public const int ic_units_engineering_volume_weight = 2131230954;
			public const int ic_units_motion = 2131230955;
			public const int ic_units_motion_acceleration = 2131230956;
			public const int ic_units_motion_speed = 2131230957;
			public const int ic_vote = 2131230958;
			public const int img_ED_Corbel = 2131230959;
			public const int img_ED_IsolatedFooting = 2131230960;
			public const int tool_sectiondesign_axial_circ_longit = 2131230961;
			public const int tool_sectiondesign_axial_circ_spiral = 2131230962;
			public const int tool_sectiondesign_axial_rect = 2131230963;
			static Drawable() { global::Android.Runtime.ResourceIdManager.UpdateIdValues(); }
			private Drawable() { }
		}
		
		public partial class Id
		{
			public const int MathDataPointsConnectorXtitled = 2131296256;
			public const int MathGeometingToolStatus = 2131296257;
			public const int MathGeometryCardView = 2131296258;
			public const int MathGeometryContent = 2131296259;
			public const int MnuTFClearData = 2131296260;
			public const int MnuTFFavourite = 2131296261;
			public const int MnuTFFillDefaultData = 2131296262;
			public const int MnuTFHelp = 2131296263;
			public const int TestToolCmbSearchProperty = 2131296264;
			public const int action_search = 2131296265;
			public const int btnActivate = 2131296266;
			public const int btnCall = 2131296267;
			public const int btnCancel = 2131296268;
			public const int btnClose = 2131296269;
			public const int btnDialog = 2131296270;
			public const int btnDrawDiagram = 2131296271;
			public const int btnEmail = 2131296272;
			public const int btnFacebook = 2131296273;
			public const int btnGetPro = 2131296274;
			public const int btnLinkedIn = 2131296275;
			public const int btnMobile = 2131296276;
			public const int btnOK = 2131296277;
			public const int btnQUAVEBEXBeam = 2131296278;
			public const int btnQUAVEBEXColumn = 2131296279;
			public const int btnQUAVEBEXDetailing = 2131296280;
			public const int btnQUAVEBEXQuake = 2131296281;
			public const int btnSite = 2131296282;
			public const int btnSms = 2131296283;
			public const int btnStore = 2131296284;
			public const int btnWebsite = 2131296285;
			public const int btnWhatsApp = 2131296286;
			public const int btnYoutube = 2131296287;
			public const int cardContinuity = 2131296288;
			public const int cardDiagram = 2131296289;
			public const int cardResult = 2131296290;
			public const int chkAccidentalEcc = 2131296291;
			public const int chkAutoCalcDim = 2131296292;
			public const int chkBottom = 2131296293;
			public const int chkChecked = 2131296294;
			public const int chkDropPanel = 2131296295;
			public const int chkFcValue = 2131296296;
			public const int chkLeft = 2131296297;
			public const int chkMinimumN = 2131296298;
			public const int chkRight = 2131296299;
			public const int chkTop = 2131296300;
			public const int chkUseTwoDia = 2131296301;
			public const int cmbAge = 2131296302;
			public const int cmbAutoMaxDia = 2131296303;
			public const int cmbAutoMinDia = 2131296304;
			public const int cmbAxesDistance = 2131296305;
			public const int cmbBarCount = 2131296306;
			public const int cmbBeamSupports = 2131296307;
			public const int cmbBeamType = 2131296308;
			public const int cmbBeta = 2131296309;
			public const int cmbCalculationMode = 2131296310;
			public const int cmbCementType = 2131296311;
			public const int cmbCity = 2131296312;
			public const int cmbCount = 2131296313;
			public const int cmbCt = 2131296314;
			public const int cmbDegree = 2131296315;
			public const int cmbDia = 2131296316;
			public const int cmbDia1 = 2131296317;
			public const int cmbDia2 = 2131296318;
			public const int cmbListSpinner = 2131296319;
			public const int cmbManualDia1 = 2131296320;
			public const int cmbManualDia2 = 2131296321;
			public const int cmbMethod = 2131296322;
			public const int cmbOptions = 2131296323;
			public const int cmbPosition = 2131296324;
			public const int cmbReinfType = 2131296325;
			public const int cmbSectionType = 2131296474;
			public const int cmbShape = 2131296326;
			public const int cmbSiteClass = 2131296327;
			public const int cmbSize = 2131296328;
			public const int cmbSoilProfile = 2131296329;
			public const int cmbSourceType = 2131296330;
			public const int cmbStory = 2131296331;
			public const int cmbStructureType = 2131296332;
			public const int cmbSupportType = 2131296333;
			public const int cmbZone = 2131296334;
			public const int cmb_tou_tcu = 2131296335;
			public const int concrete_materials = 2131296336;
			public const int crdFig = 2131296337;
			public const int ctlDiagram = 2131296338;
			public const int ctlDiagrams = 2131296339;
			public const int ctlEquation = 2131296340;
			public const int ctlMaterials = 2131296504;
			public const int ctlSpectrum = 2131296341;
			public const int ctlStatus = 2131296506;
			public const int ctlSystem = 2131296342;
			public const int editTextAndroidId = 2131296343;
			public const int editTextImei = 2131296344;
			public const int editTextMobileCode = 2131296345;
			public const int editTextModel = 2131296346;
			public const int editTextOsSerial = 2131296347;
			public const int figure = 2131296348;
			public const int figureControl = 2131296349;
			public const int frmPlace = 2131296350;
			public const int grdBars = 2131296351;
			public const int grdResult = 2131296352;
			public const int grdSpans = 2131296353;
			public const int grdStories = 2131296354;
			public const int grpIBC = 2131296355;
			public const int grpUBC = 2131296356;
			public const int grpZone4 = 2131296357;
			public const int ibtnBuildingDelete = 2131296358;
			public const int ibtnBuildingInsertAfter = 2131296359;
			public const int ibtnBuildingInsertBefore = 2131296360;
			public const int ibtnDelete = 2131296361;
			public const int ibtnInsertAfter = 2131296362;
			public const int ibtnInsertBefore = 2131296363;
			public const int imgCardFigure = 2131296364;
			public const int imgExpander = 2131296365;
			public const int imgFigure = 2131296581;
			public const int imgIcon = 2131296366;
			public const int imgTool = 2131296367;
			public const int img_figure = 2131296368;
			public const int inputLayout = 2131296369;
			public const int layInput = 2131296370;
			public const int layResult = 2131296371;
			public const int layoutBuildingRows = 2131296372;
			public const int layoutDecimal = 2131296373;
			public const int layoutDrawer = 2131296374;
			public const int layoutFraction = 2131296375;
			public const int layoutItems = 2131296376;
			public const int layoutSlenderResult = 2131296377;
			public const int lblArea = 2131296378;
			public const int lblBarsSchedulerCountValue = 2131296379;
			public const int lblBarsSchedulerDbValue = 2131296380;
			public const int lblBarsSchedulerForceValue = 2131296381;
			public const int lblBarsSchedulerIDValue = 2131296382;
			public const int lblBarsSchedulerLengthValue = 2131296383;
			public const int lblBarsSchedulerMomentValue = 2131296384;
			public const int lblBarsSchedulerShearValue = 2131296385;
			public const int lblBarsSchedulerWeightValue = 2131296386;
			public const int lblDL = 2131296387;
			public const int lblForce = 2131296388;
			public const int lblHeight = 2131296389;
			public const int lblID = 2131296390;
			public const int lblInstalledVersion = 2131296391;
			public const int lblLL = 2131296392;
			public const int lblLength = 2131296393;
			public const int lblLevel = 2131296394;
			public const int lblLicense = 2131296395;
			public const int lblMoment = 2131296396;
			public const int lblNewVersion = 2131296397;
			public const int lblResult = 2131296398;
			public const int lblResultInfo = 2131296399;
			public const int lblSectionTypeInfo = 2131296400;
			public const int lblShear = 2131296401;
			public const int lblSteelArea = 2131296402;
			public const int lblText = 2131296403;
			public const int lblTitle = 2131296404;
			public const int lblTitleSpinner = 2131296405;
			public const int lblTotalWeight = 2131296406;
			public const int lblUnit = 2131296407;
			public const int lblVersion = 2131296408;
			public const int lblVolumeWeight = 2131296409;
			public const int lblWeight = 2131296410;
			public const int lst = 2131296411;
			public const int lstNavigation = 2131296412;
			public const int lstResults = 2131296413;
			public const int lytInputs = 2131296414;
			public const int numA = 2131296755;
			public const int numAh_out = 2131296415;
			public const int numArea = 2131296416;
			public const int numAreaPerMeter = 2131296417;
			public const int numAs1_in = 2131296418;
			public const int numAs1_out = 2131296762;
			public const int numAsAdditional_out = 2131296763;
			public const int numAsExist_in = 2131296764;
			public const int numAsL = 2131296419;
			public const int numAsL_m = 2131296420;
			public const int numAsRatio_out = 2131296421;
			public const int numAsTotal_out = 2131296768;
			public const int numAsW = 2131296422;
			public const int numAsW_m = 2131296423;
			public const int numAs_in = 2131296424;
			public const int numAs_out = 2131296425;
			public const int numAsmax_out = 2131296771;
			public const int numAsmin_out = 2131296772;
			public const int numAsp_out = 2131296426;
			public const int numAspbar_out = 2131296427;
			public const int numAv = 2131296428;
			public const int numB = 2131296784;
			public const int numBeta = 2131296429;
			public const int numBf = 2131296430;
			public const int numCL = 2131296431;
			public const int numCW = 2131296432;
			public const int numCa = 2131296433;
			public const int numCantilever = 2131296434;
			public const int numCount = 2131296435;
			public const int numCt = 2131296436;
			public const int numCv = 2131296437;
			public const int numD = 2131296438;
			public const int numD1 = 2131296794;
			public const int numDL = 2131296439;
			public const int numDelta = 2131296440;
			public const int numDeltaM2 = 2131296441;
			public const int numDf = 2131296442;
			public const int numDistance = 2131296443;
			public const int numEc = 2131296444;
			public const int numEco = 2131296445;
			public const int numExtraW = 2131296446;
			public const int numFa = 2131296447;
			public const int numFc = 2131296448;
			public const int numFc28 = 2131296449;
			public const int numFcCubic = 2131296450;
			public const int numFcb = 2131296451;
			public const int numFct = 2131296452;
			public const int numFt = 2131296453;
			public const int numFv = 2131296454;
			public const int numG = 2131296455;
			public const int numGamma = 2131296456;
			public const int numH = 2131296817;
			public const int numHeight = 2131296457;
			public const int numI = 2131296458;
			public const int numIx = 2131296459;
			public const int numIx1 = 2131296460;
			public const int numIx1y1 = 2131296461;
			public const int numIxy = 2131296462;
			public const int numIy = 2131296463;
			public const int numIy1 = 2131296464;
			public const int numJ = 2131296465;
			public const int numJ1 = 2131296466;
			public const int numKe = 2131296467;
			public const int numL = 2131296468;
			public const int numL0 = 2131296469;
			public const int numL1 = 2131296831;
			public const int numL2 = 2131296832;
			public const int numLL = 2131296470;
			public const int numLamda = 2131296471;
			public const int numLength = 2131296472;
			public const int numLengthX = 2131296473;
			public const int numLengthY = 2131296475;
			public const int numLevel = 2131296476;
			public const int numLoadFactor = 2131296477;
			public const int numM2 = 2131296478;
			public const int numM_in = 2131296846;
			public const int numM_out = 2131296847;
			public const int numM_test = 2131296479;
			public const int numMa = 2131296480;
			public const int numMatFc = 2131296481;
			public const int numMatFey = 2131296482;
			public const int numMatFy = 2131296483;
			public const int numMatFyReduced = 2131296484;
			public const int numMatFyp = 2131296485;
			public const int numMb = 2131296486;
			public const int numMinThickness = 2131296487;
			public const int numMinThicknessInner = 2131296488;
			public const int numMinThicknessOuter = 2131296489;
			public const int numMpos = 2131296490;
			public const int numN_in = 2131296491;
			public const int numN_out = 2131296492;
			public const int numN_test = 2131296493;
			public const int numNa = 2131296494;
			public const int numNu = 2131296495;
			public const int numNv = 2131296496;
			public const int numOmega_out = 2131296497;
			public const int numOneEnd = 2131296498;
			public const int numOverlap = 2131296499;
			public const int numPc = 2131296500;
			public const int numPeriod = 2131296501;
			public const int numR = 2131296502;
			public const int numRa = 2131296503;
			public const int numRadius = 2131296505;
			public const int numRatio_in = 2131296507;
			public const int numRatio_out = 2131296508;
			public const int numRb = 2131296509;
			public const int numRx = 2131296510;
			public const int numRx1 = 2131296511;
			public const int numRy = 2131296512;
			public const int numRy1 = 2131296513;
			public const int numS = 2131296514;
			public const int numS1 = 2131296515;
			public const int numSS = 2131296516;
			public const int numSigma = 2131296517;
			public const int numSimple = 2131296518;
			public const int numStep = 2131296519;
			public const int numTf = 2131296520;
			public const int numTotalAs_out = 2131296521;
			public const int numTotalWeight = 2131296522;
			public const int numTwoEnds = 2131296523;
			public const int numV = 2131296524;
			public const int numV_in = 2131296525;
			public const int numVa = 2131296526;
			public const int numVb = 2131296527;
			public const int numVmax = 2131296528;
			public const int numVmin = 2131296529;
			public const int numW = 2131296891;
			public const int numW1M = 2131296892;
			public const int numW1V = 2131296893;
			public const int numW2M = 2131296894;
			public const int numW2V = 2131296895;
			public const int numWeight = 2131296530;
			public const int numX = 2131296531;
			public const int numXc = 2131296532;
			public const int numXpos = 2131296533;
			public const int numYc = 2131296534;
			public const int num_Ast = 2131296535;
			public const int num_Astmin = 2131296536;
			public const int num_Shear = 2131296537;
			public const int num_a = 2131296538;
			public const int num_b = 2131296539;
			public const int num_d1 = 2131296540;
			public const int num_h = 2131296541;
			public const int num_s = 2131296542;
			public const int num_tcu = 2131296543;
			public const int num_tou = 2131296544;
			public const int num_tu = 2131296545;
			public const int num_tumax = 2131296546;
			public const int pntCenter = 2131296547;
			public const int rdoDecimal = 2131296548;
			public const int rdoFraction = 2131296549;
			public const int rdoOneMesh = 2131296550;
			public const int rdoTwoMeshes = 2131296551;
			public const int resultStatus = 2131296552;
			public const int root = 2131296553;
			public const int rootScene = 2131296554;
			public const int search = 2131296555;
			public const int sepMpos = 2131296556;
			public const int snackbar_text = 2131296557;
			public const int textView_info1 = 2131296558;
			public const int toolBar = 2131296559;
			public const int tvTitle = 2131296560;
			public const int txt1 = 2131296561;
			public const int txt2 = 2131296562;
			public const int txtActivationCode = 2131296563;
			public const int txtActivationNumber = 2131296564;
			public const int txtDecimal = 2131296565;
			public const int txtDenominator = 2131296566;
			public const int txtEquation = 2131296567;
			public const int txtExtra = 2131296568;
			public const int txtFactors = 2131296569;
			public const int txtGCD = 2131296570;
			public const int txtLCM = 2131296571;
			public const int txtManualNo1 = 2131296572;
			public const int txtManualNo2 = 2131296573;
			public const int txtMaxCount = 2131296574;
			public const int txtMinCount = 2131296575;
			public const int txtMobileCode = 2131296576;
			public const int txtName = 2131296577;
			public const int txtNo = 2131296578;
			public const int txtNo1 = 2131296579;
			public const int txtNo2 = 2131296580;
			public const int txtNumber = 2131296582;
			public const int txtNumerator = 2131296583;
			public const int txtResultDecimal = 2131296584;
			public const int txtResultFraction = 2131296585;
			public const int txtRoots = 2131296586;
			public const int txtSolution = 2131296587;
			public const int txtToolTitle = 2131296588;
			public const int txtUserNumber = 2131296589;
			public const int txtValue = 2131296590;
			public const int txtWeight32_35 = 2131296591;
			public const int txtWeight35_38 = 2131296592;
			public const int txtX = 2131296593;
			public const int txtY = 2131296594;
			public const int unit_editText = 2131296595;
			public const int unit_textView = 2131296596;
			public const int vgNewGiftBadge = 2131296597;
			public const int vgProVersionWaringStore = 2131296598;
			public const int vgSectionType = 2131296599;
			public const int vgTrialVersionBadge = 2131296600;
			public const int wv = 2131296601;
			static Id() { global::Android.Runtime.ResourceIdManager.UpdateIdValues(); }
			private Id() { }
		}
		
		public partial class Layout
		{
			public const int AnalyticGeometryCircleControl = 2131492864;
			public const int AnalyticGeometryPointLayout = 2131492865;
			public const int BarsWeightInputGrid_CardView_layout = 2131492866;
			public const int BarsWeightInputRow_layout = 2131492867;
			public const int BarsWeightResultGridLayout = 2131492868;
			public const int BarsWeightResultRowLayout = 2131492869;
			public const int CheckedNumericLayout = 2131492870;
			public const int ConcreteMaterialsLayout = 2131492871;
			public const int ContinuousBeamGridLayout = 2131492872;
			public const int ContinuousBeamRowLayout = 2131492873;
			public const int EmtyFavouriteTools = 2131492874;
			public const int EngElementDesign_Corbel = 2131492875;
			public const int EngElementDesign_IsolatedFooting = 2131492876;
			public const int EngOthersHordyBlocksFragment = 2131492877;
			public const int EngOthersTermsFragment = 2131492878;
			public const int EngSteelBarsMeshWeight_Layout = 2131492879;
			public const int Eng_SectionProperties = 2131492880;
			public const int Eng_SteelBars_BarsCount = 2131492881;
			public const int Eng_SteelBars_BarsWeight = 2131492882;
			public const int FigureCardViewLayout = 2131492883;
			public const int FragmentEngSteelBarsBarCalculator = 2131492884;
			public const int FragmentEngSteelBarsStirrupsCalculator = 2131492885;
			public const int InfoLayout = 2131492886;
			public const int NDegreeEquationChildEditText = 2131492887;
			public const int PointsGridLayout = 2131492888;
			public const int SeismicBuildingGridLayout = 2131492889;
			public const int SeismicBuildingRowLayout = 2131492890;
			public const int SeismicResultGridLayout = 2131492891;
			public const int SeismicResultRowLayout = 2131492892;
			public const int SystemOfEquationValueLayout = 2131492893;
			public const int TitleDropdownListLayout = 2131492894;
			public const int Tool_EngElementDesignShearWall = 2131492895;
			public const int Tool_EngSectionDesignBending = 2131492896;
			public const int Tool_EngSectionDesignTorsion = 2131492897;
			public const int Tool_MathAlgebraFraction = 2131492898;
			public const int Tool_MathAlgebraGCDLCM = 2131492899;
			public const int Tool_MathAlgebraPrimeFactors = 2131492900;
			public const int Tool_MathEquationsNDegree = 2131492901;
			public const int Tool_MathEquationsSystemOfEquations = 2131492902;
			public const int _1Column4TextLayout = 2131492903;
			public const int _2Texts = 2131492904;
			public const int _3Texts = 2131492905;
			public const int activity_about = 2131492906;
			public const int activity_about_quavebex = 2131492907;
			public const int activity_download_update = 2131492908;
			public const int activity_get_gift = 2131492909;
			public const int activity_main = 2131492910;
			public const int activity_purchase = 2131492911;
			public const int activity_test_version_activation = 2131492912;
			public const int dialog_choose_bars_area = 2131492913;
			public const int dialog_pro_tool = 2131492914;
			public const int eng_section_design_shear_fragment = 2131492915;
			public const int fmt_eng_analysis_continuous_beam = 2131492916;
			public const int fmt_eng_analysis_seismic_force = 2131492917;
			public const int frag_tool_section_design_axial = 2131492918;
			public const int fragment_EngSectionDesignAxialBending = 2131492919;
			public const int fragment_engOthersConcreteStrengthCorrection = 2131492920;
			public const int fragment_eng_analysis_equivalent_beam_loads = 2131493043;
			public const int fragment_eng_dimensions_onewayslab = 2131492921;
			public const int fragment_eng_dimensions_ribbedslab = 2131492922;
			public const int fragment_eng_dimensions_twowayribbedslab = 2131492923;
			public const int fragment_eng_dimensions_twowayslab = 2131492924;
			public const int fragment_eng_element_design_slab_bending = 2131493054;
			public const int fragment_eng_others_concretepropertes = 2131492925;
			public const int fragment_eng_steelbars_bartable = 2131492926;
			public const int fragment_engineering_singlecalc = 2131492927;
			public const int fragment_math_geometry = 2131492928;
			public const int fragment_test_tool = 2131492929;
			public const int include_navigation_item = 2131492930;
			public const int layout_analytic_geometry = 2131492931;
			public const int layout_image_text_listitem = 2131492932;
			public const int layout_toolbar_frame = 2131492933;
			public const int numericWithUnit = 2131492934;
			public const int template_unit = 2131492935;
			public const int tool_eng_dimensions_beams = 2131492936;
			public const int tool_eng_element_design_column = 2131492937;
			static Layout() { global::Android.Runtime.ResourceIdManager.UpdateIdValues(); }
			private Layout() { }
		}
		
		public partial class Menu
		{
			public const int MainMenu = 2131558400;
			public const int menu_tool_fragment = 2131558401;
			static Menu() { global::Android.Runtime.ResourceIdManager.UpdateIdValues(); }
			private Menu() { }
		}
		
		public partial class String
		{
			public const int AppImportantMessage = 2131755825;
			public const int InfoInvalidDemensions = 2131755826;
			public const int InfoResultOK = 2131755827;
			public const int LabelArea = 2131755828;
			public const int LabelStatusInputAtLeast = 2131755829;
			public const int LabelStatusOK = 2131755830;
			public const int LabelVolume = 2131755831;
			public const int LoadCase = 2131755832;
			public const int Loc_Close = 2131755833;
			public const int Loc_Get_Pro = 2131755834;
			public const int Loc_TrialPeriod_Message = 2131755835;
			public const int Message_Dimensions_Not_Valid = 2131755836;
			public const int Message_MissingRequiredValues = 2131755837;
			public const int Message_Steel_More_Than_Maximum = 2131755838;
			public const int Messages_MissingValues = 2131755839;
			public const int Messages_Waiting = 2131755840;
			public const int MinimumThicknessInner = 2131755841;
			public const int MinimumThicknessOuter = 2131755842;
			public const int Msg_ED_Corbel_ResultOK = 2131755843;
			public const int Msg_ED_Corbel_SmallSection = 2131755844;
			public const int Msg_ED_NotValidDimensions = 2131755845;
			public const int Msg_Empty = 2131755846;
			public const int Msg_No = 2131755847;
			public const int Msg_Yes = 2131755848;
			public const int Result_Accepted = 2131755849;
			public const int Result_Info_Section_Small = 2131755850;
			public const int Search = 2131755851;
			public const int TestVersionExpiredMessage = 2131755852;
			public const int Unit_MetricSystemGF = 2131755853;
			public const int Unit_SIExtensions = 2131755854;
			public const int Units_StandardMillimitre2 = 2131755855;
			public const int Units_StandardMillimitre3 = 2131755856;
			public const int Units_StandardMillimitre4 = 2131755857;
			public const int area = 2131755858;
			public const int common_InputsOKMsg = 2131755859;
			public const int common_MissingInputsMsg = 2131755860;
			public const int common_NotValidInputMsg = 2131755861;
			public const int distance = 2131755862;
			public const int errXMissedRequiredParameter = 2131755863;
			public const int geometry_area = 2131755864;
			public const int geometry_basearea = 2131755865;
			public const int geometry_lateralarea = 2131755866;
			public const int geometry_perimeter = 2131755867;
			public const int geometry_volume = 2131755868;
			public const int headerInfo = 2131755869;
			public const int messageChickOurNewGift = 2131755870;
			public const int messageEnterData = 2131755871;
			public const int message_CheckDimensions = 2131755872;
			public const int message_ResultOK = 2131755873;
			public const int message_Specification_SI_7d_2d_1_3 = 2131755874;
			public const int message_Specification_SI_7d_4_2_a = 2131755875;
			public const int message_Specification_SI_7d_4_3 = 2131755876;
			public const int msg_adequate_result = 2131755877;
			public const int msg_full_input = 2131755878;
			public const int msg_not_valid_dimensions = 2131755879;
			public const int msg_small_slenderness = 2131755880;
			public const int msg_unknown_design_case = 2131755881;
			public const int num_As = 2131755882;
			public const int num_As_Circle = 2131755883;
			public const int okCalcFinishedWithNoErrors = 2131755884;
			public const int perimeter = 2131755885;
			public const int result_status_NotValidDimensions = 2131755886;
			public const int result_status_ResultOK = 2131755887;
			public const int result_status_UnknownError = 2131755888;
			public const int result_status_missing_values = 2131755889;
			public const int status_error = 2131755890;
			public const int status_ready = 2131755891;
			public const int txtInvalidInputValue = 2131755892;
		}
		
		public partial class Style
		{
			public const int AppTheme = 2131820544;
			public const int CardViewTitleAppearance = 2131820545;
			public const int EvleTix_Splash = 2131820546;
			static Style() { global::Android.Runtime.ResourceIdManager.UpdateIdValues(); }
			private Style() { }
		}
		
		public partial class Styleable
		{
			public static int[] AnalyticGeometryCircle = new int[] { 2130968581, 2130968586, 2130968587, 2130968594 };
			public const int AnalyticGeometryCircle_isReadOnly = 0;
			public const int AnalyticGeometryCircle_titleWeight = 1;
			public const int AnalyticGeometryCircle_titleWidth = 2;
			public const int AnalyticGeometryCircle_valueWeight = 3;
			public static int[] AnalyticGeometryPoint = new int[] { 2130968584 };
			public const int AnalyticGeometryPoint_title = 0;
			public static int[] FigureCardView = new int[] { 2130968580 };
			public const int FigureCardView_imageSrc = 0;
			public static int[] NumericWithUnit = new int[] { 2130968576, 2130968577, 2130968578, 2130968579, 2130968582, 2130968583, 2130968584, 2130968585, 2130968586, 2130968587, 2130968588, 2130968589, 2130968590, 2130968591, 2130968592, 2130968594 };
			public const int NumericWithUnit_allowNegative = 0;
			public const int NumericWithUnit_allowZero = 1;
			public const int NumericWithUnit_buttonType = 2;
			public const int NumericWithUnit_hint = 3;
			public const int NumericWithUnit_readOnly = 4;
			public const int NumericWithUnit_textGravity = 5;
			public const int NumericWithUnit_title = 6;
			public const int NumericWithUnit_titleVisible = 7;
			public const int NumericWithUnit_titleWeight = 8;
			public const int NumericWithUnit_titleWidth = 9;
			public const int NumericWithUnit_unitOverride = 10;
			public const int NumericWithUnit_unitType = 11;
			public const int NumericWithUnit_unitVisible = 12;
			public const int NumericWithUnit_unitWeight = 13;
			public const int NumericWithUnit_unitWidth = 14;
			public const int NumericWithUnit_valueWeight = 15;
			public static int[] TitledSpinner = new int[] { 2130968584, 2130968585, 2130968586, 2130968587, 2130968593, 2130968594 };
			public const int TitledSpinner_title = 0;
			public const int TitledSpinner_titleVisible = 1;
			public const int TitledSpinner_titleWeight = 2;
			public const int TitledSpinner_titleWidth = 3;
			public const int TitledSpinner_valueAutospace = 4;
			public const int TitledSpinner_valueWeight = 5;
			static Styleable() { global::Android.Runtime.ResourceIdManager.UpdateIdValues(); }
			private Styleable() { }
		}
		
		public partial class Xml
		{
			public const int root_preferences = 2131886080;
			static Xml() { global::Android.Runtime.ResourceIdManager.UpdateIdValues(); }
			private Xml() { }
		}
	}
}
#pragma warning restore 1591
