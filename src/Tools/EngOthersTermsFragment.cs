/*
 * Lists term pairs with English and Arabic text from TabularValuesDB and filters them as the user
 * types in a search box. Every change to the query calls the adapter's DoSearch. DoSearch rebuilds
 * the visible array from the full list and refreshes the list view. Clearing or resetting the tool
 * empties the query, which brings back the complete sorted list.
 */
using System;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using EvleTix.Database;
using SmartAssembly.Attributes;
using SearchView = AndroidX.AppCompat.Widget.SearchView;

namespace EvleTix.Tools
{
	[DoNotObfuscate]
	class EngOthersTermsFragment : _BaseToolFragment
	{
		SearchView search;
		ListView lst;

		Terms[] data;
		TermsAdapter adapter;

		public EngOthersTermsFragment() : base(ToolsEnum.Eng_Others_Terms)
		{

		}

		protected override string ConfigFileName => "";

		protected override View CreateLayout(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View ret = inflater.Inflate(Resource.Layout.EngOthersTermsFragment, container, false);
			search = ret.FindViewById<SearchView>(Resource.Id.search);
			lst = ret.FindViewById<ListView>(Resource.Id.lst);
			// The handler reads the adapter field when it runs, so the assignment below must be in
			// place before the first query change arrives.
			search.QueryTextChange += delegate { adapter.DoSearch(search.Query); };
			data = TabularValuesDB.GetTerms();
			adapter = new TermsAdapter((MainActivity) Activity, data);
			lst.Adapter = adapter;
			return ret;
		}

		protected override void ClearData()
		{
			// Setting the query text raises the text-change handler, so this also reruns DoSearch
			// with an empty query.
			search.SetQuery("", true);
		}

		protected override void FillDefaultData()
		{
			search.SetQuery("", true);
		}

		internal override void ResetUnits()
		{
			// Rows show only English and Arabic text, so redrawing them is all a units change
			// needs.
			adapter.NotifyDataSetChanged();
		}

		protected override void LoadData(ISharedPreferences prefs)
		{
			
		}

		protected override void SaveData(ISharedPreferencesEditor editor)
		{
			
		}

		class TermsAdapter : BaseAdapter<Terms>
		{
			MainActivity mContext;
			Terms[] Items;
			/// <summary>
			/// Items keeps the full array. SearchedItems holds the current filtered and sorted
			/// array that Count, the indexer and GetView all read.
			/// </summary>
			Terms[] SearchedItems;

			internal TermsAdapter(MainActivity context, Terms[] items)
			{
				this.mContext = context;
				Items = items;
				// Filling SearchedItems here, without a refresh, keeps Count from meeting a null
				// array before the list is first drawn.
				DoSearch("", false);
			}

			public override Terms this[int position]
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
				Terms t = this[position];
				View view = convertView;
				if (view == null)
				{
					view = LayoutInflater.From(mContext).Inflate(Resource.Layout._2Texts, null);
				}

				TextView txt1 = view.FindViewById<TextView>(Resource.Id.txt1);
				TextView txt2 = view.FindViewById<TextView>(Resource.Id.txt2);
				txt1.Text = t.English;
				txt2.Text = t.Arabic;

				return view;
			}

			public void DoSearch(String search, Boolean Refresh = true)
			{
				if (search == "")
				{
					// An empty query shows every term, ordered by English text and then by Arabic
					// text where the English is equal.
					SearchedItems = Items.OrderBy(r => r.English).ThenBy(r => r.Arabic).ToArray();
				}
				else
				{
					// The query is trimmed and lowercased, and each pair of adjacent spaces
					// becomes one, before CreateFilterRegex builds the pattern. A term is kept
					// when the pattern matches either its Arabic or its English text.
					var rx = Helper.CreateFilterRegex(search.Trim().ToLower().Replace("  ", " "));
					SearchedItems = Items.Where(r => rx.IsMatch(r.Arabic) || rx.IsMatch(r.English)).OrderBy(r => r.English).ThenBy(r => r.Arabic).ToArray();
				}
				if (Refresh)
					NotifyDataSetChanged();
			}
		}
	}
}
