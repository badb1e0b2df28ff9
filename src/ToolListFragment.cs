/*
 * Shows the tools of one group as a padded list in the main activity and sets the toolbar title to
 * the group's title. The group ID comes from the constructor or, after recreation, from the saved
 * bundle. It selects, orders and optionally strips pro tools before handing them to the adapter.
 * When nothing remains, it shows an empty-favourites layout or a centred message instead. A search
 * box feeds query text to the adapter, and clicks are passed to the main activity.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using SmartAssembly.Attributes;
using System.Linq;
using Android.Runtime;
using SearchView = AndroidX.AppCompat.Widget.SearchView;

namespace EvleTix
{

    [DoNotObfuscateType]
    internal class ToolListFragment : Fragment
    {
        private ToolItem[] FilteredTools;
        private ToolListAdapter adapter;
        private MainGroupsEnum curGroupID;
        private string mTitle;

        public ToolListFragment() : base() { }

        /// <summary>
        /// The parameterless constructor leaves the group at the enum's default, so a recreated
        /// fragment relies on the bundle value read in OnCreateView.
        /// </summary>
        internal ToolListFragment(MainGroupsEnum groupID) : base()
        {
            curGroupID = groupID;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // This key must match the one read back in OnCreateView.
            outState.PutInt("CurGroupID", (int)curGroupID);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            MainActivity MyMainActivity = (MainActivity)Activity;

            if (savedInstanceState is not null)
            {
                curGroupID = (MainGroupsEnum)(savedInstanceState.GetInt("CurGroupID"));
            }

            // The title is resolved before the toolbar is set, and the Title property returns this
            // value.
            mTitle = Resources.GetString(Global.Data.Groups.GetGroupByID(curGroupID).TitleID);

            FilteredTools = GetFilteredTools(Global.Data.Tools, curGroupID);
            MyMainActivity.SupportActionBar.Title = Title;
            if (FilteredTools.Length > 0)
            {
                // The menu, and with it the search box, is only enabled when the adapter exists,
                // because the search handler calls the adapter directly.
                HasOptionsMenu = true; // If there is search tool, then turn on

                var MyList = new ListView(container.Context) { LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent) };
                int padding = (int)Resources.GetDimension(Resource.Dimension.ToolListPaddingClicker);
                // With a padding of 16 pixels the gap between rows is 8, and the transparent
                // divider leaves it as empty space.
                MyList.DividerHeight = padding / 2;
                MyList.Divider.Alpha = 0;
                MyList.SetPadding(padding, padding, padding, padding);

                adapter = new ToolListAdapter(MyMainActivity, FilteredTools);
                MyList.Adapter = adapter;
                MyList.ItemClick += MyList_ItemClick;
                return MyList;
            }
            else
            {
                // Only the Favourite group gets its own empty layout, and every other empty group
                // gets a generated centred text.
                if (curGroupID == MainGroupsEnum.Favourite)
                {
                    return inflater.Inflate(Resource.Layout.EmtyFavouriteTools, container, false);
                }
                else
                {
                    var FrameLayout = new FrameLayout(container.Context);

                    var TextViewMessage = new TextView(container.Context);
                    var TextViewParams = new FrameLayout.LayoutParams(FrameLayout.LayoutParams.WrapContent, FrameLayout.LayoutParams.WrapContent)
                    {
                        Gravity = GravityFlags.Center
                    };

                    TextViewMessage.LayoutParameters = TextViewParams;
                    TextViewMessage.SetText(Resource.String.TextToolsNotAvailable);
                    FrameLayout.AddView(TextViewMessage);
                    return FrameLayout;
                }
            }
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            inflater.Inflate(Resource.Menu.MainMenu, menu);
            // JavaCast is needed because ActionView is returned as a plain Java object.
            SearchView search = menu.FindItem(Resource.Id.action_search).ActionView.JavaCast<SearchView>();
            search.QueryTextChange += (object o, SearchView.QueryTextChangeEventArgs e) =>
            {
                adapter.DoSearch(e.NewText);
            };

        }

        internal string Title { get { return mTitle; } }

        /// <summary>
        /// All and Favourite are sorted by title, and the default case keeps collection order.
        /// Recent follows the position in RecentTools, so with RecentTools [5, 2] tool 5 comes
        /// before tool 2.
        /// </summary>
        private ToolItem[] GetFilteredTools(ToolItemCollection Tools, MainGroupsEnum GroupID)
        {
            ToolItem[] FilteredTools;
            switch (GroupID)
            {
                case MainGroupsEnum.All:
                    FilteredTools = Tools.OrderBy(t => t.Title).ToArray();
                    break;
                case MainGroupsEnum.Favourite:
                    FilteredTools = Tools.Where(t => Global.FavouriteTools.Contains(t.ToolID)).OrderBy(t => t.Title).ToArray();
                    break;
                case MainGroupsEnum.Recent:
                    FilteredTools = Tools.Where(t => Global.RecentTools.Contains(t.ToolID)).OrderBy(t => Global.RecentTools.IndexOf(t.ToolID)).ToArray();
                    break;
                default:
                    FilteredTools = Tools.Where(t => t.ParentGroup.GroupID == GroupID).ToArray();
                    break;
            }

            // Pro tools are dropped only when this is not the pro version, hiding is switched on
            // and no trial is running.
            if (!Global.IsProVersion && Options.HideProTools && !Options.IsTrialPeriod) FilteredTools = FilteredTools.Where(r => !r.IsProTool).ToArray();

            return FilteredTools;
        }

        /// <summary>
        /// The clicked row is looked up through the adapter's indexer and forwarded to the main
        /// activity together with the sender.
        /// </summary>
        void MyList_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            ((MainActivity)this.Activity).ToolItemClicked(sender, this.adapter[e.Position]);
        }
    }
}
