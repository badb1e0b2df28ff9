/*
 * Shows a fixed table of block rows from TabularValuesDB in a read-only list. CreateLayout
 * inflates the screen, binds its views, loads the rows and hands them to the nested adapter. The
 * adapter sorts the rows and fills one four-column row view per entry. The clear, default, units
 * and load/save overrides are empty, so the screen keeps no user state between sessions.
 */
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Java.Interop;
using EvleTix.Controls;
using EvleTix.Database;
using SmartAssembly.Attributes;

namespace EvleTix.Tools
{
	[DoNotObfuscate]
	class EngOthersHordyBlocksFragment : _BaseToolFragment
	{
		FigureCardView figure;
		TextView txtWeight32_35;
		TextView txtWeight35_38;
		ListView lst;

		HordyBlocks[] data;
		HordyBlocksAdapter adapter;

		public EngOthersHordyBlocksFragment() : base(ToolsEnum.Eng_Others_HordyBlocks)
		{

		}

		protected override string ConfigFileName => "";

		protected override View CreateLayout(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View ret = inflater.Inflate(Resource.Layout.EngOthersHordyBlocksFragment, container, false);
			figure = ret.FindViewById<FigureCardView>(Resource.Id.figure);
			txtWeight32_35 = ret.FindViewById<TextView>(Resource.Id.txtWeight32_35);
			txtWeight35_38 = ret.FindViewById<TextView>(Resource.Id.txtWeight35_38);
			lst = ret.FindViewById<ListView>(Resource.Id.lst);
			// The rows are read from the database each time the layout is created, and the adapter
			// works from its own sorted copy of them.
			data = TabularValuesDB.GetHordyBlocks();
			adapter = new HordyBlocksAdapter((MainActivity) Activity, data);
			lst.Adapter = adapter;
			ResetTitleUnits();
			return ret;
		}

		protected override void ClearData()
		{

		}

		protected override void FillDefaultData()
		{

		}

		internal override void ResetUnits()
		{
			
		}

		private void ResetTitleUnits()
		{
			
		}

		protected override void LoadData(ISharedPreferences prefs)
		{
			
		}

		protected override void SaveData(ISharedPreferencesEditor editor)
		{
			
		}

		class HordyBlocksAdapter : BaseAdapter<HordyBlocks>
		{
			MainActivity mContext;
			HordyBlocks[] Items;

			internal HordyBlocksAdapter(MainActivity context, HordyBlocks[] items)
			{
				this.mContext = context;
				// Sorts by height, and by thickness where heights are equal, into a new array, so
				// the database array keeps its order. For example, (height, thickness) rows (20,
				// 15), (15, 20) and (15, 10) are listed as (15, 10), (15, 20), (20, 15).
				Items = items.OrderBy(r => r.Height_cm).ThenBy(r => r.Thickness_cm).ToArray();
			}

			public override HordyBlocks this[int position]
			{
				get { return Items[position]; }
			}

			public override int Count
			{
				get { return Items.Length; }
			}

			public override long GetItemId(int position)
			{
				return position;
			}

			public override bool IsEnabled(int position)
			{
				// Returning false for every position makes all rows display-only, so taps on them
				// are ignored.
				return false;
			}

			public override View GetView(int position, View convertView, ViewGroup parent)
			{
				HordyBlocks t = this[position];
				// A recycled row view is reused instead of being inflated again. All four texts
				// are overwritten below, so no value from an earlier row is left behind.
				View view = convertView;
				if (view == null)
				{
					view = LayoutInflater.From(mContext).Inflate(Resource.Layout._1Column4TextLayout, null);
				}

				TextView txt1 = view.FindViewById<TextView>(Resource.Id.txt1);
				TextView txt2 = view.FindViewById<TextView>(Resource.Id.txt2);
				TextView txt3 = view.FindViewById<TextView>(Resource.Id.txtWeight32_35);
				TextView txt4 = view.FindViewById<TextView>(Resource.Id.txtWeight35_38);

				txt1.Text = t.Height_cm.ToString();
				txt2.Text = t.Thickness_cm.ToString();
				// Both weights are stored at ten times their shown value and are divided by 10 as
				// doubles, so a stored 125 displays as 12.5.
				txt3.Text = (t.Weight32_35 / 10d).ToString();
				txt4.Text = (t.Weight35_38 / 10d).ToString();

				return view;
			}
		}

	}
}
