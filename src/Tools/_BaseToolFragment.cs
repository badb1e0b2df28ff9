/*
 * Base for tool screens hosted as fragments in an AppCompat activity. It keeps the tool's ID
 * across recreation, sets the action-bar title and handles the shared options menu (default data,
 * favourite, help, clear). It also persists the tool's state in a private SharedPreferences file.
 * Subclasses build their view in CreateLayout; the lifecycle then calls LoadData after view state
 * is restored and SaveData on every pause, and each of these delegates to the subclass overloads
 * and then to the optional extra hooks. The Add… helpers build cards, linear layouts and text
 * views in code and append them to a parent.
 */
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using EvleTix.Controls;
using AppCompatToolbar = AndroidX.AppCompat.Widget.Toolbar;
using AndroidX.Fragment.App;
using SmartAssembly.Attributes;
using AndroidX.AppCompat.App;
using AndroidX.CardView.Widget;

namespace EvleTix.Tools
{
    [DoNotObfuscate]
    abstract class _BaseToolFragment : Fragment
    {
        /// <summary>
        /// Menu item for the favourite star; it stays null until OnCreateOptionsMenu runs, and
        /// SetFavouriteIcon dereferences it.
        /// </summary>
        IMenuItem favourite;
        ToolsEnum curTool;
        /// <summary>
        /// True from OnCreateView until OnViewStateRestored, so subclass code can tell that the
        /// view is still being built.
        /// </summary>
        protected bool Creating;

        protected abstract View CreateLayout(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState);
        protected abstract string ConfigFileName { get; }

        internal abstract void ResetUnits();
        protected abstract void LoadData(ISharedPreferences prefs);
        protected abstract void SaveData(ISharedPreferencesEditor editor);
        protected abstract void FillDefaultData();
        protected abstract void ClearData();

        /// <summary>
        /// Parameterless constructor, used when Android recreates the fragment; curTool is then
        /// taken from the saved state bundle in OnCreateView.
        /// </summary>
        protected _BaseToolFragment()
        { }

        protected _BaseToolFragment(ToolsEnum ToolID)
        {
            curTool = ToolID;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            Creating = true;

            // On recreation, the ID saved by OnSaveInstanceState under the key "ToolID" replaces
            // the default before CreateLayout and WindowTitle read it.
            if (savedInstanceState != null)
            {
                curTool = (ToolsEnum)savedInstanceState.GetInt(nameof(ToolID));
            }

            View view = CreateLayout(inflater, container, savedInstanceState);

            // Setting HasOptionsMenu is needed for OnCreateOptionsMenu to be called; the title
            // line expects the host to be an AppCompatActivity with a support action bar.
            HasOptionsMenu = true;
            ((AppCompatActivity)Activity).SupportActionBar.Title = WindowTitle;

            return view;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutInt(nameof(ToolID), ((int)curTool));
        }

        public override void OnViewStateRestored(Bundle savedInstanceState)
        {
            // Runs after the framework restores view state, so values loaded from preferences
            // overwrite whatever the restored views held.
            base.OnViewStateRestored(savedInstanceState);

            Creating = false;

            LoadData();
        }

        public override void OnPause()
        {
            // Saving on every pause, before the base call, keeps the preferences current whenever
            // the fragment leaves the foreground.
            SaveData();
            base.OnPause();
        }

        public void LoadData()
        {
            // An empty ConfigFileName switches persistence off entirely, and LoadExtraData is
            // skipped as well; SaveData follows the same rule.
            if (ConfigFileName == "")
            {
                return;
            }

            ISharedPreferences props = Activity.GetSharedPreferences(ConfigFileName, FileCreationMode.Private);

            LoadData(props);
            props.Dispose();

            LoadExtraData();
        }

        public void SaveData()
        {
            if (ConfigFileName == "")
            {
                return;
            }

            ISharedPreferences props = Activity.GetSharedPreferences(ConfigFileName, FileCreationMode.Private);
            ISharedPreferencesEditor editor = props.Edit();

            SaveData(editor);

            // Apply commits to memory at once and writes to disk in the background, so OnPause is
            // not blocked by file I/O.
            editor.Apply();
            editor.Dispose();
            props.Dispose();

            SaveExtraData();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            inflater.Inflate(Resource.Menu.menu_tool_fragment, menu);

            favourite = menu.FindItem(Resource.Id.MnuTFFavourite);

            SetFavouriteIcon();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.MnuTFFillDefaultData:
                    FillDefaultData();
                    return true;

                case Resource.Id.MnuTFFavourite:
                    // Toggles from the item's current checked state; the setter then stores the
                    // new value and redraws the star, so an unchecked star becomes a favourite
                    // shown with ic_star_checked.
                    IsFavourite = !item.IsChecked;
                    return true;

                case Resource.Id.MnuTFHelp:
                    ActivityStarterHelper.ViewHelpWebPage(Activity, curTool);
                    return true;

                case Resource.Id.MnuTFClearData:
                    ClearData();
                    return true;

                default:
                    break;
            }

            return base.OnOptionsItemSelected(item);
        }

        internal bool IsProVersion => Global.IsProVersion;

        /// <summary>
        /// Pro features are shown to pro users, or to everyone when the HideProTools option is off.
        /// </summary>
        internal bool ShowProFeatures => IsProVersion || !Options.HideProTools;

        /// <summary>
        /// Reads and writes the favourite flag in Global, keyed by ToolID; setting it also
        /// refreshes the menu icon, so it needs the menu to exist.
        /// </summary>
        internal bool IsFavourite
        {
            get => Global.IsFavouriteTool(ToolID);
            set
            {
                Global.SetFavourite(ToolID, value);
                SetFavouriteIcon();
            }
        }

        internal ToolsEnum ToolID => curTool;

        internal string WindowTitle => Global.Data.Tools.GetToolByID(curTool).Title;

        private void SetFavouriteIcon()
        {
            bool favo = IsFavourite;
            favourite.SetChecked(favo);
            favourite.SetIcon(favo ? Resource.Drawable.ic_star_checked : Resource.Drawable.ic_star_unchecked);
        }

        protected ScrollView CreateScrollView()
        {
            ScrollView scroller = new ScrollView(Activity);
            scroller.LayoutParameters = new ViewGroup.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);

            return scroller;
        }

        /// <summary>
        /// Creates a full-width card that wraps its content height, with 10 dp of content padding
        /// on every side plus compat padding; it appends the card to parent and returns it to
        /// receive children.
        /// </summary>
        protected CardView AddCardViewTo(ViewGroup parent)
        {
            CardView retVal = new CardView(Activity);
            retVal.LayoutParameters = new FrameLayout.LayoutParams(FrameLayout.LayoutParams.MatchParent, FrameLayout.LayoutParams.WrapContent);

            int padding = Helper.dpToPx(10, Activity);
            retVal.SetContentPadding(padding, padding, padding, padding);
            retVal.UseCompatPadding = true;

            parent.AddView(retVal);

            return retVal;
        }

        protected LinearLayout AddLinearLayoutTo(ViewGroup parent, Orientation orientation, int paddingDP)
        {
            LinearLayout layout = new LinearLayout(Activity);
            layout.Orientation = orientation;
            LinearLayout.LayoutParams par;

            // Vertical layouts fill the parent's width and wrap their height; horizontal ones wrap
            // their width and fill the parent's height.
            if (orientation == Orientation.Vertical)
            {
                par = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);
            }
            else
            {
                par = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.MatchParent);
            }

            int padding = Helper.dpToPx(paddingDP, Activity);
            layout.SetPadding(padding, padding, padding, padding);

            layout.LayoutParameters = par;                     
            parent.AddView(layout);

            return layout;
        }

        protected LinearLayout AddCardViewWithLinearLayout(ViewGroup parent, Orientation orientation = Orientation.Vertical, int paddingDP = 0)
        {
            CardView cv = AddCardViewTo(parent);

            return AddLinearLayoutTo(cv, orientation, paddingDP);
        }

        protected TextView AddTextViewTo(ViewGroup parent, object text, int width = ViewGroup.LayoutParams.MatchParent, bool isTitle = false)
        {
            TextView tv = new TextView(Activity);
            tv.LayoutParameters = new ViewGroup.LayoutParams(width, LinearLayout.LayoutParams.WrapContent);

            // A plain string sets Text and spanned text sets TextFormatted; any other type,
            // including null, leaves the view empty.
            if (text is string)
            {
                tv.Text = (string)text;
            }
            else if (text is ISpanned)
            {
                tv.TextFormatted = (ISpanned)text;
            }

            if (isTitle)
            {
                Helper.SetTextAppearance(tv, Resource.Style.CardViewTitleAppearance, Context);
            }

            parent.AddView(tv);

            return tv;
        }

        /// <summary>
        /// Optional hooks that run after the main LoadData/SaveData overloads, and only when
        /// ConfigFileName is not empty.
        /// </summary>
        protected virtual void LoadExtraData()
        { }

        protected virtual void SaveExtraData()
        { }
    }
}
