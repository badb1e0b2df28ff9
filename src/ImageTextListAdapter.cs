/*
 * Supplies rows for a list view from a fixed array of items, each pairing a drawable resource id
 * with a title, inflating a row layout only when no recycled row is offered.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace EvleTix
{
	class ImageTextItem
    {
		public int Image { get; set; }
		public string Title { get; set; }
    }

	class ImageTextAdapter : BaseAdapter<ImageTextItem> {
		Context mContext;
		ImageTextItem[] Items;
		
		internal ImageTextAdapter(Context context, ImageTextItem[] items) {
			this.mContext = context;
			this.Items = items;
		}

		/// <summary>
		/// Out-of-range positions throw from the array indexer.
		/// </summary>
		public override ImageTextItem this [int position] {  
			get { return Items [position]; }  
		}

		public override int Count {
			get {
				return Items.Length;
			}
		}

		public override long GetItemId(int position) {
			// Row ids are just positions, not tied to the items themselves.
			return position;
		}

		public override bool IsEnabled(int position)
        {
			return true;
        }

		/// <summary>
		/// A recycled convertView still shows its previous item, so the image and title are set on
		/// every call, not only after inflation.
		/// </summary>
		public override View GetView(int position, View convertView, ViewGroup parent) {
			var item = this[position];

		    // If the convertView is null then inflate the layout
		    if (convertView == null)
		        convertView = LayoutInflater.From(mContext).Inflate(Resource.Layout.layout_image_text_listitem, null);

			var imgTool = convertView.FindViewById<ImageView>(Resource.Id.imgTool);
			var txtToolTitle = convertView.FindViewById<TextView>(Resource.Id.txtToolTitle);
			imgTool.SetImageResource(item.Image);
			txtToolTitle.Text = item.Title;
			return convertView;
		}
	}
}
