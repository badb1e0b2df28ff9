/*
 * Builds the drawer's navigation list inside a LinearLayout from a GroupItemCollection. Each group
 * that is not a separator becomes an inflated row. A group with children also gets a hidden,
 * indented sub-list right below its row, and tapping the row shows or hides that list. Separators
 * become 1-pixel lines. Only rows without children receive the click and long-click callbacks.
 * Children are laid out one level deep.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace EvleTix
{
	class NavigationInflator
	{
		internal static void Inflate(LayoutInflater inflater, LinearLayout root, GroupItemCollection navItems, Action<View, ToolGroup> clickedAction, Action<View, ToolGroup> longClickedAction)
		{
			Context context = root.Context;
			//view binder
			foreach (var navItem in navItems)
				if (navItem.GroupID != MainGroupsEnum.Seperator)
				{
					var itemView = InflateItem(navItem, inflater, root, clickedAction, longClickedAction);

					if (navItem.HasChildren)
					{
						// The sub-list is added to root right after its parent row, so it appears
						// directly below that row.
						LinearLayout subgroup = AddSubGroup(context, root, itemView);

						//innter view binder
						foreach (var childNavItem in navItem.Childs)
							itemView = InflateItem(childNavItem, inflater, subgroup, clickedAction, longClickedAction);
					}
				}
				else
					InflateSeperator(context, root);
		}

		static View InflateItem(ToolGroup item, LayoutInflater inflater, ViewGroup root, Action<View, ToolGroup> clickedAction, Action<View, ToolGroup> longClickedAction)
		{
			var itemView = inflater.Inflate(Resource.Layout.include_navigation_item, root, false); //make sure parent = root to avoid problem during inflate (so we need to set attachRoot  = false)
			// The view id reuses the title string resource id.
			itemView.Id = item.TitleID; //set view id? is it usful
			itemView.FindViewById<TextView>(Resource.Id.tvTitle).SetText(item.TitleID);

			itemView.FindViewById<ImageView>(Resource.Id.imgIcon).SetImageResource(item.ImageID);

			root.AddView(itemView);

			#region add click replacmant methods
			// Rows with children get no callbacks here; AddSubGroup attaches their expand and
			// collapse toggle instead.
			if (!item.HasChildren) //if this item has no more childrens will be a leaf that will do the job
			{
				//hide expander image
				itemView.FindViewById<ImageView>(Resource.Id.imgExpander).Visibility = ViewStates.Gone;

				//click,long click
				itemView.Click += (object o, EventArgs e) => { clickedAction(o as View, item); };
				itemView.LongClick += (object o, View.LongClickEventArgs e) => { longClickedAction(o as View, item); };
			}
			#endregion

			return itemView;
		}

		static LinearLayout AddSubGroup(Context context, ViewGroup root)
		{//subronp
			LinearLayout subgroup = new LinearLayout(context);
			subgroup.Orientation = Android.Widget.Orientation.Vertical;
			subgroup.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
			// A 25 dp start padding indents the children. Because the padding is relative, the
			// indent goes on the right in right-to-left layouts.
			int padding = Helper.dpToPx(25, context);
			subgroup.SetPaddingRelative(padding, 0, 0, 0);
			// Sub-lists start collapsed, which matches the expand_more icon used when a list is
			// hidden.
			subgroup.Visibility = ViewStates.Gone;
			root.AddView(subgroup);
			return subgroup;
		}

		static LinearLayout AddSubGroup(Context context, ViewGroup root, View parent)
		{
			LinearLayout subgroup = AddSubGroup(context, root);
			parent.Click += (object o, EventArgs e) =>
			{ //open the previous subgroup? for now we don't need this
				ImageView expander = parent.FindViewById<ImageView>(Resource.Id.imgExpander);
				// Each tap flips visibility: an expanded list shows the chevron_left icon and a
				// collapsed one shows expand_more.
				if (subgroup.Visibility == ViewStates.Gone)
				{
					subgroup.Visibility = ViewStates.Visible;
					expander.SetImageResource(Resource.Drawable.ic_chevron_left);
				}
				else
				{
					subgroup.Visibility = ViewStates.Gone;
					expander.SetImageResource(Resource.Drawable.ic_expand_more);
				}
			};
			return subgroup;
		}

		static View InflateSeperator(Context context, ViewGroup root)
		{
			View view = new View(context);
			// The height is 1 pixel. The 4 dp margins are converted by dpToPx, which truncates; at
			// a density of 2.75 that gives 11 px.
			var layoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, 1 /*equal value of 1px*/);
			layoutParams.TopMargin = Helper.dpToPx(4, context);
			layoutParams.BottomMargin = layoutParams.TopMargin;
			view.LayoutParameters = layoutParams;
			view.SetBackgroundColor(Color.Argb(255, 50, 50, 50));
			root.AddView(view);
			return view;
		}
	}
}
