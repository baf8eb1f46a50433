/*
 * Holds a list row's view and the header TextView found in it, which the egg count adapter fills
 * with a category name.
 */
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggCounts.Portrait.CustomHolder
{
    public class HeaderHolder : RecyclerView.ViewHolder
    {
        public TextView HeaderText { get; private set; }

        public HeaderHolder(View view) : base(view)
        {
            this.HeaderText = view.FindViewById<TextView>(Resource.Id.list_header_txt);
        }
    }
}
