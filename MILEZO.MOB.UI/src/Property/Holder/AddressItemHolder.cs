/*
 * Caches the views of one address row and passes taps on its title area to a listener supplied by
 * the creator. The constructor resolves every child view once by id, and AddressInputHelper later
 * fills those views. Click handling is attached separately. Initialize subscribes and Uninitialize
 * unsubscribes, so the two calls must come in matching pairs, or a tap reaches the listener twice
 * or not at all. The listener receives the holder, its current adapter position and the click's
 * event args.
 */
using System;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

using MILEZO.MOB.UI.Widget;
using TextView = MILEZO.MOB.UI.Widget.TextView;

namespace MILEZO.MOB.UI.Property.Holder
{
    public class AddressItemHolder
        : RecyclerView.ViewHolder
    {
        #region Variables

        /// <summary>
        /// Called on each title-area click with no null check, so the creator must pass a non-null
        /// delegate.
        /// </summary>
        private readonly Action<AddressItemHolder, int, EventArgs> mViewClickListener;

        #endregion

        #region Properties

        public View Indicator { get; private set; }

        public LinearLayout TitleLayout { get; private set; }

        public ImageView ImageRight { get; private set; }

        public TextView TextTitle { get; private set; }

        public ImageView ImageAddress { get; private set; }

        public TextView TextName { get; private set; }

        public TextView TextAddress1 { get; private set; }

        public TextView TextAddress2 { get; private set; }

        public LinearLayout ContactNameLayout { get; private set; }

        public ImageView ImageContactName { get; private set; }

        public TextView TextContactName { get; private set; }

        public ImageView ImageContactNumber { get; private set; }

        public TextView TextContactNumber { get; private set; }

        public ImageView ImageContactEmail { get; private set; }

        public TextView TextContactEmail { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Each view is looked up by its layout id. An id missing from the inflated layout leaves
        /// that property null, and this shows up only when a binder touches it.
        /// </summary>
        public AddressItemHolder(View view, Action<AddressItemHolder, int, EventArgs> viewClickListener)
            : base(view)
        {
            Indicator = view.FindViewById<View>(Resource.Id.list_edit_row_address_status);
            TitleLayout = view.FindViewById<LinearLayout>(Resource.Id.list_edit_row_address_titleLyt);
            ImageRight = view.FindViewById<ImageView>(Resource.Id.list_edit_row_address_imgright);
            TextTitle = view.FindViewById<TextView>(Resource.Id.list_edit_row_address_title);
            ImageAddress = view.FindViewById<ImageView>(Resource.Id.list_edit_row_address_addressimgleft);
            TextName = view.FindViewById<TextView>(Resource.Id.list_edit_row_address_name);
            TextAddress1 = view.FindViewById<TextView>(Resource.Id.list_edit_row_address_address1);
            TextAddress2 = view.FindViewById<TextView>(Resource.Id.list_edit_row_address_address2);
            ContactNameLayout = view.FindViewById<LinearLayout>(Resource.Id.list_edit_row_address_contactnameLyt);
            ImageContactName = view.FindViewById<ImageView>(Resource.Id.list_edit_row_address_contactnameimgleft);
            TextContactName = view.FindViewById<TextView>(Resource.Id.list_edit_row_address_contactname);
            ImageContactNumber = view.FindViewById<ImageView>(Resource.Id.list_edit_row_address_contactnumberimgleft);
            TextContactNumber = view.FindViewById<TextView>(Resource.Id.list_edit_row_address_contactnumber);
            ImageContactEmail = view.FindViewById<ImageView>(Resource.Id.list_edit_row_address_contactemailimgleft);
            TextContactEmail = view.FindViewById<TextView>(Resource.Id.list_edit_row_address_contactemail);

            mViewClickListener = viewClickListener;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Subscribes through a named method rather than a lambda, so Uninitialize can remove the
        /// same delegate.
        /// </summary>
        public void Initialize()
        {
            TitleLayout.Click += HandleOnLayoutClicked;
        }

        public void Uninitialize()
        {
            TitleLayout.Click -= HandleOnLayoutClicked;
        }

        /// <summary>
        /// AdapterPosition is read at click time, not stored at bind time, so it follows any later
        /// inserts or removals in the list.
        /// </summary>
        private void HandleOnLayoutClicked(object sender, EventArgs e)
        {
            mViewClickListener(this, AdapterPosition, e);
        }

        #endregion
    }
}
