/*
 * Renders a fixed reference table of reinforcing bars into a WebView. The table has one row per
 * diameter from BarCalculator, showing circumference, weight per metre, 12 m bars per ton, and the
 * total area for 1 to 20 bars. DoCalculations fills an HTML template asset by replacing %DIR%,
 * %CONTENT% and %FOOTER%, with the table rows coming from GetContent and the legend from
 * GetFooter. The tool has no input or saved state, so the data hooks are empty. The table is
 * rebuilt when units reset because labels, weights and areas depend on Global.Units, and the UI
 * language selects the labels and the text direction.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Webkit;
using EvleTix.Library.Concrete.BarCalculator;
using static EvleTix.Library.Units;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace EvleTix.Tools
{
    [SmartAssembly.Attributes.DoNotObfuscate]
    internal class EngSteelBarsBarTableFragment : _BaseToolFragment
    {
        private WebView? wv;

        public EngSteelBarsBarTableFragment() : base(ToolsEnum.Eng_SteelBars_BarTable)
        {
        }

        protected override string ConfigFileName
        {
            get
            {
                return "EngSteelBarsBarTableFragment";
            }
        }

        protected override View CreateLayout(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View? view = inflater.Inflate(Resource.Layout.fragment_eng_steelbars_bartable, container, false);

            this.wv = view.FindViewById<WebView>(Resource.Id.wv);

            // The table is built as soon as the view exists, since there is no input to wait for.
            this.DoCalculations();

            return view;
        }

        protected override void ClearData()
        {
        }

        protected override void FillDefaultData()
        {
        }

        internal override void ResetUnits()
        {
            // Rebuilding is the whole reset, because every unit-dependent value is read from
            // Global.Units during generation.
            this.DoCalculations();
        }

        protected override void LoadData(ISharedPreferences prefs)
        {
        }

        protected override void SaveData(ISharedPreferencesEditor editor)
        {
        }

        internal void DoCalculations()
        {
            var html = Helper.ReadTextAssetFile("BarTableHTML.txt");
            var dir = Helper.IsArabicLanguage(this.Activity) ? "rtl" : "ltr";
            var content = this.GetContent();

            html = html.Replace("%DIR%", dir);
            html = html.Replace("%CONTENT%", content);
            html = html.Replace("%FOOTER%", this.GetFooter());

            // Base64 encoding lets characters such as '#' and '%' and the non-ASCII labels reach
            // the WebView without URL escaping.
            string base64EncodedHtml = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(html));

            this.wv!.LoadData(base64EncodedHtml, "text/html; charset=utf-8", "base64");
            this.wv!.Reload();
        }

        private string GetContent()
        {
            double steelVolumeWeight = Options.SteelVolumeWeight;

            bool isArabic = Helper.IsArabicLanguage(Activity);
            string mm = isArabic ? "ملم" : "mm";
            string barsPerTon = isArabic ? "قضيب /طن" : "Bars /Ton";
            string barCount = isArabic ? "عدد القضبان" : "Bar Count";
            string area = isArabic ? "المساحة" : "Area";

            // Kilogram or Ton force units label weight as kg/m, and weight is divided by 10
            // further down; any other force unit is labelled N/m.
            bool isKgUnit = Global.Units.Force == ForceUnits.Kilogram || Global.Units.Force == ForceUnits.Ton;

            string weightUnit = isArabic ?
                (isKgUnit ? "(كغ/م)" : "(ن/م)") :
                (isKgUnit ? "(Kg/m)" : "(N/m)");

            var unitSymbol = Global.Units.GetCurrentUnitName(UnitTypes.Reinforcement, false);
            // The last character of the unit name is treated as the exponent, and every occurrence
            // of that character is replaced with a superscript 2 before the result is wrapped in
            // parentheses.
            unitSymbol = "(" + unitSymbol.Replace(unitSymbol.Last().ToString(), "<sup>2</sup>") + ")";

            var sb = new StringBuilder();
            // Twenty area columns plus a repeated diameter column after the 10th and 20th give the
            // "Bar Count" header its colspan of 22.
            int barCountPerRow = 20;
            // {0} is the cell text and {1} is an attribute string that carries its own leading
            // space, or is empty.
            string tableHeadeOrderedListTD = "<th{1}>{0}</th>";
            // G15 prints the rounded doubles with up to 15 significant digits and no padded zeros.
            string tableBodyTD = "<td>{0:G15}</td>";

            #region " head "

            List<int> barDiameters = BarCalculator.GetIntBarDiameters();

            sb.Append("<tr>");
            // The first four columns each span all three header rows.
            sb.Append(string.Format(tableHeadeOrderedListTD, "C<br/>(" + mm + ")", " rowspan=3"));
            sb.Append(string.Format(tableHeadeOrderedListTD, "W<br/>" + weightUnit, " rowspan=3"));
            sb.Append(string.Format(tableHeadeOrderedListTD, barsPerTon + "<br/>", " rowspan=3"));
            sb.Append(string.Format(tableHeadeOrderedListTD, "&Phi;<br/>(" + mm + ")", " rowspan=3"));
            sb.Append(string.Format(tableHeadeOrderedListTD, barCount, " colspan=" + (barCountPerRow + 2).ToString()));
            sb.Append("</tr>");

            sb.Append("<tr>");
            for (int c = 1; c <= barCountPerRow; c++)
            {
                sb.Append(string.Format(tableHeadeOrderedListTD, c, ""));
                // The literals 10 and 20 assume barCountPerRow is 20, and so do the two colspan=10
                // cells below; changing the count means changing all of them.
                if (c == 10 || c == 20)
                    sb.Append(string.Format(tableHeadeOrderedListTD, "&Phi;<br/>(" + mm + ")", " rowspan=2"));
            }
            sb.Append("</tr>");

            sb.Append("<tr>");
            // These two cells fill the third header row, because the repeated diameter headers
            // from the row above already span down into it.
            sb.Append(string.Format(tableHeadeOrderedListTD, area + " " + unitSymbol, " colspan=10"));
            sb.Append(string.Format(tableHeadeOrderedListTD, area + " " + unitSymbol, " colspan=10"));
            sb.Append("</tr>");

            #endregion " head "

            foreach (int mmDiameter in barDiameters)
            {
                // The cross-section in mm² for a 12 mm bar is π·144/4 ≈ 113.1.
                var area1 = (Math.PI * mmDiameter * mmDiameter) / 4;

                // For a 12 mm bar this is π·12 ≈ 37.7, rounded to one decimal place.
                var circumference = Math.Round(Math.PI * mmDiameter, 1);
                // Assuming the diameter is in mm, area1 is in mm² and steelVolumeWeight is a
                // volume weight, so area1 * value * 1000 yields a per-metre figure with unit
                // scaling folded in. The result is rounded before the bars-per-ton step, so that
                // step inherits the rounding.
                var weight = Math.Round(area1 * steelVolumeWeight * 1000, 2);
                // The count of 12 m bars is 10000/(12·W); for example, W = 8.88 gives 10000/106.56
                // ≈ 93.8.
                var barsInTon = Math.Round(10000 / (12 * weight), 1);

                // The division by 10 comes after barsInTon, so the bars-per-ton column uses the
                // undivided weight whichever unit is shown.
                if (isKgUnit)
                    weight = weight / 10;

                sb.Append("<tr>");

                sb.Append(string.Format(tableBodyTD, circumference, ""));
                sb.Append(string.Format(tableBodyTD, weight, ""));
                sb.Append(string.Format(tableBodyTD, barsInTon, ""));
                // The diameter is written as a header cell so it stands out within the body row.
                sb.Append(string.Format(tableHeadeOrderedListTD, mmDiameter, ""));

                for (int c = 1; c <= barCountPerRow; c++)
                {
                    // The total for c bars is rounded to whole mm² before unit conversion; for
                    // example, 3 × 113.1 = 339.3, which becomes 339.
                    double barArea = Math.Round(c * area1, 0);
                    barArea = Global.Units.ConvertUnit(UnitTypes.Reinforcement, barArea, false, true);

                    sb.Append(string.Format(tableBodyTD, barArea, ""));

                    // The diameter is repeated after the 10th and 20th areas, which lines up with
                    // the header layout.
                    if (c == 10 || c == 20)
                        sb.Append(string.Format(tableHeadeOrderedListTD, mmDiameter, ""));
                }
                sb.Append("</tr>");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Builds the legend for the symbols and shows Options.SteelVolumeWeight, the same value
        /// used for the weights, converted into the current units.
        /// </summary>
        private string GetFooter()
        {
            bool isArabic = Helper.IsArabicLanguage(Activity);
            var sb = new StringBuilder();

            if (isArabic)
            {
                sb.AppendLine("&Phi;: قطر قضيب التسليح<br/>");
                sb.AppendLine("C: محيط قضيب التسليح<br/>");
                sb.AppendLine("W: وزن المتر الطولي<br/>");
                sb.AppendLine("قضيب / طن: عدد القضبان بطول 12 م في الطن<br/>");
                sb.AppendLine("الوزن الحجمي المعتمد للفولاذ: " + Global.Units.ConvertUnitStandardString(UnitTypes.VolumeWeight, Options.SteelVolumeWeight, true, Languages.Arabic) + "<br/>");
            }
            else
            {
                sb.AppendLine("&Phi;: Bar Diameter<br/>");
                sb.AppendLine("C: Circumference<br/>");
                sb.AppendLine("W: Weight per Meter<br/>");
                sb.AppendLine("Bars / Ton: Count of 12m bars per ton<br/>");
                sb.AppendLine("Steel Volume Weight: " + Global.Units.ConvertUnitStandardString(UnitTypes.VolumeWeight, Options.SteelVolumeWeight, true, Languages.English) + "<br/>");
            }

            return sb.ToString();
        }
    }
}
