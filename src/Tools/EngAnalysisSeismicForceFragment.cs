/*
 * Computes seismic base shear and story results under one of two selectable methods and shows
 * them, along with a response spectrum. Choosing a method or zone toggles which input groups are
 * visible. Every input change runs DoCalculations, which first derives the coefficient fields
 * through CalcParameters, then checks the required inputs, builds the parameter object for the
 * active method, calls the Seismic solver, and fills the result fields, grid and spectrum view. A
 * shared IgnoreTextChanged flag suppresses recalculation during setup, loading, clearing and
 * defaults.
 */
using System;
using System.Linq;
using System.Text;

using Android.OS;
using Android.Text;
using EvleTix.Controls;
using EvleTix.Library.Concrete.SyrianCode.Analysis;
using static EvleTix.Library.Concrete.SyrianCode.Analysis.Seismic;

using SmartAssembly.Attributes;

namespace EvleTix.Tools
{
    [DoNotObfuscate]
    class EngAnalysisSeismicForceFragment : _BaseToolFragment
    {
        /// <summary>
        /// Story cap when IsProVersion is false: adding a story beyond it is cancelled, and
        /// LoadData reads at most this many stories.
        /// </summary>
        const int LITE_STORY_COUNT = 4;
        /// <summary>
        /// While true, DoCalculations returns at once, so bulk changes to many fields don't
        /// recalculate after each one.
        /// </summary>
        bool IgnoreTextChanged = false;

        #region Controls
        Android.Views.ViewGroup grpUBC = null;
        Android.Views.ViewGroup grpZone4 = null;
        Android.Views.ViewGroup grpIBC = null;
        TitledSpinner cmbMethod = null;
        NumericWithUnit numI = null;
        NumericWithUnit numR = null;
        TitledSpinner cmbZone = null;
        TitledSpinner cmbSoilProfile = null;
        TitledSpinner cmbSourceType = null;
        TitledSpinner cmbCt = null;
        NumericWithUnit numCa = null;
        NumericWithUnit numCv = null;
        NumericWithUnit numNa = null;
        NumericWithUnit numNv = null;
        NumericWithUnit numDistance = null;
        TitledSpinner cmbSiteClass = null;
        TitledSpinner cmbCity = null;
        TitledSpinner cmbStructureType = null;
        NumericWithUnit numSS = null;
        NumericWithUnit numS1 = null;
        NumericWithUnit numFa = null;
        NumericWithUnit numFv = null;
        NumericWithUnit numCt = null;
        NumericWithUnit numX = null;
        NumericWithUnit numPeriod = null;
        NumericWithUnit numWeight = null;
        NumericWithUnit numVmax = null;
        NumericWithUnit numVmin = null;
        NumericWithUnit numV = null;
        NumericWithUnit numFt = null;
        SeismicBuildingGrid grdStories = null;
        SeismicResultGrid grdResult = null;
        ResultStatus ctlStatus = null;
        ResponseSpectrumView ctlSpectrum = null;
        #endregion

        //--------------------------------------------------------------------------
        #region Constructors, Create
        public EngAnalysisSeismicForceFragment() : base(ToolsEnum.Eng_Analysis_SeismicForce) { }

        protected override string ConfigFileName
        {
            get { return "EngAnalysisSeismicForce"; }
        }

        protected override Android.Views.View CreateLayout(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            // Inflate the layout for this fragment
            Android.Views.View rslt = inflater.Inflate(Resource.Layout.fmt_eng_analysis_seismic_force, container, false);

            grpUBC = rslt.FindViewById<Android.Views.ViewGroup>(Resource.Id.grpUBC);
            grpZone4 = rslt.FindViewById<Android.Views.ViewGroup>(Resource.Id.grpZone4);
            grpIBC = rslt.FindViewById<Android.Views.ViewGroup>(Resource.Id.grpIBC);

            // All three groups start hidden; the DesignMethod and Zone setters, called from the
            // spinner handlers, reveal the ones that apply.
            grpUBC.Visibility = Android.Views.ViewStates.Gone;
            grpZone4.Visibility = Android.Views.ViewStates.Gone;
            grpIBC.Visibility = Android.Views.ViewStates.Gone;

            cmbMethod = rslt.FindViewById<TitledSpinner>(Resource.Id.cmbMethod);
            numI = rslt.FindViewById<NumericWithUnit>(Resource.Id.numI);
            numR = rslt.FindViewById<NumericWithUnit>(Resource.Id.numR);
            cmbZone = rslt.FindViewById<TitledSpinner>(Resource.Id.cmbZone);
            cmbSoilProfile = rslt.FindViewById<TitledSpinner>(Resource.Id.cmbSoilProfile);
            cmbSourceType = rslt.FindViewById<TitledSpinner>(Resource.Id.cmbSourceType);
            cmbCt = rslt.FindViewById<TitledSpinner>(Resource.Id.cmbCt);
            numCa = rslt.FindViewById<NumericWithUnit>(Resource.Id.numCa);
            numCv = rslt.FindViewById<NumericWithUnit>(Resource.Id.numCv);
            numNa = rslt.FindViewById<NumericWithUnit>(Resource.Id.numNa);
            numNv = rslt.FindViewById<NumericWithUnit>(Resource.Id.numNv);
            numDistance = rslt.FindViewById<NumericWithUnit>(Resource.Id.numDistance);
            cmbSiteClass = rslt.FindViewById<TitledSpinner>(Resource.Id.cmbSiteClass);
            cmbCity = rslt.FindViewById<TitledSpinner>(Resource.Id.cmbCity);
            cmbStructureType = rslt.FindViewById<TitledSpinner>(Resource.Id.cmbStructureType);
            numSS = rslt.FindViewById<NumericWithUnit>(Resource.Id.numSS);
            numS1 = rslt.FindViewById<NumericWithUnit>(Resource.Id.numS1);
            numFa = rslt.FindViewById<NumericWithUnit>(Resource.Id.numFa);
            numFv = rslt.FindViewById<NumericWithUnit>(Resource.Id.numFv);
            numCt = rslt.FindViewById<NumericWithUnit>(Resource.Id.numCt);
            numX = rslt.FindViewById<NumericWithUnit>(Resource.Id.numX);
            numPeriod = rslt.FindViewById<NumericWithUnit>(Resource.Id.numPeriod);
            numWeight = rslt.FindViewById<NumericWithUnit>(Resource.Id.numWeight);
            numVmax = rslt.FindViewById<NumericWithUnit>(Resource.Id.numVmax);
            numVmin = rslt.FindViewById<NumericWithUnit>(Resource.Id.numVmin);
            numV = rslt.FindViewById<NumericWithUnit>(Resource.Id.numV);
            numFt = rslt.FindViewById<NumericWithUnit>(Resource.Id.numFt);
            grdStories = rslt.FindViewById<SeismicBuildingGrid>(Resource.Id.grdStories);
            grdResult = rslt.FindViewById<SeismicResultGrid>(Resource.Id.grdResult);
            ctlStatus = rslt.FindViewById<ResultStatus>(Resource.Id.ctlStatus);
            ctlSpectrum = rslt.FindViewById<ResponseSpectrumView>(Resource.Id.ctlSpectrum);

            numV.SetBackgroundColor(Resources.GetColor(Resource.Color.plastic_bg, null));

            // Suppression stays on while the spinners are filled, so any selection event raised
            // during setup skips calculation.
            IgnoreTextChanged = true;

            // The city table is read before Seismic.Cities is queried below.
            Seismic.ReadCities(Helper.ReadTextAssetFile("Syria_SsS1.txt"));

            var IsAr = Helper.IsArabicLanguage(Context);
            // Spinner positions match Seismic.Cities indices one to one; the cmbCity handler
            // relies on this when it indexes Cities by SelectedPosition.
            string[] arrCities = Seismic.Cities.Select(c => IsAr ? c.NameArabic : c.NameEnglish).ToArray();

            cmbCity.SetDataSource(arrCities);
            cmbMethod.SetDataSource(Resource.Array.SeismicForce_Methods_Titles);
            cmbZone.SetDataSource(Resource.Array.SeismicForce_ZoneArea_Titles);
            cmbSoilProfile.SetDataSource(Resource.Array.SeismicForce_SoilProfile_Titles);
            cmbSourceType.SetDataSource(Resource.Array.SeismicForce_SourceType_Titles);
            cmbCt.SetDataSource(Resource.Array.SeismicForce_Ct_Titles);
            cmbSiteClass.SetDataSource(Resource.Array.SeismicForce_SoilProfile_Titles);
            cmbStructureType.SetDataSource(Resource.Array.SeismicForce_StructureTypes_Titles);

            SetupEvents();

            IgnoreTextChanged = false;

            return rslt;
        }

        void SetupEvents()
        {
            cmbMethod.ItemSelected += (o, e) =>
            {
                // The spinner position is cast straight to MethodEnum, so the order of the method
                // titles array must match the enum order.
                DesignMethod = (MethodEnum)e.Position;
                DoCalculations();
            };
            numI.TextChanged += (o, e) =>
            {
                DoCalculations();
            };
            numR.TextChanged += (o, e) =>
            {
                DoCalculations();
            };
            cmbZone.ItemSelected += (o, e) =>
            {
                // The Zone setter also shows or hides the zone-4 group.
                Zone = e.Position;
                DoCalculations();
            };
            cmbSoilProfile.ItemSelected += (o, e) =>
            {
                // Soil profile and site class use the same titles array, so their positions map
                // directly. Only the spinner that belongs to the active method copies its choice
                // to the other one and recalculates.
                if (DesignMethod == MethodEnum.UBC97)
                {
                    cmbSiteClass.SelectedPosition = cmbSoilProfile.SelectedPosition;
                    DoCalculations();
                }
            };
            cmbSourceType.ItemSelected += (o, e) =>
            {
                DoCalculations();
            };
            numDistance.TextChanged += (o, e) =>
            {
                DoCalculations();
            };
            cmbCt.ItemSelected += (o, e) =>
            {
                DoCalculations();
            };
            cmbSiteClass.ItemSelected += (o, e) =>
            {
                if (DesignMethod == MethodEnum.IBC2009)
                {
                    cmbSoilProfile.SelectedPosition = cmbSiteClass.SelectedPosition;
                    DoCalculations();
                }
            };
            cmbCity.ItemSelected += (o, e) =>
            {
                // Position 0 is manual entry, so Ss and S1 become editable. Any other position
                // locks both fields and copies the chosen city's values from the table.
                if (cmbCity.SelectedPosition == 0)
                {
                    numSS.ReadOnly = false;
                    numS1.ReadOnly = false;
                }
                else
                {
                    numSS.ReadOnly = true;
                    numS1.ReadOnly = true;
                    numSS.Value = Seismic.Cities[cmbCity.SelectedPosition].Ss;
                    numS1.Value = Seismic.Cities[cmbCity.SelectedPosition].S1;
                }
            };
            numSS.TextChanged += (o, e) =>
            {
                DoCalculations();
            };
            numS1.TextChanged += (o, e) =>
            {
                DoCalculations();
            };
            cmbStructureType.ItemSelected += (o, e) =>
            {
                DoCalculations();
            };
            grdStories.ValueChanged += (o, e) =>
            {
                DoCalculations();
            };
            grdStories.BeforeAddStory += (o, e) =>
            {
                // Setting e.Cancel makes the grid refuse the new story. For example, in lite mode
                // with 4 stories, adding a fifth shows the message and is cancelled.
                if ((IsProVersion == false) && (grdStories.ItemCount >= LITE_STORY_COUNT))
                {
                    MessageHelper.ShowProFeatureMessage();
                    e.Cancel = true;
                }
            };
            numPeriod.Click += (o, e) =>
            {
                // Moves the spectrum marker to the computed period; this is skipped when the
                // period is not positive.
                if (numPeriod.Value > 0)
                {
                    ctlSpectrum.SetPeriod((float)numPeriod.Value);
                }
            };
        }

        /// <summary>
        /// The getter reads the spinner; the setter writes the spinner position and switches the
        /// visibility of the method groups and the Ft field.
        /// </summary>
        MethodEnum DesignMethod
        {
            get
            {
                return (MethodEnum)cmbMethod.SelectedPosition;
            }
            set
            {
                // The ItemSelected handler calls this setter with the position just selected, so
                // this line writes back the same position.
                cmbMethod.SelectedPosition = (int)value;
                switch (value)
                {
                    case MethodEnum.UBC97:
                        grpUBC.Visibility = Android.Views.ViewStates.Visible;
                        grpIBC.Visibility = Android.Views.ViewStates.Gone;

                        numFt.Visibility = Android.Views.ViewStates.Visible;
                        break;
                    case MethodEnum.IBC2009:
                        grpUBC.Visibility = Android.Views.ViewStates.Gone;
                        grpIBC.Visibility = Android.Views.ViewStates.Visible;

                        numFt.Visibility = Android.Views.ViewStates.Gone;
                        break;
                }
            }
        }

        int Zone
        {
            get
            {
                return cmbZone.SelectedPosition;
            }
            set
            {
                cmbZone.SelectedPosition = value;
                // The zone-4 group is visible only when the position equals ZoneAreaEnum._4;
                // CheckMissingValues requires numDistance only in that case.
                grpZone4.Visibility = (value == (int)ZoneAreaEnum._4) ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;
            }
        }
        #endregion

        //--------------------------------------------------------------------------
        #region Commands
        protected override void ClearData()
        {
            // The previous flag value is restored rather than reset to false, so a call made while
            // suppression is on keeps it on.
            var oldIgnoreTextChanged = IgnoreTextChanged;
            IgnoreTextChanged = true;

            numI.ValueString = "";
            numR.ValueString = "";
            numDistance.ValueString = "";
            // When a city is chosen, its Ss and S1 stay and only manual-entry fields are cleared.
            // Fa and Fv are refilled by CalcParameters whenever Ss and S1 are valid.
            if (cmbCity.SelectedPosition == 0)
            {
                numSS.ValueString = "";
                numS1.ValueString = "";
                numFv.ValueString = "";
                numFa.ValueString = "";
            }

            grdStories.ClearControls();

            IgnoreTextChanged = oldIgnoreTextChanged;

            DoCalculations();
        }

        void ClearResult()
        {
            // Clears only the output fields, the result grid and the spectrum; inputs are kept.
            numPeriod.ValueString = "";
            numWeight.ValueString = "";
            numVmax.ValueString = "";
            numVmin.ValueString = "";
            numV.ValueString = "";
            numFt.ValueString = "";
            grdResult.ClearValues();
            ctlSpectrum.ClearFunction();
        }

        protected override void FillDefaultData()
        {
            var oldIgnoreTextChanged = IgnoreTextChanged;
            IgnoreTextChanged = true;

            numI.Value = 1.0;
            // The R default depends on the current method: 4.5 under UBC97 and 5 otherwise.
            if (DesignMethod == MethodEnum.UBC97)
                numR.Value = 4.5;
            else
                numR.Value = 5;
            cmbZone.SelectedPosition = 3;
            cmbSoilProfile.SelectedPosition = (int)SoilProfilesEnum.Sc;
            cmbCt.SelectedPosition = 2;
            cmbSourceType.SelectedPosition = (int)SourceTypesEnum.A;
            numDistance.Value = 15;
            // Site class mirrors soil profile, so both methods start on the same soil category.
            cmbSiteClass.SelectedPosition = cmbSoilProfile.SelectedPosition;
            cmbCity.SelectedPosition = 0;
            numSS.Value = 1.191;
            numS1.Value = 0.347;
            cmbStructureType.SelectedPosition = (int)StructureTypesEnum.AllOtherStructuralSystems;

            IgnoreTextChanged = oldIgnoreTextChanged;

            DoCalculations();
        }

        internal override void ResetUnits()
        {
            grdStories.ResetUnits();
            grdResult.ResetUnitInTitles();
            numWeight.ResetUnit();
            numVmin.ResetUnit();
            numVmax.ResetUnit();
            numV.ResetUnit();
            numFt.ResetUnit();
        }

        protected override void LoadData(Android.Content.ISharedPreferences prefs)
        {
            IgnoreTextChanged = true;

            // The second argument of each Get call is used when nothing has been saved yet. The
            // method default here is IBC2009, and the R default "5" matches FillDefaultData for
            // that method.
            cmbMethod.SelectedPosition = prefs.GetInt("CalcMethod", (int)MethodEnum.IBC2009);
            numI.ValueString = prefs.GetString("I", "1");
            numR.ValueString = prefs.GetString("R", "5");
            cmbZone.SelectedPosition = prefs.GetInt("Zone", 3);
            cmbSoilProfile.SelectedPosition = prefs.GetInt("SoilProfile", (int)SoilProfilesEnum.Sc);
            cmbSourceType.SelectedPosition = prefs.GetInt("SourceType", (int)SourceTypesEnum.A);
            numDistance.ValueString = prefs.GetString("DistanceKM", "15");
            cmbCt.SelectedPosition = prefs.GetInt("CtUBC97", (int)CtUBC97Enum._0731);
            cmbSiteClass.SelectedPosition = prefs.GetInt("SiteClass", (int)SoilProfilesEnum.Sc);
            cmbCity.SelectedPosition = prefs.GetInt("City", 0);
            // Stored Ss and S1 text is applied only in manual-entry mode; for a chosen city, the
            // saved text is not used.
            if (cmbCity.SelectedPosition == 0)
            {
                numSS.ValueString = prefs.GetString("Ss", "1.191");
                numS1.ValueString = prefs.GetString("S1", "0.347");
            }
            cmbStructureType.SelectedPosition = prefs.GetInt("StructureType", (int)StructureTypesEnum.AllOtherStructuralSystems);

            var StoriesCount = -1;
            // In lite mode at most LITE_STORY_COUNT stories are loaded; otherwise -1 is passed.
            if (IsProVersion == false)
                StoriesCount = LITE_STORY_COUNT;
            grdStories.LoadValues(prefs, StoriesCount);

            numI.RequestFocus();

            IgnoreTextChanged = false;

            DoCalculations();
        }

        protected override void SaveData(Android.Content.ISharedPreferencesEditor editor)
        {
            editor.PutInt("CalcMethod", cmbMethod.SelectedPosition);
            editor.PutString("I", numI.ValueString);
            editor.PutString("R", numR.ValueString);
            editor.PutInt("Zone", cmbZone.SelectedPosition);
            editor.PutInt("SoilProfile", cmbSoilProfile.SelectedPosition);
            editor.PutInt("SourceType", cmbSourceType.SelectedPosition);
            editor.PutString("DistanceKM", numDistance.ValueString);
            editor.PutInt("CtUBC97", cmbCt.SelectedPosition);
            editor.PutInt("SiteClass", cmbSiteClass.SelectedPosition);
            editor.PutInt("City", cmbCity.SelectedPosition);
            // Ss and S1 are saved even when a city is chosen, although LoadData applies them only
            // when City is 0.
            editor.PutString("Ss", numSS.ValueString);
            editor.PutString("S1", numS1.ValueString);
            editor.PutInt("StructureType", cmbStructureType.SelectedPosition);

            grdStories.SaveValues(editor);
        }
        #endregion

        //--------------------------------------------------------------------------
        #region Calculating

        internal void CalcParameters()
        {
            // Na and Nv come from source type and distance. Ca and Cv are computed from them
            // below, so this order is required.
            var SourceType = (SourceTypesEnum)cmbSourceType.SelectedPosition;
            numNa.Value = Seismic.CalcNa(SourceType, numDistance.Value);
            numNv.Value = Seismic.CalcNv(SourceType, numDistance.Value);

            var SoilProfile = (SoilProfilesEnum)cmbSoilProfile.SelectedPosition;
            var ZoneArea = (ZoneAreaEnum)Zone;
            numCa.Value = Seismic.CalcCa(SoilProfile, ZoneArea, numNa.Value);
            numCv.Value = Seismic.CalcCv(SoilProfile, ZoneArea, numNv.Value);

            // Fa and Fv are computed only when both inputs are valid; otherwise they are blanked,
            // so no values from earlier input remain.
            if (numSS.IsValidValue && numS1.IsValidValue)
            {
                var SiteClass = (SoilProfilesEnum)cmbSiteClass.SelectedPosition;
                var Ss = numSS.Value;
                var S1 = numS1.Value;
                numFa.Value = Seismic.CalcFa(SiteClass, Ss);
                numFv.Value = Seismic.CalcFv(SiteClass, S1);
            }
            else
            {
                numFa.ValueString = "";
                numFv.ValueString = "";
            }

            var SType = (StructureTypesEnum)cmbStructureType.SelectedPosition;
            // Ct and x are derived from structure type whatever the method; only the IBC2009 path
            // uses them.
            numCt.Value = Seismic.CalcCtIBC(SType);
            numX.Value = Seismic.CalcX(SType);
        }

        internal void DoCalculations()
        {
            if (IgnoreTextChanged) return;
            // CalcParameters runs before validation, so the derived fields stay current even when
            // the calculation then stops on missing input.
            CalcParameters();
            if (!CheckMissingValues()) return;

            SeismicResult result;
            var stInfo = grdStories.GetStoriesInfo();
            if (DesignMethod == MethodEnum.UBC97)
            {
                // The UBC97 Ct comes from the cmbCt spinner through CalcCtUBC, not from numCt,
                // which holds the structure-type value.
                var ubcParams = new UBC97Parameters
                {
                    I = numI.Value,
                    Na = numNa.Value,
                    Nv = numNv.Value,
                    Ca = numCa.Value,
                    Cv = numCv.Value,
                    R = numR.Value,
                    Ct = Seismic.CalcCtUBC((CtUBC97Enum)cmbCt.SelectedPosition),
                    Zone = (ZoneAreaEnum)cmbZone.SelectedPosition
                };
                result = Seismic.CalcUBC97(stInfo, ubcParams);
            }
            else
            {
                var ibcParams = new IBC2009Parameters
                {
                    I = numI.Value,
                    Ct = numCt.Value,
                    x = numX.Value,
                    R = numR.Value,
                    Ss = numSS.Value,
                    S1 = numS1.Value,
                    Fa = numFa.Value,
                    Fv = numFv.Value,
                };
                result = Seismic.CalcIBC2009(stInfo, ibcParams);
            }

            // All result fields are overwritten on each successful run; ClearResult blanks them
            // when validation fails.
            grdResult.LoadData(result.Stories);
            numPeriod.Value = result.Period;
            numWeight.Value = result.Weight;
            numVmax.Value = result.Vmax;
            numVmin.Value = result.Vmin;
            numV.Value = result.V;
            numFt.Value = result.Ft;

            float[] arrToDraw;//=new float[] {T0 , Ts} in sec
            if (DesignMethod == MethodEnum.UBC97)
            {
                // Ts = Cv / (2.5·Ca). For example, Cv = 0.5 and Ca = 0.4 give Ts = 0.5 / 1.0 =
                // 0.5, so the array is {0.1, 0.5}.
                var Ts = (float)(numCv.Value / (2.5 * numCa.Value));
                arrToDraw = new float[] { 0.2f * Ts, Ts };
            }
            else
            {
                var Sds = (float)Seismic.CalcSds(numSS.Value, numFa.Value);
                var Sd1 = (float)Seismic.CalcSd1(numS1.Value, numFv.Value);
                // Uses the ratio Sd1/Sds. For example, Sds = 1.0 and Sd1 = 0.4 give {0.08, 0.4}.
                arrToDraw = new float[] { 0.2f * Sd1 / Sds, Sd1 / Sds };
            }
            // The view evaluates CalcResponseSpectrum as its curve. The second argument is R/I,
            // for example R = 5 and I = 1 give 5; validation has already required both fields to
            // be valid.
            ctlSpectrum.SetFunction(CalcResponseSpectrum, (float)(numR.Value / numI.Value), 0, 8, 0.2f, arrToDraw);
            ctlSpectrum.SetPeriod((float)numPeriod.Value);
        }

        /// <summary>
        /// Reads the controls on every call, so the curve reflects whatever the fields hold
        /// whenever the view evaluates it.
        /// </summary>
        private float CalcResponseSpectrum(float T)
        {
            if (DesignMethod == MethodEnum.UBC97)
                return Seismic.CalcResponseSpectrumUBC97((float)numCa.Value, (float)numCv.Value, T);
            else
                return Seismic.CalcResponseSpectrumIBC2009((float)numSS.Value, (float)numS1.Value, (float)numFa.Value, (float)numFv.Value, T);
        }
        #endregion

        //--------------------------------------------------------------------------
        #region Validate
        bool CheckMissingValues()
        {
            bool rslt = true;

            rslt = (numI.IsValidValue && numR.IsValidValue);

            // At least one story must exist, and every story must hold valid values.
            rslt &= (grdStories.ItemCount > 0) && grdStories.AllHasValidValues;

            if (DesignMethod == MethodEnum.UBC97)
            {
                // Under UBC97, distance is required only in zone 4; under the other method, Ss and
                // S1 are always required, whether typed or copied from a city.
                if ((int)ZoneAreaEnum._4 == Zone)
                    rslt &= (numDistance.IsValidValue);
            }
            else
                rslt &= (numSS.IsValidValue && numS1.IsValidValue);

            // The status is set here in both cases, so a successful check already shows the
            // no-errors message before the solver runs.
            if (!rslt)
            {
                ctlStatus.SetTextAndStatus(Resource.String.errXMissedRequiredParameter, ResultStatus.StatusEnum.Error);
                ClearResult();
            }
            else
                ctlStatus.SetTextAndStatus(Resource.String.okCalcFinishedWithNoErrors, ResultStatus.StatusEnum.OK);

            return rslt;
        }
        #endregion
    }
}
