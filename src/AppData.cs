/*
 * Bundles the group collection and the tool collection into one internal value type.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Database;

namespace EvleTix
{
    internal struct AppData
    {
        internal GroupItemCollection Groups;
        internal ToolItemCollection Tools;
    }
}
