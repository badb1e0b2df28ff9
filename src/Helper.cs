using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Java.Interop;
using Android.Content.Res;
using static EvleTix.Library.Mathematics.Equations.NDegree;

namespace EvleTix
{
	[SmartAssembly.Attributes.DoNotObfuscateType]
	static class Helper
	{
		/// <summary>
		/// Numbers are parsed and formatted with a fixed English culture, so a comma is always the
		/// thousands separator and a dot the decimal point, whatever the device language (Arabic
		/// included).
		/// </summary>
		static CultureInfo ci = new CultureInfo("en");

		#region Parse Numbers
		internal static bool TryParseDouble(string s, out double result)
		{
			// NumberStyles.Any accepts thousands separators, currency symbols, exponents and
			// surrounding spaces, so "1,234.5" parses to 1234.5; null or empty text returns false.
			return double.TryParse(s, NumberStyles.Any, ci, out result);
		}

		internal static double ParseDouble(string s)
		{
			// Unlike the Try form, this uses the default Float|AllowThousands style and throws on
			// bad input.
			return double.Parse(s, ci);
		}

		internal static bool TryParseInteger(string s, out int result)
		{
			return int.TryParse(s, NumberStyles.Any, ci, out result);
		}

		internal static int ParseInteger(string s)
		{
			return int.Parse(s, ci);
		}

		internal static bool TryParseLong(string s, out long result)
		{
			return long.TryParse(s, NumberStyles.Any, ci, out result);
		}

		internal static long ParseLong(string s)
		{
			return long.Parse(s, ci);
		}
		#endregion

		//make sure returned value in the correct range for specified type
		internal static int GetEditTextIntValue(EditText et, int defaultValue)
		{
			int result = defaultValue;
			// TryParse sets result to 0 on failure, so the default must be assigned again here
			// rather than relying on the initial value.
			if (!TryParseInteger(et.Text, out result))
				result = defaultValue;
			return result;
		}

		internal static long GetEditTextLongValue(EditText et, long defaultValue)
		{
			long result = defaultValue;
			if (!TryParseLong(et.Text, out result))
				result = defaultValue;
			return result;
		}

		internal static double GetEditTextDoubleValue(EditText et, double defaultValue)
		{
			double result = defaultValue;
			if (!TryParseDouble(et.Text, out result))
				result = defaultValue;
			return result;
		}

		#region filter
		/// <summary>
		/// create new regex obj that filters names (tools, terms, volume weights) by the words of a search
		/// </summary>
		public static Regex CreateFilterRegex(string filter, RegexOptions options = RegexOptions.IgnoreCase | RegexOptions.Compiled)
		{
			// Throws on a null filter; callers pass the text of a search box.
			filter = filter.Trim();

			filter = filter.Replace(@"\", @"\\"); //escape of escape 
			// Regex metacharacters are removed rather than escaped; a backslash was doubled just
			// before so it stays literal.
			filter = Regex.Replace(filter, @"[\[\]\(\)\*\+\?'`-]", ""); //remove regex special symbols
			filter = Regex.Replace(filter, @"\s+", " "); //remove additional space

			// A word ending in ha, ta marbuta or alef is tagged with a backquote so that any of
			// the three letters matches at that position.
			filter = Regex.Replace(filter, @"([هةا])\b", "`"); //mark for ة or ه or ا at the end of words to mirror to (ه or ة or ا)

			// Each word becomes a lookahead, so all words must appear somewhere in the name but in
			// any order; "ab cd" becomes "(?=.*ab)(?=.*cd)".
			filter = Regex.Replace(filter, @"([\w`]+)", "(?=.*$1)"); //make every word optional
			filter = Regex.Replace(filter, @"\s+", ""); //remove space to make ordering work on words

			// Spelling variants of alef, ya and waw are folded into character classes so that a
			// search matches names whatever the hamza form.
			filter = Regex.Replace(filter, "[اأإآ]", "[اأإآ]");
			filter = Regex.Replace(filter, "([يئى])", "[يئى]");
			filter = Regex.Replace(filter, "[وؤ]", "[وؤ]");
			filter = Regex.Replace(filter, "[هة]", "[هة]");
			// Done last so that the class inserted for the tag is not rewritten by the
			// replacements above.
			filter = filter.Replace(@"`", "[هةا]");

			// An empty or fully stripped filter matches every name.
			if (filter == "")
				filter = ".*";

			return new Regex(filter, options);
		}
		#endregion

		#region formating numbers
		/// <summary>
		/// format number to string, number will see with comma's
		/// </summary>
		internal static string FormatNumber(double no)
		{
			// Very large values use up to 10 significant digits (exponent form when needed)
			// instead of a long grouped string; very small ones use the default form so they do
			// not round to 0.
			if (no == 0)
				no = 0; // no "-0": .NET prints the sign of a negative zero, Android's runtime did not
			if (Math.Abs(no) > 1E10)
				return no.ToString("G10", ci);
			else if (Math.Abs(no) < 1E-5)
				return no.ToString("G15", ci);
			else
				return no.ToString(@"#,##0.############", ci);
		}

		internal static string FormatNumber(double no, string format)
		{
			return no.ToString(format, ci);
		}

		/// <summary>
		/// format number to string, number will see with comma's
		/// </summary>
		/// <param name="decimals">specify digits that will see after dot </param>
		internal static string FormatNumber(double no, int decimals)
		{
			// Rounds to the given decimals with no grouping and no trailing zeros, e.g. (2.5, 0)
			// gives "2" because Math.Round uses banker's rounding.
			return Math.Round(no, decimals).ToString(ci);
		}

		internal static string FormatNumber(ComplexNumber no, int decimals)
		{
			// A non-real value is shown as "a +b i" or "a -b i"; the minus comes from the number
			// itself.
			if (Math.Round(no.Real, decimals) == 0)
				no.Real = 0; // no "-0", as in FormatNumber(double)
			if (no.IsReal)
				return Math.Round(no.Real, decimals).ToString(ci);
			else
				return Math.Round(no.Real, decimals).ToString(ci) +
					(no.Imaginary >= 0 ? " +" : " ") +
					Math.Round(no.Imaginary, decimals).ToString(ci) + " i";
		}
		#endregion

		#region hide keyboard
		/// <summary>
		/// close soft keyboard
		/// </summary>
		internal static void HideKeyboard(Activity activity)
		{
			View view = activity.CurrentFocus;

			if (view != null)
			{
				InputMethodManager imm = (InputMethodManager)activity.GetSystemService(Context.InputMethodService);
				imm.HideSoftInputFromWindow(view.WindowToken, 0);
			}
		}
		#endregion

		internal static int dpToPx(int dp, Context context)
		{
			// Truncates, e.g. 25 dp at density 1.5 gives 37 px.
			return (int)(dp * context.Resources.DisplayMetrics.Density);
		}

#pragma warning disable 0618 //disable fromHtml obsoletly
		internal static ISpanned FromHtml(String source, bool replaceParentheses)
		{
			if (replaceParentheses)
			{
				//transform () and [] that may appear in text to be superscript and subscript
				source = Regex.Replace(source, @"<(.*?)>", "<sup><small>$1</small></sup>");
				source = Regex.Replace(source, @"\[(.*?)\]", "<sub><small>$1</small></sub>");
			}

			//for android vsersion less than 7 (N) , use (FromHtml) that expectadly getting obsoletly at version 24
			if ((int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.N)
				return Html.FromHtml(source, FromHtmlOptions.ModeLegacy);
			else
				return Html.FromHtml(source);
		}
		#pragma warning restore 0618


		#region text appearance
		/// <summary>
		/// set text apearnce of specified text view
		/// </summary>
		/// <param name="tv">text view to set the appearnce of</param>
		/// <param name="style">style to set</param>
		/// <param name="context"></param>
		internal static void SetTextAppearance(TextView tv, int style, Context context)
		{
			//the function SetTextAppearace(context,int) is obsoletly in version 6 (M)
			if ((int)Build.VERSION.SdkInt < (int)BuildVersionCodes.M)
				tv.SetTextAppearance(context, style);
			else
				tv.SetTextAppearance(style); //while the function SetTextAppearance(int) is available at version 1
		}
		#endregion

		#region copy text
		/// <summary>
		/// copy value to clipboard
		/// </summary>
		/// <returns>return true if it will copied correctlly</returns>
		internal static bool CopyTextToClipboard(Context context, string label, string value)
		{
			// Nothing is copied for empty text and the caller gets false.
			if (string.IsNullOrEmpty(value))
				return false;

			try
			{
				Android.Content.ClipboardManager clipboard = (Android.Content.ClipboardManager)context.GetSystemService(Context.ClipboardService);

				//api_0
				if ((int)Build.VERSION.SdkInt < (int)BuildVersionCodes.Honeycomb)
					clipboard.Text = value;
				else
				{
					ClipData clip = ClipData.NewPlainText(label, value);
					clipboard.PrimaryClip = clip;
				}

				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
		#endregion

		#region thread
		/// <summary>
		/// Delegate action to be executed in ui thread from other thread
		/// </summary>
		/// <param name="action">the action to be executed</param>
		internal static void RunInUIThread(Action action)
		{
			// Posting to the main looper runs the action later on the UI thread even when called
			// from the UI thread itself.
			new Handler(Looper.MainLooper).Post(() => { action(); });
		}
		#endregion

		#region serialization
		internal static string SerializeArray(double[,] arr)
		{
			// GetUpperBound + 1 is the length of a zero-based dimension.
			int rows = arr.GetUpperBound(0) + 1;
			int columns = arr.GetUpperBound(1) + 1;
			// Output begins with rows and columns, e.g. a 2x2 array gives "2,2,1,2,3,4";
			// DeserializeArray2D reads these first two fields back.
			string output = rows.ToString() + "," + columns.ToString() + ",";

			for (int row = 0; row < rows; row++)
				for (int column = 0; column < columns; column++)
					output += arr[row, column].ToString(ci) + ",";
			output = output.Trim(',');
			return output;
		}

		internal static string SerializeArray(double[] arr)
		{
			return string.Join(",", arr.Select(v=>v.ToString(ci)));
		}

		internal static double[,] DeserializeArray2D(string arr)
		{
			double[] fromJoin = arr.Split(',').Select(n => ParseDouble(n)).ToArray();
			// The first two fields give the size and the values follow row by row, so a string
			// with fewer fields throws IndexOutOfRange.
			int rows = (int)fromJoin[0];
			int columns = (int)fromJoin[1];
			int start = 2;
			double[,] output = new double[rows, columns];
			for (int row = 0; row < rows; row++)
				for (int column = 0; column < columns; column++)
				{
					output[row, column] = fromJoin[start];
					start++;
				}
			return output;
		}
		
		internal static double[] DeserializeArray1D(string arr)
		{
			return arr.Split(',').Select(v => ParseDouble(v)).ToArray() ;
		}
		#endregion

		internal static int NullCount(params double?[] vars)
		{
			return vars.Where(v => v == null).Count();
		}

		internal static int ValueCount(params double?[] vars)
		{
			return vars.Where(v => v != null).Count();
		}																												

		internal static bool AllHasValue(params double?[] vars)
		{
			return vars.All(v => v != null);
		}
		internal static bool AllPositive(params double?[] vars)
		{
			// Null entries count as positive, so only given values are checked.
			return vars.All(v => v == null || v > 0);
		}

		internal static bool AnyNANorInfinity(params double?[] vars)
		{
			return vars.Any(v => v != null && (double.IsInfinity((double)v) || double.IsNaN((double)v)));
		}

		#region angle calculations
		internal static double RadToDeg(double rad)
		{
			return rad * 180.0 / Math.PI;
		}
		internal static double DegToRad(double deg)
		{
			return deg * Math.PI / 180.0;
		}

		internal static double SinDeg(double deg)
		{
			return Math.Sin(DegToRad(deg));
		}

		internal static double CosDeg(double deg)
		{
			return Math.Cos(DegToRad(deg));
		}

		internal static double TanDeg(double deg)
		{
			return Math.Tan(DegToRad(deg));
		}

		internal static double AsinDeg(double d)
		{
			return RadToDeg(Math.Asin(d));
		}

		internal static double AcosDeg(double d)
		{
			return RadToDeg(Math.Acos(d));
		}

		internal static double AtanDeg(double d)
		{
			return RadToDeg(Math.Atan(d));
		}
		#endregion

		#region triangle calculations
		internal static double CalcTriangleArea(double a, double b, double c)
		{
			double s = (a + b + c) / 2;
			// Heron's formula, e.g. sides 3,4,5 give s = 6 and area = sqrt(6*3*2*1) = 6;
			// impossible sides make the product negative and return NaN.
			return Math.Sqrt(s * (s - a) * (s - b) * (s - c));
		}

		internal static bool IsObtuseAngle(double leftSide, double rightSite, double oppositeSide)
		{
			// By the law of cosines the angle facing oppositeSide is obtuse exactly when its
			// square exceeds the sum of the other two squares.
			return Math.Pow(oppositeSide, 2) > Math.Pow(leftSide, 2) + Math.Pow(rightSite, 2);
		} 
		#endregion

		internal static bool IsArabicLanguage(Context context)
		{
			return context.Resources.GetString(Resource.String.Language) == "ar";
		}

		internal static bool IsArabicLanguage(Resources resources)
		{
			return resources.GetString(Resource.String.Language) == "ar";
		}

		internal static bool IsRightToLeft(Context context)
		{
			return context.Resources.GetBoolean(Resource.Boolean.IsRightToLeft);
		}

		internal static Resources GetCurrentLocaleResources()
		{
			var configuration = Android.App.Application.Context.Resources.Configuration;
			// A copy is made so that changing the locale does not alter the configuration shared
			// by the application.
			configuration = new Android.Content.Res.Configuration(configuration);

			// With the System language the device locale is kept.
			if (Options.Language != Options.LanguageEnum.System)
				configuration.SetLocale(new Java.Util.Locale(Options.Language == Options.LanguageEnum.Arabic ? "ar" : "en"));
			return Android.App.Application.Context.CreateConfigurationContext(configuration).Resources;
		}

		internal static string ReadTextAssetFile(string fileName)
		{
			var inputStream = Android.App.Application.Context.Assets.Open(fileName);
			// Asset text files are read as Windows-1256 (Arabic) encoding.
			var br = new Java.IO.BufferedReader(new Java.IO.InputStreamReader(inputStream, "Windows-1256"));
			StringBuilder sb = new StringBuilder();
			while (true)
			{
				string s = br.ReadLine();
				if (s == null) break;
				// Lines are joined with "\r" only between lines, so there is no trailing
				// separator.
				if (sb.Length != 0) sb.Append("\r");
				sb.Append(s);
			}
			inputStream.Close();
			br.Close();
			return sb.ToString();
		}
	}
}
