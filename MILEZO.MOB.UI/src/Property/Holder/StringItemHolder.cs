/*
 * Holds one text-entry row's views and passes each text change in its edit field to a listener
 * supplied by the creator, with the holder and its current adapter position. Views are found once
 * in the constructor. The TextChanged subscription lasts from Initialize to Uninitialize, and the
 * two must be paired so that a reused holder does not report the same edit twice.
 */
using System;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI.Widget;
using TextView = MILEZO.MOB.UI.Widget.TextView;

namespace MILEZO.MOB.UI.Property.Holder
{
    public class StringItemHolder
        : RecyclerView.ViewHolder
    {
        #region Variables

        private readonly Action<StringItemHolder, int, TextChangedEventArgs> mTextChangedListener;

        #endregion

        #region Properties

        public ImageView ImageLeft { get; private set; }

        public TextView TextTitle { get; private set; }

        public View Indicator { get; private set; }

        public MILEZOEditText EditText { get; private set; }

        #endregion

        #region Constructors

        public StringItemHolder(View view, Action<StringItemHolder, int, TextChangedEventArgs> textChangedListener)
            : base(view)
        {
            ImageLeft = view.FindViewById<ImageView>(Resource.Id.list_edit_row_string_imgleft);
            TextTitle = view.FindViewById<TextView>(Resource.Id.list_edit_row_string_title);
            Indicator = view.FindViewById<View>(Resource.Id.list_edit_row_string_status);
            EditText = view.FindViewById<MILEZOEditText>(Resource.Id.list_edit_row_string_text);

            mTextChangedListener = textChangedListener;
        }

        #endregion

        public void Initialize()
        {
            EditText.TextChanged += TextView_TextChanged;
        }

        public void Uninitialize()
        {
            EditText.TextChanged -= TextView_TextChanged;
        }

        /// <summary>
        /// The position is read when the text changes, so the edit goes to the row's current slot
        /// in the adapter.
        /// </summary>
        private void TextView_TextChanged(object sender, TextChangedEventArgs e)
        {
            mTextChangedListener(this, AdapterPosition, e);
        }
    }
}
