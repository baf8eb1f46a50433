/*
 * Holds the views of one editable list row and forwards taps on that row, and separately carries
 * per-property editing state. BaseItemHolder looks up its child views once, in the constructor. It
 * reports each tap, with the row's position at that moment, through the callback it was given.
 * PropertyEditingState keeps an id, an icon, dirty and error-display flags, and an optional error.
 */
using System;

using Android.Support.V7.Widget;
using MILEZO.MOB.UI.Widget;
using Android.Views;
using Android.Widget;
using Android.Runtime;
using MOB.Common.Error;

namespace MILEZO.MOB.UI.Property
{
    public class BaseItemHolder : RecyclerView.ViewHolder
    {
        private readonly Action<BaseItemHolder, int, EventArgs> mViewClickListener;

        public BaseItemHolder(View view, Action<BaseItemHolder, int, EventArgs> viewClickListener) : base(view)
        {
            ImageLeft = view.FindViewById<ImageView>(Resource.Id.list_edit_row_default_imgleft);

            TextTitle = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.list_edit_row_default_title);
            Indicator = view.FindViewById<View>(Resource.Id.list_edit_row_default_status);
            TextMain = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.list_edit_row_default_maintext);

            ImageRight = view.FindViewById<ImageView>(Resource.Id.list_edit_row_default_imgright);

            mViewClickListener = viewClickListener;
        }

        /// <summary>
        /// Each call adds one more handler, so Initialize and Uninitialize must be called in pairs.
        /// Two Initialize calls without an Uninitialize make one tap invoke the callback twice.
        /// </summary>
        public void Initialize()
        {
            ItemView.Click += View_Click;
        }

        public void Uninitialize()
        {
            ItemView.Click -= View_Click;
        }

        #region Event Handlers

        void View_Click(object sender, EventArgs e)
        {
            // AdapterPosition is read when the tap happens, so the callback gets the row's current
            // position rather than the one it had when bound. A null callback turns taps into
            // no-ops.
            mViewClickListener?.Invoke(this, AdapterPosition, e);
        }

        #endregion

        public ImageView ImageLeft { get; private set; }
        public MILEZO.MOB.UI.Widget.TextView TextTitle { get; private set; }
        public View Indicator { get; private set; }
        public MILEZO.MOB.UI.Widget.TextView TextMain { get; private set; }
        public ImageView ImageRight { get; private set; }
    }

    public class PropertyEditingState
    {
        public PropertyEditingState(string id, int icon = -1, bool isDirty = false, bool isShowErrMsg = true)
        {
            Id = id;
            Icon = icon;
            IsDirty = isDirty;
            IsShowErrorMessage = isShowErrMsg;
        }

        public string Id { get; private set; }
        public int Icon { get; private set; }
        public bool IsDirty { get; set; }
        public bool IsShowErrorMessage { get; set; }
        /// <summary>
        /// Error state is derived and not stored. Setting ErrorInfo to null clears HasError, and
        /// IsShowErrorMessage has no effect on it.
        /// </summary>
        public bool HasError { get => ErrorInfo != null; }
        public MobErrorInfo ErrorInfo { get; set; }
    }
}
