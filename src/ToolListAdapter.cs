/*
 * Adapts an array of ToolItem to a list view. The full array is kept in Items and the filtered one
 * in SearchedItems. The indexer, Count and GetView all read SearchedItems, so DoSearch decides
 * what the list shows. The constructor runs an empty search so SearchedItems is set before the
 * list first asks for it.
 */
using System.Linq;
using Android.Views;
using Android.Widget;

namespace EvleTix
{
    /// <summary>
    /// Rows of a tool list (icon and title), filtered by the search box.
    /// </summary>
    class ToolListAdapter : BaseAdapter<ToolItem>
    {
        MainActivity mContext;
        ToolItem[] Items;
        ToolItem[] SearchedItems;

        internal ToolListAdapter(MainActivity context, ToolItem[] items)
        {
            mContext = context;
            Items = items;
            // Refresh is off here, since nothing can be bound to the adapter while it is still
            // being built.
            DoSearch("", false);
        }

        public override ToolItem this[int position]
        {
            get { return SearchedItems[position]; }
        }

        public override int Count
        {
            get { return SearchedItems.Length; }
        }

        public override long GetItemId(int position)
        {
            // Ids are positions in the filtered list, so the same id points to a different tool
            // after a new search.
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = this[position];
            // A recycled row is reused as it is, and only its image and title are overwritten.
            if (convertView == null)
                convertView = LayoutInflater.From(mContext).Inflate(Resource.Layout.layout_image_text_listitem, null);

            convertView.FindViewById<ImageView>(Resource.Id.imgTool).SetImageResource(item.ImageID);
            convertView.FindViewById<TextView>(Resource.Id.txtToolTitle).Text = item.Title;
            return convertView;
        }

        /// <summary>
        /// Keeps the tools whose title holds every word of the search, in list order.
        /// </summary>
        public void DoSearch(string search, bool Refresh = true)
        {
            // A double space becomes a single one, so "beam  steel" is searched as "beam steel".
            var rx = Helper.CreateFilterRegex(search.Trim().ToLower().Replace("  ", " "));
            SearchedItems = Items.Where(t => rx.IsMatch(t.Title)).ToArray();
            if (Refresh)
                NotifyDataSetChanged();
        }
    }
}
