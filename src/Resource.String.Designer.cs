#pragma warning disable 1591

namespace EvleTix {
	
	
	public partial class Resource {
		
		public partial class String {
			
			public const int abc_action_bar_home_description = 2131755650;
			
			public const int abc_action_bar_up_description = 2131755651;
			
			public const int abc_action_menu_overflow_description = 2131755652;
			
			public const int abc_action_mode_done = 2131755653;
			
			public const int abc_activitychooserview_choose_application = 2131755655;
			
			public const int abc_activity_chooser_view_see_all = 2131755654;
			
			public const int abc_capital_off = 2131755656;
			
			public const int abc_capital_on = 2131755657;
			
			public const int abc_menu_alt_shortcut_label = 2131755658;
			
			public const int abc_menu_ctrl_shortcut_label = 2131755659;
			
			public const int abc_menu_delete_shortcut_label = 2131755660;
			
			public const int abc_menu_enter_shortcut_label = 2131755661;
			
			public const int abc_menu_function_shortcut_label = 2131755662;
			
			public const int abc_menu_meta_shortcut_label = 2131755663;
			
			public const int abc_menu_shift_shortcut_label = 2131755664;
			
			public const int abc_menu_space_shortcut_label = 2131755665;
			
			public const int abc_menu_sym_shortcut_label = 2131755666;
			
			public const int abc_prepend_shortcut_label = 2131755667;
			
			public const int abc_searchview_description_clear = 2131755669;
			
			public const int abc_searchview_description_query = 2131755670;
			
			public const int abc_searchview_description_search = 2131755671;
			
			public const int abc_searchview_description_submit = 2131755672;
			
			public const int abc_searchview_description_voice = 2131755673;
			
			public const int abc_search_hint = 2131755668;
			
			public const int abc_shareactionprovider_share_with = 2131755674;
			
			public const int abc_shareactionprovider_share_with_application = 2131755675;
			
			public const int abc_toolbar_collapse_description = 2131755676;
			
			public const int About_App_Description = 2131755008;
			
			public const int About_Developer = 2131755009;
			
			public const int About_Developer_Name = 2131755010;
			
			public const int About_Email = 2131755011;
			
			public const int About_Facebook = 2131755012;
			
			public const int About_QUAVEBEXBeam1 = 2131755013;
			
			public const int About_QUAVEBEXBeam2 = 2131755014;
			
			public const int About_QUAVEBEXBeam3 = 2131755015;
			
			public const int About_QUAVEBEXBeam_Title = 2131755016;
			
			public const int About_QUAVEBEXColumn1 = 2131755017;
			
			public const int About_QUAVEBEXColumn2 = 2131755018;
			
			public const int About_QUAVEBEXColumn_Title = 2131755019;
			
			public const int About_QUAVEBEXDetailing1 = 2131755020;
			
			public const int About_QUAVEBEXDetailing2 = 2131755021;
			
			public const int About_QUAVEBEXDetailing_Title = 2131755022;
			
			public const int About_QUAVEBEXQuake1 = 2131755023;
			
			public const int About_QUAVEBEXQuake2 = 2131755024;
			
			public const int About_QUAVEBEXQuake_Title = 2131755025;
			
			public const int About_License = 2131755026;
			
			public const int About_LicenseFree = 2131755027;
			
			public const int About_LicensePro = 2131755028;
			
			public const int About_LinkedIn = 2131755029;
			
			public const int About_Mobile = 2131755030;
			
			public const int About_MoreInfo = 2131755031;
			
			public const int About_OtherApps = 2131755032;
			
			public const int About_OtherAppsDesc = 2131755033;
			
			public const int About_Version = 2131755034;
			
			public const int About_Website = 2131755035;
			
			public const int About_Youtube = 2131755036;
			
			public const int AccelerationPara = 2131755037;
			
			public const int AccidentalEccFactor = 2131755038;
			
			public const int Activation0 = 2131755039;
			
			public const int Activation1 = 2131755040;
			
			public const int Activation2 = 2131755041;
			
			public const int Activation3 = 2131755042;
			
			public const int Activation4 = 2131755043;
			
			public const int Activation5 = 2131755044;
			
			public const int Activation6 = 2131755045;
			
			public const int Activation7 = 2131755046;
			
			public const int Activation8 = 2131755047;
			
			public const int Activation9 = 2131755048;
			
			public const int ActivationRemove1 = 2131755049;
			
			public const int ActivationRemove2 = 2131755050;
			
			public const int ActivationRemove3 = 2131755051;
			
			public const int ActivationRemove4 = 2131755052;
			
			public const int ActivationRemove5 = 2131755053;
			
			public const int ActivationRemove6 = 2131755054;
			
			public const int AdditionalSteel = 2131755055;
			
			public const int AdditionalSteelDesc = 2131755056;
			
			public const int AmplifiedMoment = 2131755057;
			
			public const int androidx_startup = 2131755677;
			
			public const int appbar_scrolling_view_behavior = 2131755678;
			
			public const int AppDescription = 2131755058;
			
			public const int ApplicationName = 2131755059;
			
			public const int ApplicationNameFull = 2131755060;
			
			public const int geometry_arclength = 2131755061;
			
			public const int Area = 2131755062;
			
			public const int AutoCalculate = 2131755063;
			
			public const int AutoSelection = 2131755064;
			
			public const int AxesDistance = 2131755065;
			
			public const int BarCount = 2131755067;
			
			public const int BarCountOptions = 2131755068;
			
			public const int BarDiameter = 2131755069;
			
			public const int BarLength = 2131755070;
			
			public const int BarsInfo = 2131755071;
			
			public const int BarsTotalWeight = 2131755072;
			
			public const int BarsWeight = 2131755073;
			
			public const int LabelBaseArea = 2131755074;
			
			public const int geometry_basearea_bottom = 2131755075;
			
			public const int geometry_basearea_top = 2131755076;
			
			public const int BaseShear = 2131755077;
			
			public const int BaseShearMax = 2131755078;
			
			public const int BaseShearMin = 2131755079;
			
			public const int BeamElementType = 2131755080;
			
			public const int BeamSectionType = 2131755081;
			
			public const int BearingCapacity = 2131755082;
			
			public const int BMD = 2131755066;
			
			public const int BothEndsContinuous = 2131755083;
			
			public const int bottomsheet_action_collapse = 2131755680;
			
			public const int bottomsheet_action_expand = 2131755681;
			
			public const int bottomsheet_action_expand_halfway = 2131755682;
			
			public const int bottomsheet_drag_handle_clicked = 2131755683;
			
			public const int bottomsheet_drag_handle_content_description = 2131755684;
			
			public const int bottom_sheet_behavior = 2131755679;
			
			public const int Buy = 2131755084;
			
			public const int CalculationMode = 2131755085;
			
			public const int call_notification_answer_action = 2131755685;
			
			public const int call_notification_answer_video_action = 2131755686;
			
			public const int call_notification_decline_action = 2131755687;
			
			public const int call_notification_hang_up_action = 2131755688;
			
			public const int call_notification_incoming_text = 2131755689;
			
			public const int call_notification_ongoing_text = 2131755690;
			
			public const int call_notification_screening_text = 2131755691;
			
			public const int Cancel = 2131755086;
			
			public const int Cantilever = 2131755087;
			
			public const int LabelCapArea = 2131755088;
			
			public const int CementType = 2131755089;
			
			public const int CenterOfGravity = 2131755090;
			
			public const int character_counter_content_description = 2131755692;
			
			public const int character_counter_overflowed_content_description = 2131755693;
			
			public const int character_counter_pattern = 2131755694;
			
			public const int CheckNotOK = 2131755091;
			
			public const int CheckOK = 2131755092;
			
			public const int circle = 2131755093;
			
			public const int CircularSection = 2131755094;
			
			public const int City = 2131755095;
			
			public const int clear_text_end_icon_content_description = 2131755695;
			
			public const int Close = 2131755096;
			
			public const int ColumnProperties = 2131755097;
			
			public const int CompressionCover = 2131755098;
			
			public const int CompressionSteel = 2131755099;
			
			public const int CompressiveStrength = 2131755100;
			
			public const int ContinueBottom = 2131755101;
			
			public const int ContinueLeft = 2131755102;
			
			public const int ContinueRight = 2131755103;
			
			public const int ContinueTop = 2131755104;
			
			public const int Continuity = 2131755105;
			
			public const int copy = 2131755696;
			
			public const int Count = 2131755106;
			
			public const int Cover = 2131755107;
			
			public const int CriticalLoad = 2131755108;
			
			public const int CubicCompressiveStrength = 2131755109;
			
			public const int CylinderCompressiveStrength28 = 2131755110;
			
			public const int Decimal = 2131755112;
			
			public const int DecimalToFraction = 2131755113;
			
			public const int Denominator = 2131755114;
			
			public const int Depth = 2131755115;
			
			public const int Diameter = 2131755116;
			
			public const int Dimensions = 2131755117;
			
			public const int Distance = 2131755118;
			
			public const int DL = 2131755111;
			
			public const int DownloadUpdate1 = 2131755119;
			
			public const int DownloadUpdate2 = 2131755120;
			
			public const int DownloadUpdate3 = 2131755121;
			
			public const int DownloadUpdate4 = 2131755122;
			
			public const int DrawInteractionDiagram = 2131755123;
			
			public const int DropPanel = 2131755124;
			
			public const int EccentricityOfLoad = 2131755125;
			
			public const int EffectiveDepth = 2131755126;
			
			public const int EmptyFavouriteList = 2131755127;
			
			public const int TextToolsNotAvailable = 2131755128;
			
			public const int EquationDegree = 2131755129;
			
			public const int EquivalencyFactor = 2131755130;
			
			public const int EquivalentLoadForMoment = 2131755131;
			
			public const int EquivalentLoadForShear = 2131755132;
			
			public const int EquivelantArea = 2131755133;
			
			public const int error_a11y_label = 2131755697;
			
			public const int error_icon_content_description = 2131755698;
			
			public const int ExistingSteel = 2131755134;
			
			public const int expand_button_title = 2131755699;
			
			public const int exposed_dropdown_menu_content_description = 2131755700;
			
			public const int ExtraLoad = 2131755135;
			
			public const int fab_transformation_scrim_behavior = 2131755701;
			
			public const int fab_transformation_sheet_behavior = 2131755702;
			
			public const int FactoredForce = 2131755136;
			
			public const int FactoredLoad = 2131755137;
			
			public const int FactoredMoment = 2131755138;
			
			public const int FactoredMomentApplied = 2131755139;
			
			public const int FactoredMomentCurrent = 2131755140;
			
			public const int FactoredMomentCurrentDesc = 2131755141;
			
			public const int FactoredShear = 2131755142;
			
			public const int FactoredTension = 2131755143;
			
			public const int Factors = 2131755144;
			
			public const int fcLessThan20 = 2131755703;
			
			public const int FlangeDepth = 2131755145;
			
			public const int FlangeWidth = 2131755146;
			
			public const int FootingDimensions = 2131755147;
			
			public const int Force = 2131755148;
			
			public const int Forces = 2131755149;
			
			public const int FoundationLevel = 2131755150;
			
			public const int Fraction = 2131755151;
			
			public const int FyReduced = 2131755152;
			
			public const int GCD = 2131755153;
			
			public const int GCD_LCM = 2131755154;
			
			public const int GetGift1 = 2131755155;
			
			public const int GetGift2 = 2131755156;
			
			public const int GetGift3 = 2131755157;
			
			public const int GetGift4 = 2131755158;
			
			public const int GetGift5 = 2131755159;
			
			public const int GetGift6 = 2131755160;
			
			public const int GetGift7 = 2131755161;
			
			public const int GetIt = 2131755162;
			
			public const int Height = 2131755163;
			
			public const int hide_bottom_view_on_scroll_behavior = 2131755704;
			
			public const int HordyHeight = 2131755164;
			
			public const int HordyThickness = 2131755165;
			
			public const int HordyWeight32_35 = 2131755166;
			
			public const int HordyWeight35_38 = 2131755167;
			
			public const int HorizontalStirrups = 2131755168;
			
			public const int icon_content_description = 2131755705;
			
			public const int ID = 2131755169;
			
			public const int ImportanceCoeff = 2131755170;
			
			public const int InnerBeams = 2131755171;
			
			public const int Inputs = 2131755172;
			
			public const int InstantaneousModulusOfElasticity = 2131755173;
			
			public const int InteractionDiagram = 2131755174;
			
			public const int item_view_role_description = 2131755706;
			
			public const int QUAVEBEXStructure = 2131755175;
			
			public const int Km = 2131755176;
			
			public const int Language = 2131755179;
			
			public const int LabelLateralArea = 2131755180;
			
			public const int LCM = 2131755177;
			
			public const int Length = 2131755181;
			
			public const int LengthX = 2131755182;
			
			public const int LengthY = 2131755183;
			
			public const int Level = 2131755184;
			
			public const int line = 2131755185;
			
			public const int LL = 2131755178;
			
			public const int LoadFactor = 2131755186;
			
			public const int LoadFactorUse = 2131755187;
			
			public const int Loads = 2131755188;
			
			public const int LongitudinalSteel = 2131755189;
			
			public const int m3_exceed_max_badge_text_suffix = 2131755707;
			
			public const int m3_ref_typeface_brand_medium = 2131755708;
			
			public const int m3_ref_typeface_brand_regular = 2131755709;
			
			public const int m3_ref_typeface_plain_medium = 2131755710;
			
			public const int m3_ref_typeface_plain_regular = 2131755711;
			
			public const int m3_sys_motion_easing_emphasized = 2131755712;
			
			public const int m3_sys_motion_easing_emphasized_accelerate = 2131755713;
			
			public const int m3_sys_motion_easing_emphasized_decelerate = 2131755714;
			
			public const int m3_sys_motion_easing_emphasized_path_data = 2131755715;
			
			public const int m3_sys_motion_easing_legacy = 2131755716;
			
			public const int m3_sys_motion_easing_legacy_accelerate = 2131755717;
			
			public const int m3_sys_motion_easing_legacy_decelerate = 2131755718;
			
			public const int m3_sys_motion_easing_linear = 2131755719;
			
			public const int m3_sys_motion_easing_standard = 2131755720;
			
			public const int m3_sys_motion_easing_standard_accelerate = 2131755721;
			
			public const int m3_sys_motion_easing_standard_decelerate = 2131755722;
			
			public const int MainSteel = 2131755190;
			
			public const int ManualSelection = 2131755191;
			
			public const int Materials = 2131755192;
			
			public const int material_clock_display_divider = 2131755723;
			
			public const int material_clock_toggle_content_description = 2131755724;
			
			public const int material_hour_24h_suffix = 2131755725;
			
			public const int material_hour_selection = 2131755726;
			
			public const int material_hour_suffix = 2131755727;
			
			public const int material_minute_selection = 2131755728;
			
			public const int material_minute_suffix = 2131755729;
			
			public const int material_motion_easing_accelerated = 2131755730;
			
			public const int material_motion_easing_decelerated = 2131755731;
			
			public const int material_motion_easing_emphasized = 2131755732;
			
			public const int material_motion_easing_linear = 2131755733;
			
			public const int material_motion_easing_standard = 2131755734;
			
			public const int material_slider_range_end = 2131755735;
			
			public const int material_slider_range_start = 2131755736;
			
			public const int material_slider_value = 2131755737;
			
			public const int material_timepicker_am = 2131755738;
			
			public const int material_timepicker_clock_mode_description = 2131755739;
			
			public const int material_timepicker_hour = 2131755740;
			
			public const int material_timepicker_minute = 2131755741;
			
			public const int material_timepicker_pm = 2131755742;
			
			public const int material_timepicker_select_time = 2131755743;
			
			public const int material_timepicker_text_input_mode_description = 2131755744;
			
			public const int MaxCount = 2131755193;
			
			public const int MaxDia = 2131755194;
			
			public const int Mesh = 2131755195;
			
			public const int Method = 2131755196;
			
			public const int MinCount = 2131755197;
			
			public const int MinDia = 2131755198;
			
			public const int MinimumDepth = 2131755199;
			
			public const int MinimumDesignMoment = 2131755200;
			
			public const int MinimumTension = 2131755201;
			
			public const int MinimumThickness = 2131755202;
			
			public const int Units_StandardMillimitre = 2131755745;
			
			public const int ModulusOfElasticity = 2131755203;
			
			public const int Moment = 2131755204;
			
			public const int MomentMagnificationFactor = 2131755205;
			
			public const int MomentOfInertia = 2131755206;
			
			public const int MoreInfo = 2131755207;
			
			public const int Msg_ActivatedByOldVersion = 2131755208;
			
			public const int Msg_ActivationCodeNotReady = 2131755209;
			
			public const int Msg_ActivationCodeSent = 2131755210;
			
			public const int Msg_ActivationEmptyMobileCode = 2131755211;
			
			public const int Msg_ActivationEnterClientCode = 2131755212;
			
			public const int Msg_ActivationNotAllowed = 2131755213;
			
			public const int Msg_ActivationOldGift = 2131755214;
			
			public const int Msg_ActivationRemoved = 2131755215;
			
			public const int Msg_ActivationServerError = 2131755216;
			
			public const int Msg_ActivationSuccess = 2131755217;
			
			public const int Msg_ActivationUnknownClientCode = 2131755218;
			
			public const int Msg_ActivationUnknownInfo = 2131755219;
			
			public const int Msg_ActivationWrongCode = 2131755220;
			
			public const int Msg_BeamLikeWall = 2131755221;
			
			public const int Msg_BendingSectionType = 2131755222;
			
			public const int circlesAreCoincident = 2131755223;
			
			public const int linesAreCoincident = 2131755224;
			
			public const int Msg_ColumnAssumes = 2131755225;
			
			public const int msg_buckling_due = 2131755226;
			
			public const int result_status_CompressionMoreThanTension = 2131755227;
			
			public const int Msg_CorbelAhValue = 2131755228;
			
			public const int Msg_DLBeta = 2131755229;
			
			public const int Msg_DeactivationFailed = 2131755230;
			
			public const int Msg_DeactivationNotAllowed = 2131755231;
			
			public const int Msg_DeactivationSuccess = 2131755232;
			
			public const int Msg_DeactivationUnknownInfo = 2131755233;
			
			public const int Msg_DeactivationWrongInfo = 2131755234;
			
			public const int LabelStatusDivByZero = 2131755235;
			
			public const int Msg_DropBeamLikeHidden = 2131755236;
			
			public const int Msg_EnterLongestSpan = 2131755237;
			
			public const int Msg_IsolatedFooting_ResultText = 2131755238;
			
			public const int Msg_GetGiftAlreadyActivated = 2131755239;
			
			public const int Msg_GetGiftEnterClientName = 2131755240;
			
			public const int Msg_GetGiftNoGift = 2131755241;
			
			public const int Msg_GetGiftPurchase = 2131755242;
			
			public const int Msg_GetGiftSuccess = 2131755243;
			
			public const int Msg_GiftActivatedByOldVersion = 2131755244;
			
			public const int headerNewGiftAvailable = 2131755245;
			
			public const int intersectionInside = 2131755246;
			
			public const int onePointsIntersection = 2131755247;
			
			public const int intersectionOutside = 2131755248;
			
			public const int twoPointsIntersection = 2131755249;
			
			public const int Msg_QUAVEBEXBeamMoreInfo = 2131755250;
			
			public const int Msg_QUAVEBEXColumnMoreInfo = 2131755251;
			
			public const int Msg_QUAVEBEXDetailingMoreInfo = 2131755252;
			
			public const int Msg_QUAVEBEXQuakeMoreInfo = 2131755253;
			
			public const int Msg_LanguageError = 2131755254;
			
			public const int Msg_LinkNotAvailable = 2131755255;
			
			public const int Msg_MinMaxReinforcement = 2131755256;
			
			public const int Msg_MissingValues = 2131755257;
			
			public const int LabelStatusCheckValues = 2131755258;
			
			public const int AppUpdateMessage = 2131755259;
			
			public const int noIntersection = 2131755260;
			
			public const int Msg_NoUniqueSolution = 2131755261;
			
			public const int Msg_ED_Corbel_NotCorbel = 2131755262;
			
			public const int messageToolComingSoon = 2131755263;
			
			public const int msg_not_valid_beta = 2131755264;
			
			public const int Msg_ED_NotValidForces = 2131755265;
			
			public const int Msg_NotValidDim = 2131755266;
			
			public const int Msg_ED_InvalidLoadFactor = 2131755267;
			
			public const int errContinuousBeamValidLoads = 2131755268;
			
			public const int LabelStatusNotValidParams = 2131755269;
			
			public const int errContinuousBeamNotValidLength = 2131755270;
			
			public const int Messages_ValueIsNotValid = 2131755271;
			
			public const int LabelStatusOutOfRange = 2131755272;
			
			public const int LabelStatusOverflow = 2131755273;
			
			public const int linesAreParallel = 2131755274;
			
			public const int Loc_ProFeature_Message = 2131755275;
			
			public const int Msg_ProTool = 2131755276;
			
			public const int Msg_ProblemSolved = 2131755277;
			
			public const int messageShareMessage = 2131755278;
			
			public const int Msg_ShortColumnTool = 2131755279;
			
			public const int Msg_SlabOnDropBeam = 2131755280;
			
			public const int InfoSmallSection = 2131755281;
			
			public const int Msg_SmallSectionBending = 2131755282;
			
			public const int Message_Steel_Less_Than_Minimum = 2131755283;
			
			public const int Msg_SteelMoreThanMaximum = 2131755284;
			
			public const int TestVersionExpiredTitle = 2131755285;
			
			public const int messageTestVersion = 2131755286;
			
			public const int messageInTrialPeriod = 2131755287;
			
			public const int LabelStatusUnknownCase = 2131755288;
			
			public const int AppUpdateMessageTitle = 2131755289;
			
			public const int Msg_UseKe = 2131755290;
			
			public const int msgTextCopied = 2131755291;
			
			public const int msg_very_tall_column = 2131755292;
			
			public const int LabelStatusWrongParamCount = 2131755293;
			
			public const int mtrl_badge_numberless_content_description = 2131755746;
			
			public const int mtrl_checkbox_button_icon_path_checked = 2131755747;
			
			public const int mtrl_checkbox_button_icon_path_group_name = 2131755748;
			
			public const int mtrl_checkbox_button_icon_path_indeterminate = 2131755749;
			
			public const int mtrl_checkbox_button_icon_path_name = 2131755750;
			
			public const int mtrl_checkbox_button_path_checked = 2131755751;
			
			public const int mtrl_checkbox_button_path_group_name = 2131755752;
			
			public const int mtrl_checkbox_button_path_name = 2131755753;
			
			public const int mtrl_checkbox_button_path_unchecked = 2131755754;
			
			public const int mtrl_checkbox_state_description_checked = 2131755755;
			
			public const int mtrl_checkbox_state_description_indeterminate = 2131755756;
			
			public const int mtrl_checkbox_state_description_unchecked = 2131755757;
			
			public const int mtrl_chip_close_icon_content_description = 2131755758;
			
			public const int mtrl_exceed_max_badge_number_content_description = 2131755759;
			
			public const int mtrl_exceed_max_badge_number_suffix = 2131755760;
			
			public const int mtrl_picker_a11y_next_month = 2131755761;
			
			public const int mtrl_picker_a11y_prev_month = 2131755762;
			
			public const int mtrl_picker_announce_current_range_selection = 2131755763;
			
			public const int mtrl_picker_announce_current_selection = 2131755764;
			
			public const int mtrl_picker_announce_current_selection_none = 2131755765;
			
			public const int mtrl_picker_cancel = 2131755766;
			
			public const int mtrl_picker_confirm = 2131755767;
			
			public const int mtrl_picker_date_header_selected = 2131755768;
			
			public const int mtrl_picker_date_header_title = 2131755769;
			
			public const int mtrl_picker_date_header_unselected = 2131755770;
			
			public const int mtrl_picker_day_of_week_column_header = 2131755771;
			
			public const int mtrl_picker_end_date_description = 2131755772;
			
			public const int mtrl_picker_invalid_format = 2131755773;
			
			public const int mtrl_picker_invalid_format_example = 2131755774;
			
			public const int mtrl_picker_invalid_format_use = 2131755775;
			
			public const int mtrl_picker_invalid_range = 2131755776;
			
			public const int mtrl_picker_navigate_to_current_year_description = 2131755777;
			
			public const int mtrl_picker_navigate_to_year_description = 2131755778;
			
			public const int mtrl_picker_out_of_range = 2131755779;
			
			public const int mtrl_picker_range_header_only_end_selected = 2131755780;
			
			public const int mtrl_picker_range_header_only_start_selected = 2131755781;
			
			public const int mtrl_picker_range_header_selected = 2131755782;
			
			public const int mtrl_picker_range_header_title = 2131755783;
			
			public const int mtrl_picker_range_header_unselected = 2131755784;
			
			public const int mtrl_picker_save = 2131755785;
			
			public const int mtrl_picker_start_date_description = 2131755786;
			
			public const int mtrl_picker_text_input_date_hint = 2131755787;
			
			public const int mtrl_picker_text_input_date_range_end_hint = 2131755788;
			
			public const int mtrl_picker_text_input_date_range_start_hint = 2131755789;
			
			public const int mtrl_picker_text_input_day_abbr = 2131755790;
			
			public const int mtrl_picker_text_input_month_abbr = 2131755791;
			
			public const int mtrl_picker_text_input_year_abbr = 2131755792;
			
			public const int mtrl_picker_today_description = 2131755793;
			
			public const int mtrl_picker_toggle_to_calendar_input_mode = 2131755794;
			
			public const int mtrl_picker_toggle_to_day_selection = 2131755795;
			
			public const int mtrl_picker_toggle_to_text_input_mode = 2131755796;
			
			public const int mtrl_picker_toggle_to_year_selection = 2131755797;
			
			public const int mtrl_switch_thumb_group_name = 2131755798;
			
			public const int mtrl_switch_thumb_path_checked = 2131755799;
			
			public const int mtrl_switch_thumb_path_morphing = 2131755800;
			
			public const int mtrl_switch_thumb_path_name = 2131755801;
			
			public const int mtrl_switch_thumb_path_pressed = 2131755802;
			
			public const int mtrl_switch_thumb_path_unchecked = 2131755803;
			
			public const int mtrl_switch_track_decoration_path = 2131755804;
			
			public const int mtrl_switch_track_path = 2131755805;
			
			public const int mtrl_timepicker_cancel = 2131755806;
			
			public const int mtrl_timepicker_confirm = 2131755807;
			
			public const int Main_Board_About = 2131755294;
			
			public const int Main_Board_All = 2131755295;
			
			public const int Nav_Calculator = 2131755296;
			
			public const int Main_Board_Eng_Analysis = 2131755297;
			
			public const int Main_Board_Eng_ElementDesigner = 2131755298;
			
			public const int Main_Board_Eng_Dimensions = 2131755299;
			
			public const int Main_Board_Eng_FixedEndForces = 2131755300;
			
			public const int Main_Board_Eng_Others = 2131755301;
			
			public const int Main_Board_Eng_SectionDesigner = 2131755302;
			
			public const int Main_Board_Eng_SectionProperties = 2131755303;
			
			public const int Main_Board_Eng_SteelBars = 2131755304;
			
			public const int Main_Board_Engineering = 2131755305;
			
			public const int Main_Board_Favorite = 2131755306;
			
			public const int Main_Board_Gift = 2131755307;
			
			public const int Main_Board_Math_Algebra = 2131755308;
			
			public const int Main_Board_Math_AnalyticGeometry = 2131755309;
			
			public const int Main_Board_Math_Equations = 2131755310;
			
			public const int Main_Board_Math_Geometry = 2131755311;
			
			public const int Main_Board_Math_Geometry3D = 2131755312;
			
			public const int Main_Board_Math = 2131755313;
			
			public const int Main_Board_Purchase = 2131755314;
			
			public const int Main_Board_Recent = 2131755315;
			
			public const int Main_Board_Options = 2131755316;
			
			public const int Main_Board_Share = 2131755317;
			
			public const int Main_Board_App_Trial = 2131755318;
			
			public const int Main_Board_Units_Common = 2131755319;
			
			public const int Main_Board_Units_Engineering = 2131755320;
			
			public const int Main_Board_Units_Motion = 2131755321;
			
			public const int Main_Board_Units = 2131755322;
			
			public const int Main_Board_Vote = 2131755323;
			
			public const int NearSourceFactor = 2131755324;
			
			public const int No = 2131755325;
			
			public const int No1 = 2131755326;
			
			public const int No2 = 2131755327;
			
			public const int No3 = 2131755328;
			
			public const int No4 = 2131755329;
			
			public const int not_set = 2131755808;
			
			public const int Number = 2131755330;
			
			public const int Numerator = 2131755331;
			
			public const int OK = 2131755332;
			
			public const int OneEndContinuous = 2131755333;
			
			public const int OneMesh = 2131755334;
			
			public const int OuterBeams = 2131755335;
			
			public const int Overlap = 2131755336;
			
			public const int ParallelToLength = 2131755337;
			
			public const int ParallelToWidth = 2131755338;
			
			public const int password_toggle_content_description = 2131755809;
			
			public const int path_password_eye = 2131755810;
			
			public const int path_password_eye_mask_strike_through = 2131755811;
			
			public const int path_password_eye_mask_visible = 2131755812;
			
			public const int path_password_strike_through = 2131755813;
			
			public const int Perimeter = 2131755339;
			
			public const int Period = 2131755340;
			
			public const int Pitch = 2131755341;
			
			public const int Points = 2131755342;
			
			public const int Position = 2131755343;
			
			public const int preference_copied = 2131755814;
			
			public const int Pref_Deactivate = 2131755344;
			
			public const int Pref_General = 2131755345;
			
			public const int Pref_HideProTools = 2131755346;
			
			public const int Pref_HideProToolsDesc = 2131755347;
			
			public const int Pref_Language = 2131755348;
			
			public const int Pref_Language_Choose = 2131755349;
			
			public const int Pref_Others = 2131755350;
			
			public const int Pref_Units = 2131755351;
			
			public const int pref_msg_dialogTitle = 2131755352;
			
			public const int pref_title_force = 2131755353;
			
			public const int pref_title_length = 2131755354;
			
			public const int Pref_Units_Moment = 2131755355;
			
			public const int pref_title_reinforcement = 2131755356;
			
			public const int pref_title_sectional = 2131755357;
			
			public const int pref_title_stress = 2131755358;
			
			public const int pref_title_volumeweight = 2131755359;
			
			public const int pref_title_weight = 2131755360;
			
			public const int Pro = 2131755361;
			
			public const int Properties = 2131755362;
			
			public const int RadiusOfGyration = 2131755363;
			
			public const int Ratio = 2131755364;
			
			public const int Reactions = 2131755365;
			
			public const int RectangleSection = 2131755366;
			
			public const int Reinforcement = 2131755368;
			
			public const int ReinforcementType = 2131755369;
			
			public const int ReinfRatio = 2131755367;
			
			public const int ResponseFactor = 2131755370;
			
			public const int ResponseSpectrum = 2131755371;
			
			public const int Result = 2131755372;
			
			public const int search_menu_title = 2131755815;
			
			public const int searchbar_scrolling_view_behavior = 2131755816;
			
			public const int searchview_clear_text_content_description = 2131755817;
			
			public const int searchview_navigation_content_description = 2131755818;
			
			public const int Sec = 2131755374;
			
			public const int SectionProperties = 2131755375;
			
			public const int SectionType = 2131755376;
			
			public const int SeismicZone = 2131755377;
			
			public const int SFD = 2131755373;
			
			public const int Shape = 2131755378;
			
			public const int Loc_Share = 2131755379;
			
			public const int Shear = 2131755380;
			
			public const int ShearModulus = 2131755381;
			
			public const int ShearSteel = 2131755382;
			
			public const int ShearWallSection = 2131755383;
			
			public const int CommonSides = 2131755384;
			
			public const int side_sheet_accessibility_pane_title = 2131755819;
			
			public const int side_sheet_behavior = 2131755820;
			
			public const int SimplifiedMethod = 2131755385;
			
			public const int SimplifyFraction = 2131755386;
			
			public const int SimplySupported = 2131755387;
			
			public const int SiteClass = 2131755388;
			
			public const int SiteCoeff = 2131755389;
			
			public const int SlabLength = 2131755390;
			
			public const int SlabLoad = 2131755391;
			
			public const int SlabSupportType = 2131755392;
			
			public const int SlabWidth = 2131755393;
			
			public const int msg_slender_column = 2131755394;
			
			public const int SlendernessRatio = 2131755395;
			
			public const int SlideEquation = 2131755396;
			
			public const int SlideEquations = 2131755397;
			
			public const int SoilProfile = 2131755398;
			
			public const int SoilProperties = 2131755399;
			
			public const int SoilVolumeWeight = 2131755400;
			
			public const int SourceDistance = 2131755401;
			
			public const int SourceType = 2131755402;
			
			public const int Span = 2131755403;
			
			public const int Spans = 2131755404;
			
			public const int SpecimenAge = 2131755405;
			
			public const int SpecimenInfo = 2131755406;
			
			public const int SpecimenShape = 2131755407;
			
			public const int SpectrumValue = 2131755408;
			
			public const int SpiralSteel = 2131755409;
			
			public const int status_bar_notification_info_overflow = 2131755821;
			
			public const int SteelArea = 2131755410;
			
			public const int SteelAreaPerMeter = 2131755411;
			
			public const int SteelAreaPerRow = 2131755412;
			
			public const int SteelVolumeWeight = 2131755413;
			
			public const int Step = 2131755414;
			
			public const int StirrupsInfo = 2131755415;
			
			public const int Stories = 2131755416;
			
			public const int Story = 2131755417;
			
			public const int StoryForces = 2131755418;
			
			public const int StoryNoFromTop = 2131755419;
			
			public const int StructureType = 2131755420;
			
			public const int summary_collapsed_preference_list = 2131755822;
			
			public const int eng_BeamSupportType_Cantilever = 2131755421;
			
			public const int eng_BeamSupportType_FixedOneEnd = 2131755422;
			
			public const int eng_BeamSupportType_FixedTwoEnds = 2131755423;
			
			public const int SupportTypes = 2131755425;
			
			public const int eng_BeamSupportType_SimplySupported = 2131755424;
			
			public const int SystemSize = 2131755426;
			
			public const int TeeSection = 2131755427;
			
			public const int TensileStrength = 2131755428;
			
			public const int TensionCover = 2131755429;
			
			public const int TensionSteel = 2131755430;
			
			public const int Toolbar_About = 2131755549;
			
			public const int Toolbar_AboutQUAVEBEXStructure = 2131755550;
			
			public const int Toolbar_ContactUs = 2131755551;
			
			public const int Toolbar_Deactivate = 2131755552;
			
			public const int Toolbar_DownloadUpdate = 2131755553;
			
			public const int Toolbar_Favourite = 2131755554;
			
			public const int Toolbar_Fill = 2131755555;
			
			public const int Toolbar_GetGift = 2131755556;
			
			public const int Toolbar_Help = 2131755557;
			
			public const int Toolbar_New = 2131755558;
			
			public const int Toolbar_Purchase = 2131755559;
			
			public const int Toolbar_Settings = 2131755560;
			
			public const int Toolbar_TestVersionActivation = 2131755561;
			
			public const int Tool_Eng_Analysis_Beam = 2131755431;
			
			public const int Tool_Eng_Analysis_EquivalentBeamLoads = 2131755432;
			
			public const int Tool_Eng_Analysis_SeismicForce = 2131755433;
			
			public const int Tool_Eng_Dimensions_Beams = 2131755434;
			
			public const int Tool_Eng_Dimensions_OneWaySlab = 2131755435;
			
			public const int Tool_Eng_Dimensions_RibbedSlab = 2131755436;
			
			public const int Tool_Eng_Dimensions_TwoWayRibbedSlab = 2131755437;
			
			public const int Tool_Eng_Dimensions_TwoWaySlab = 2131755438;
			
			public const int Tool_Eng_ElementDesign_Column = 2131755439;
			
			public const int Tool_Eng_ElementDesign_Corbel = 2131755440;
			
			public const int Tool_Eng_ElementDesign_IsolatedFooting = 2131755441;
			
			public const int Tool_Eng_ElementDesign_ShearWall = 2131755442;
			
			public const int Tool_Eng_ElementDesign_SlabBending = 2131755443;
			
			public const int Tool_Eng_FixedEndForces_ConcentratedLoad = 2131755444;
			
			public const int Tool_Eng_FixedEndForces_ConcentratedMoment = 2131755445;
			
			public const int Tool_Eng_FixedEndForces_SymmetricalTrapezoidalLoad = 2131755446;
			
			public const int Tool_Eng_FixedEndForces_TrapezoidalLoad = 2131755447;
			
			public const int Tool_Eng_FixedEndForces_Triangular1Load = 2131755448;
			
			public const int Tool_Eng_FixedEndForces_Triangular2Load = 2131755449;
			
			public const int Tool_Eng_FixedEndForces_Triangular3Load = 2131755450;
			
			public const int Tool_Eng_FixedEndForces_UniformLoad = 2131755451;
			
			public const int Tool_Eng_FixedEndForces_UniformLoadFullLength = 2131755452;
			
			public const int Tool_Eng_Others_AreaLoads = 2131755453;
			
			public const int Tool_Eng_Others_ConcreteProperties = 2131755454;
			
			public const int Tool_Eng_Others_ConcreteStrengthCorrection = 2131755455;
			
			public const int Tool_Eng_Others_HordyBlocks = 2131755456;
			
			public const int Tool_Eng_Others_Terms = 2131755457;
			
			public const int Tool_Eng_Others_VolumeWeight = 2131755458;
			
			public const int Tool_Eng_SectionDesign_Axial = 2131755459;
			
			public const int Tool_Eng_SectionDesign_AxialBending = 2131755460;
			
			public const int Tool_Eng_SectionDesign_Bending = 2131755461;
			
			public const int Tool_Eng_SectionDesign_Shear = 2131755462;
			
			public const int Tool_Eng_SectionDesign_Torsion = 2131755463;
			
			public const int Tool_Eng_SectionProperties_Angle = 2131755464;
			
			public const int Tool_Eng_SectionProperties_Circle = 2131755466;
			
			public const int Tool_Eng_SectionProperties_CircleSector = 2131755467;
			
			public const int Tool_Eng_SectionProperties_CircleSegment = 2131755468;
			
			public const int Tool_Eng_SectionProperties_CSection = 2131755465;
			
			public const int Tool_Eng_SectionProperties_Ellipse = 2131755469;
			
			public const int Tool_Eng_SectionProperties_HollowRectangle = 2131755470;
			
			public const int Tool_Eng_SectionProperties_ISection = 2131755471;
			
			public const int Tool_Eng_SectionProperties_IsoscelesTrapezoid = 2131755472;
			
			public const int Tool_Eng_SectionProperties_LSection = 2131755473;
			
			public const int Tool_Eng_SectionProperties_Parabola = 2131755474;
			
			public const int Tool_Eng_SectionProperties_Parallelogram = 2131755475;
			
			public const int Tool_Eng_SectionProperties_QuarterCircle = 2131755476;
			
			public const int Tool_Eng_SectionProperties_QuarterCircularSpandrel = 2131755477;
			
			public const int Tool_Eng_SectionProperties_Rectangle = 2131755478;
			
			public const int Tool_Eng_SectionProperties_Ring = 2131755479;
			
			public const int Tool_Eng_SectionProperties_SemiCircle = 2131755480;
			
			public const int Tool_Eng_SectionProperties_Trapezoid = 2131755482;
			
			public const int Tool_Eng_SectionProperties_Triangle = 2131755483;
			
			public const int Tool_Eng_SectionProperties_TSection = 2131755481;
			
			public const int Tool_Eng_SectionProperties_USection = 2131755484;
			
			public const int Tool_Eng_SectionProperties_ZSection = 2131755485;
			
			public const int Tool_Eng_SteelBars_BarCalculator = 2131755486;
			
			public const int Tool_Eng_SteelBars_BarsCount = 2131755488;
			
			public const int Tool_Eng_SteelBars_BarsWeight = 2131755489;
			
			public const int Tool_Eng_SteelBars_BarTable = 2131755487;
			
			public const int Tool_Eng_SteelBars_MeshWeight = 2131755490;
			
			public const int Tool_Eng_SteelBars_StirrupsCalculator = 2131755491;
			
			public const int Tool_Math_Algebra_Fraction = 2131755492;
			
			public const int Tool_Math_Algebra_GcdLcm = 2131755493;
			
			public const int Tool_Math_Algebra_Matrix = 2131755494;
			
			public const int Tool_Math_Algebra_PrimeFactors = 2131755495;
			
			public const int Tool_Math_AnalyticGeometry_DistancePointToLine = 2131755496;
			
			public const int Tool_Math_AnalyticGeometry_DistanceTwoPoints = 2131755497;
			
			public const int Tool_Math_AnalyticGeometry_IntersectionLineAndCircle = 2131755498;
			
			public const int Tool_Math_AnalyticGeometry_IntersectionTwoCircles = 2131755499;
			
			public const int Tool_Math_AnalyticGeometry_IntersectionTwoLines = 2131755500;
			
			public const int Tool_Math_AnalyticGeometry_IrregularPolygon = 2131755501;
			
			public const int Tool_Math_Equations_NDegree = 2131755502;
			
			public const int Tool_Math_Equations_SystemOfEquations = 2131755503;
			
			public const int Tool_Math_Geometry3D_Cone = 2131755504;
			
			public const int Tool_Math_Geometry3D_ConicalFrustum = 2131755505;
			
			public const int Tool_Math_Geometry3D_Cube = 2131755506;
			
			public const int Tool_Math_Geometry3D_Cuboid = 2131755507;
			
			public const int Tool_Math_Geometry3D_Cylinder = 2131755508;
			
			public const int Tool_Math_Geometry3D_Pyramid = 2131755509;
			
			public const int Tool_Math_Geometry3D_PyramidalFrustum = 2131755510;
			
			public const int Tool_Math_Geometry3D_RegularPrism = 2131755511;
			
			public const int Tool_Math_Geometry3D_Sphere = 2131755512;
			
			public const int Tool_Math_Geometry3D_SphericalCap = 2131755513;
			
			public const int Tool_Math_Geometry_Circle = 2131755514;
			
			public const int Tool_Math_Geometry_CircleSector = 2131755515;
			
			public const int Tool_Math_Geometry_CircleSegment = 2131755516;
			
			public const int Tool_Math_Geometry_CyclicQuadrilateral = 2131755517;
			
			public const int Tool_Math_Geometry_Ellipse = 2131755518;
			
			public const int Tool_Math_Geometry_IsoscelesTrapezoid = 2131755519;
			
			public const int Tool_Math_Geometry_Parabola = 2131755520;
			
			public const int Tool_Math_Geometry_Parallelogram = 2131755521;
			
			public const int Tool_Math_Geometry_QuadraticIrregular = 2131755522;
			
			public const int Tool_Math_Geometry_Rectangle = 2131755523;
			
			public const int Tool_Math_Geometry_RegularPolygon = 2131755524;
			
			public const int Tool_Math_Geometry_Rhombus = 2131755525;
			
			public const int Tool_Math_Geometry_RightTriangle = 2131755526;
			
			public const int Tool_Math_Geometry_Square = 2131755527;
			
			public const int Tool_Math_Geometry_Trapezoid = 2131755528;
			
			public const int Tool_Math_Geometry_Triangle = 2131755529;
			
			public const int Tool_Test = 2131755530;
			
			public const int Tool_Units_Common_Angles = 2131755531;
			
			public const int Tool_Units_Common_Area = 2131755532;
			
			public const int Tool_Units_Common_Length = 2131755533;
			
			public const int Tool_Units_Common_SecondMomentOfArea = 2131755534;
			
			public const int Tool_Units_Common_Time = 2131755535;
			
			public const int Tool_Units_Common_Volume = 2131755536;
			
			public const int Tool_Units_Engineering_Density = 2131755537;
			
			public const int Tool_Units_Engineering_Energy = 2131755538;
			
			public const int Tool_Units_Engineering_Force = 2131755539;
			
			public const int Tool_Units_Engineering_Mass = 2131755540;
			
			public const int Tool_Units_Engineering_Moment = 2131755541;
			
			public const int Tool_Units_Engineering_MomentOfInertia = 2131755542;
			
			public const int Tool_Units_Engineering_Power = 2131755543;
			
			public const int Tool_Units_Engineering_Stress = 2131755544;
			
			public const int Tool_Units_Engineering_UniformForce = 2131755545;
			
			public const int Tool_Units_Engineering_VolumeWeight = 2131755546;
			
			public const int Tool_Units_Motion_Acceleration = 2131755547;
			
			public const int Tool_Units_Motion_Speed = 2131755548;
			
			public const int TotalSteel = 2131755562;
			
			public const int TotalSteel2 = 2131755563;
			
			public const int TwoMeshes = 2131755564;
			
			public const int Undefined = 2131755565;
			
			public const int CommonUnitCm = 2131755566;
			
			public const int CommonUnitCm2 = 2131755567;
			
			public const int CommonUnitCm3 = 2131755568;
			
			public const int CommonUnitDegrees = 2131755569;
			
			public const int Unit_Angstrom = 2131755570;
			
			public const int Unit_Are = 2131755571;
			
			public const int Unit_British_Thermal_Unit = 2131755572;
			
			public const int Unit_British_Thermal_Unit_Per_Hour = 2131755573;
			
			public const int Unit_Bar = 2131755574;
			
			public const int Unit_Calorie = 2131755575;
			
			public const int Unit_CaloriePerHour = 2131755576;
			
			public const int Unit_Centiliter = 2131755577;
			
			public const int Unit_Centimeter = 2131755578;
			
			public const int Unit_Day = 2131755579;
			
			public const int Unit_Decameter = 2131755580;
			
			public const int Unit_Decimeter = 2131755581;
			
			public const int Unit_Degree = 2131755582;
			
			public const int Unit_Foot = 2131755583;
			
			public const int Unit_Gradian = 2131755584;
			
			public const int Unit_Gram = 2131755585;
			
			public const int Unit_GramForce = 2131755586;
			
			public const int Unit_Gravity = 2131755587;
			
			public const int Unit_Hectare = 2131755588;
			
			public const int Unit_Hectometer = 2131755589;
			
			public const int Unit_Horsepower = 2131755590;
			
			public const int Unit_Hour = 2131755591;
			
			public const int Unit_InchPoundSystem = 2131755592;
			
			public const int Unit_Inch = 2131755593;
			
			public const int Unit_Joule = 2131755594;
			
			public const int Unit_JoulePerHour = 2131755595;
			
			public const int Unit_Kilogram = 2131755596;
			
			public const int Unit_KilogramForce = 2131755597;
			
			public const int Unit_KilogramForceMeter = 2131755598;
			
			public const int Unit_Kilojoule = 2131755599;
			
			public const int Unit_Kilometer = 2131755600;
			
			public const int Unit_Kilonewton = 2131755601;
			
			public const int Unit_Kilopound = 2131755602;
			
			public const int Unit_KilopoundForce = 2131755603;
			
			public const int Unit_Kilowatt = 2131755604;
			
			public const int Unit_Kilowatt_Hour = 2131755605;
			
			public const int Unit_Speed_Of_Light = 2131755606;
			
			public const int Unit_LightYear = 2131755607;
			
			public const int Unit_Liter = 2131755608;
			
			public const int Unit_Megajoule = 2131755609;
			
			public const int Unit_Megapascal = 2131755610;
			
			public const int Unit_Megawatt = 2131755611;
			
			public const int Unit_Meter = 2131755612;
			
			public const int Unit_MetricSystem = 2131755613;
			
			public const int Unit_Micrometer = 2131755614;
			
			public const int Unit_Mile = 2131755615;
			
			public const int Unit_Milligram = 2131755616;
			
			public const int Unit_Milliliter = 2131755617;
			
			public const int Unit_Millimeter = 2131755618;
			
			public const int Unit_Miliwatt = 2131755619;
			
			public const int Unit_Minute = 2131755620;
			
			public const int Unit_Months28d = 2131755621;
			
			public const int Unit_Month = 2131755622;
			
			public const int Unit_Nanometer = 2131755623;
			
			public const int Unit_NauticalMile = 2131755624;
			
			public const int Unit_Newton = 2131755625;
			
			public const int Unit_Others = 2131755626;
			
			public const int Unit_Ounce = 2131755627;
			
			public const int Unit_Pascal = 2131755628;
			
			public const int Unit_Pound = 2131755629;
			
			public const int Unit_Poundforce = 2131755630;
			
			public const int Unit_Pound_Foot = 2131755631;
			
			public const int Unit_Pound_Foot_Per_Hour = 2131755632;
			
			public const int Unit_Radian = 2131755633;
			
			public const int Unit_Second = 2131755634;
			
			public const int Unit_Standard = 2131755635;
			
			public const int Unit_StandardCode = 2131755636;
			
			public const int Unit_Ton = 2131755637;
			
			public const int Unit_TonForce = 2131755638;
			
			public const int Unit_Watt = 2131755639;
			
			public const int Unit_Watt_Hour = 2131755640;
			
			public const int Unit_Week = 2131755641;
			
			public const int Unit_Yard = 2131755642;
			
			public const int Unit_Years360d = 2131755643;
			
			public const int Unit_Year = 2131755644;
			
			public const int UseTwoDiameters = 2131755645;
			
			public const int v7_preference_off = 2131755823;
			
			public const int v7_preference_on = 2131755824;
			
			public const int Volume = 2131755646;
			
			public const int Weight = 2131755647;
			
			public const int Width = 2131755648;
			
			public const int Yes = 2131755649;
		}
	}
}
#pragma warning restore 1591
