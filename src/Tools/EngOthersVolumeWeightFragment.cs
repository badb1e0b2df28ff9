/*
 * Lists materials and their volume weights from TabularValuesDB, searchable by name or category in
 * the app's language. CreateLayout reuses the terms screen layout and turns the search box
 * right-to-left when the isArabic resource is set. It also wires query changes to the adapter's
 * DoSearch. The adapter picks Arabic or English once, at construction, and keeps the full array
 * plus a filtered, sorted copy. Each weight is formatted through Global.Units inside GetView, so
 * ResetUnits only needs to redraw the rows.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using EvleTix.Database;
using static EvleTix.Library.Units;
using SmartAssembly.Attributes;
using SearchView = AndroidX.AppCompat.Widget.SearchView;

namespace EvleTix.Tools
{
	[DoNotObfuscate]
	class EngOthersVolumeWeightFragment : _BaseToolFragment
	{
		SearchView search;
		ListView lst;

		VolumeWeights[] data;
		VolumeWeightsAdapter adapter;

		public EngOthersVolumeWeightFragment() : base(ToolsEnum.Eng_Others_VolumeWeight)
		{

		}

		protected override string ConfigFileName => "";

		protected override View CreateLayout(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View ret = inflater.Inflate(Resource.Layout.EngOthersTermsFragment, container, false);
			search = ret.FindViewById<SearchView>(Resource.Id.search);
			lst = ret.FindViewById<ListView>(Resource.Id.lst);
			if (Resources.GetBoolean(Resource.Boolean.isArabic))
				search.LayoutDirection = LayoutDirection.Rtl;
			// The handler reads the adapter field at call time, so the assignment below must be in
			// place before the first query change.
			search.QueryTextChange += delegate { adapter.DoSearch(search.Query); };
			data = TabularValuesDB.GetVolumeWeights();
			adapter = new VolumeWeightsAdapter((MainActivity) Activity, data, Helper.IsArabicLanguage(Context));
			lst.Adapter = adapter;
			return ret;
		}

		protected override void ClearData()
		{
			// Setting the query raises the text-change handler, which reruns DoSearch with an
			// empty query and restores the full list.
			search.SetQuery("", true);
		}

		protected override void FillDefaultData()
		{
			search.SetQuery("", true);
		}

		internal override void ResetUnits()
		{
			adapter.NotifyDataSetChanged();
		}

		protected override void LoadData(ISharedPreferences prefs)
		{
			
		}

		protected override void SaveData(ISharedPreferencesEditor editor)
		{
			
		}

		class VolumeWeightsAdapter : BaseAdapter<VolumeWeights>
		{
			MainActivity mContext;
			VolumeWeights[] Items;
			VolumeWeights[] SearchedItems;
			/// <summary>
			/// Fixed at construction, this flag picks the language for names, categories, sort
			/// order and the formatted weight. A language change therefore needs a new adapter.
			/// </summary>
			bool useArabic;

			internal VolumeWeightsAdapter(MainActivity context, VolumeWeights[] items, bool useArabic)
			{
				this.mContext = context;
				this.useArabic = useArabic;
				Items = items;
				DoSearch("", false);
			}

			public override VolumeWeights this[int position]
			{
				get { return SearchedItems[position]; }
			}

			public override int Count
			{
				get { return SearchedItems.Length; }
			}

			public override long GetItemId(int position)
			{
				return position;
			}

			public override bool IsEnabled(int position)
			{
				return false;
			}

			public override View GetView(int position, View convertView, ViewGroup parent)
			{
				VolumeWeights t = this[position];
				View view = convertView;
				if (view == null)
				{
					view = LayoutInflater.From(mContext).Inflate(Resource.Layout._3Texts, null);
				}

				TextView txtName = view.FindViewById<TextView>(Resource.Id.txtName);
				TextView txtExtra = view.FindViewById<TextView>(Resource.Id.txtExtra);
				txtName.Text = t.GetName(useArabic);
				txtExtra.Text = t.GetCategory(useArabic);
				TextView txtWeight = view.FindViewById<TextView>(Resource.Id.txtValue);
				Languages l = useArabic ? Languages.Arabic : Languages.English;
				string s = Global.Units.ConvertUnitStandardString(UnitTypes.VolumeWeight, t.WeightFrom, true, l);
				// A WeightTo of zero marks a single value. Any other value adds a second line that
				// starts with "~" and holds the converted upper bound.
				if (t.WeightTo != 0d)
				{
					s += "\n~" + Global.Units.ConvertUnit(UnitTypes.VolumeWeight, t.WeightTo).ToString();
				}
				txtWeight.Text = s;

				return view;
			}

			public void DoSearch(String search, Boolean Refresh = true)
			{
				if (search == "")
				{
					// Rows are ordered by category, and by name within each category, both in the
					// chosen language.
					SearchedItems = (from r in Items let n = r.GetName(useArabic) let c = r.GetCategory(useArabic) orderby c, n select r).ToArray();
				}
				else
				{
					// The query is normalised as on the terms screen. A row is kept when the
					// pattern matches its localised name or its category.
					var rx = Helper.CreateFilterRegex(search.Trim().ToLower().Replace("  ", " "));
					SearchedItems = (from r in Items let n = r.GetName(useArabic) let c = r.GetCategory(useArabic) where rx.IsMatch(n) || rx.IsMatch(c) orderby c, n select r).ToArray();
				}
				if (Refresh)
					NotifyDataSetChanged();
			}
		}
	}
}
