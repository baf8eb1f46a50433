/*
 * Holds the views of one switch row and passes each toggle to a listener supplied by the creator,
 * together with the holder and its current adapter position. Views are resolved once in the
 * constructor. Initialize adds the CheckedChange subscription and Uninitialize removes it, so the
 * two must be called in pairs.
 */
using System;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI.Widget;
using TextView = MILEZO.MOB.UI.Widget.TextView;

namespace MILEZO.MOB.UI.Property.Holder
{
    public class BooleanItemHolder
        : RecyclerView.ViewHolder
    {
        #region Variables

        /// <summary>
        /// Receives the holder, the adapter position at the time of the toggle, and event args that
        /// carry the new checked state.
        /// </summary>
        private readonly Action<BooleanItemHolder, int, CompoundButton.CheckedChangeEventArgs> mCheckChangedListener;

        #endregion

        #region Properties

        public ImageView ImageLeft { get; private set; }

        public TextView TextTitle { get; private set; }

        public TextView TextDesc { get; private set; }

        public View Indicator { get; private set; }

        public SwitchCompat Switch { get; private set; }

        #endregion

        #region Constructors

        public BooleanItemHolder(View view, Action<BooleanItemHolder, int, CompoundButton.CheckedChangeEventArgs> checkChangedListener)
            : base(view)
        {
            ImageLeft = view.FindViewById<ImageView>(Resource.Id.list_edit_row_boolean_imgleft);
            TextTitle = view.FindViewById<TextView>(Resource.Id.list_edit_row_boolean_title);
            TextDesc = view.FindViewById<TextView>(Resource.Id.list_edit_row_boolean_desc);
            Indicator = view.FindViewById<View>(Resource.Id.list_edit_row_boolean_status);
            Switch = view.FindViewById<SwitchCompat>(Resource.Id.list_edit_row_boolean_switch);

            mCheckChangedListener = checkChangedListener;
        }

        #endregion

        /// <summary>
        /// Until this runs, toggling the switch reaches no listener. After it runs, a change made
        /// by assigning Checked during binding is reported too.
        /// </summary>
        public void Initialize()
        {
            Switch.CheckedChange += HandleOnSwitchChecked;
        }

        public void Uninitialize()
        {
            Switch.CheckedChange -= HandleOnSwitchChecked;
        }

        private void HandleOnSwitchChecked(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            mCheckChangedListener(this, AdapterPosition, e);
        }
    }
}
