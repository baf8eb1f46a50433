/*
 * Defines the payload raised when a row is tapped and the holder that caches one row's child
 * views. The holder looks each child up by id once in its constructor, so binding only sets
 * properties on them. Click wiring is driven by the adapter: Initialize subscribes ViewClicked to
 * the row view, Uninitialize removes it, and ViewClicked passes the holder's current adapter
 * position to the callback given at construction. SetEnabled applies one enabled state to a whole
 * view tree.
 */
using System;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using TextView = MILEZO.MOB.UI.Widget.TextView;

namespace MILEZO.MOB.Plugins.Productions.UI.Overview
{
    /// <summary>
    /// Carries the tapped row's position together with its metadata id and input type, copied from
    /// the model at the moment of the click.
    /// </summary>
    public class RowClickedEvent
    {
        #region Public Properties
        /// <summary>
        /// Gets or sets the row position.
        /// </summary>
        /// <value>The row position.</value>
        public int RowPosition { get; set; }
        /// <summary>
        /// Gets or sets the metadata identifier.
        /// </summary>
        /// <value>The metadata identifier.</value>
        public string MetadataId { get; set; }
        /// <summary>
        /// Gets or sets the type of the input.
        /// </summary>
        /// <value>The type of the input.</value>
        public DailyInputType InputType { get; set; }
        #endregion
    }

    public class ProductionsOverviewDailyInputHolder : RecyclerView.ViewHolder
    {
        #region Private Fields
        /// <summary>
        /// Receives the adapter position on each tap; it may be null, which ViewClicked checks
        /// before calling it.
        /// </summary>
        private readonly Action<int> mViewClickListener;
        #endregion
        #region Public Properties

        public ImageView ImgDailyInput { get; set; }

        public TextView LblTitle { get; set; }

        public ImageView ImgExpected1 { get; set; }
        public TextView LblExpected1 { get; set; }

        public ImageView ImgExpected2 { get; set; }
        public TextView LblExpected2 { get; set; }

        public ImageView ImgActual1 { get; set; }
        public TextView LblActual1 { get; set; }

        public ImageView ImgActual2 { get; set; }
        public TextView LblActual2 { get; set; }
        #endregion
        #region Constructors

        /// <param name="view">View.</param>
        /// <param name="viewClickListener">View click listener.</param>
        public ProductionsOverviewDailyInputHolder(View view, Action<int> viewClickListener) : base(view)
        {
            // Each lookup happens once per holder, and the views are reused for every item later
            // bound to it.
            ImgDailyInput = view.FindViewById<ImageView>(Resource.Id.productionoverview_dailyinput_row_imageleft);
            LblTitle = view.FindViewById<TextView>(Resource.Id.productionoverview_dailyinput_row_lbltitle);
            ImgExpected1 = view.FindViewById<ImageView>(Resource.Id.productionoverview_dailyinput_row_imgexpected1);
            LblExpected1 = view.FindViewById<TextView>(Resource.Id.productionoverview_dailyinput_row_lblexpected1);
            ImgExpected2 = view.FindViewById<ImageView>(Resource.Id.productionoverview_dailyinput_row_imgexpected2);
            LblExpected2 = view.FindViewById<TextView>(Resource.Id.productionoverview_dailyinput_row_lblexpected2);
            ImgActual1 = view.FindViewById<ImageView>(Resource.Id.productionoverview_dailyinput_row_imgactual1);
            LblActual1 = view.FindViewById<TextView>(Resource.Id.productionoverview_dailyinput_row_lblactual1);
            ImgActual2 = view.FindViewById<ImageView>(Resource.Id.productionoverview_dailyinput_row_imgactual2);
            LblActual2 = view.FindViewById<TextView>(Resource.Id.productionoverview_dailyinput_row_lblactual2);

            this.mViewClickListener = viewClickListener;
        }
        #endregion
        #region Public Methods

        /// <summary>
        /// Must be paired with Uninitialize; calling it twice without removal would subscribe twice
        /// and fire the listener twice per tap.
        /// </summary>
        public void Initialize()
        {
            // Set listeners
            ItemView.Click += ViewClicked;
        }

        public void Uninitialize()
        {
            // Remove listeners
            ItemView.Click -= ViewClicked;
        }

        /// <summary>
        /// Recurses depth-first, so nested layouts are covered too: a row layout holding a group
        /// with two labels sets the enabled state on four views.
        /// </summary>
        public void SetEnabled(View rootView, bool enabled)
        {
            rootView.Enabled = enabled;

            if (rootView is ViewGroup)
            {

                ViewGroup viewGroup = (ViewGroup)rootView;

                // Iterate through all child
                for (int i = 0; i < viewGroup.ChildCount; i++)
                    SetEnabled(viewGroup.GetChildAt(i), enabled);

            }
        }
        #endregion

        #region Private Methods


        /// <summary>
        /// Reads AdapterPosition at click time rather than a position captured at bind, so the
        /// reported index follows item moves; it is -1 when the holder is unbound.
        /// </summary>
        void ViewClicked(object sender, EventArgs e)
        {
            if (this.mViewClickListener != null)
                this.mViewClickListener(this.AdapterPosition);
        }
        #endregion
    }
}
