using Android.Widget;
using Android.Views;
using Android.Support.V7.Widget;

namespace MILEZO.MOB.Plugins.Main.UI.Farms.UiSettings.EggClassifications.CustomHolder
{
    /// <summary>
    /// HeaderHolder
    /// </summary>
    public class HeaderHolder : RecyclerView.ViewHolder
    {
        /// <summary>
        /// Gets or sets the TextView<see cref="TextView"/> property value.
        /// </summary>
        public TextView HeaderText { get; private set; }

        /// <summary>
		/// Constructor
		/// </summary>
        /// <param name="view">View container instance</param>
        public HeaderHolder(View view) : base(view)
        {
            // The inflated row must contain list_header_txt, as the list_row_header layout used by
            // the adapter does.
            HeaderText = view.FindViewById<TextView>(Resource.Id.list_header_txt);
        }
    }
}
