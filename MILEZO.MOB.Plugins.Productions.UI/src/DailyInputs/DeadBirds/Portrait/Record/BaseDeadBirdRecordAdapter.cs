/*
 * Shows one row per daily-input record in a RecyclerView and forwards row taps through the
 * ItemRowClicked event. Only one view type exists, so OnCreateViewHolder inflates the row layout
 * into an ItemHolder and OnBindViewHolder fills its labels and icons from the record at that
 * position. Each holder's click handler calls back into the adapter with the holder's current
 * AdapterPosition, and the adapter raises ItemRowClicked only when something has subscribed.
 */
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using MILEZO.MOB.UI.Widget;
using System;
using System.Collections.Generic;
using ImageView = Android.Widget.ImageView;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.DeadBirds.Portrait.Record
{
    internal class BaseDeadBirdRecordAdapter : RecyclerView.Adapter
    {
        #region Attributes

        private Context mContext;
        /// <summary>
        /// Records in display order; the fragment reads the same list by position when a row is
        /// tapped.
        /// </summary>
        private List<DailyInputRecordData> mDatas;

        #endregion

        #region Events

        public event Action<int> ItemRowClicked;

        #endregion

        #region Properties

        public List<DailyInputRecordData> Datas
        {
            get
            {
                return mDatas;
            }
            set
            {
                // Null becomes an empty list so ItemCount and binding never see null. A full
                // refresh happens only when a different list instance is assigned, so changes made
                // inside the same list need their own notification.
                if (value == null)
                {
                    value = new List<DailyInputRecordData>();
                }
                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        #endregion

        #region Public

        public BaseDeadBirdRecordAdapter(Context context, List<DailyInputRecordData> items)
        {
            Datas = items;
            mContext = context;
        }

        public override int GetItemViewType(int position)
        {
            return (int)ViewType.Row;
        }

        public override int ItemCount
        {
            get
            {
                if (Datas != null)
                {
                    return Datas.Count;
                }
                return 0;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            int itemType = GetItemViewType(position);

            switch ((ViewType)itemType)
            {
                case ViewType.Row:
                    DailyInputRecordData data = Datas[position];
                    var row = (ItemHolder)holder;
                    row.MainTextView.Text = data.MainLabel;
                    row.DetailTextView.Text = data.DetailLabel;
                    // An empty or null detail label removes the detail view from the layout
                    // instead of leaving a blank line.
                    row.DetailTextView.Visibility = (string.IsNullOrEmpty(data.DetailLabel) ? ViewStates.Gone : ViewStates.Visible);
                    row.RightLabelTextView.Text = data.RightLabel;

                    if (Datas[position].LeftIcon != null)
                    {
                        // The icon name is lowercased and prefixed to form a drawable name looked
                        // up at run time, so "Alert" becomes ico_common_alert. GetIdentifier
                        // yields 0 when no such drawable exists.
                        int id = mContext.Resources.GetIdentifier("ico_common_" + Datas[position].LeftIcon.ToLower(), "drawable", mContext.PackageName);
                        row.LeftIcon.SetImageResource(id);
                        row.LeftIcon.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        // Hiding it here keeps a recycled holder from showing the previous
                        // record's icon.
                        row.LeftIcon.Visibility = ViewStates.Gone;
                    }

                    // Only Record rows accept clicks and show the "more" icon. Any other type
                    // shows the controller icon and does not raise ItemRowClicked.
                    row.ItemView.Clickable = (data.Type == RecordType.Record);
                    if (data.Type == RecordType.Record)
                    {
                        row.RightIcon.SetImageResource(Resource.Drawable.ico_misc_more);
                    }
                    else
                    {
                        row.RightIcon.SetImageResource(Resource.Drawable.ico_controller);
                    }
                    break;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var viewTypeEnum = (ViewType)viewType;
            View itemView;
            RecyclerView.ViewHolder vh;
            switch (viewTypeEnum)
            {
                case ViewType.Row:
                    itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.fragment_production_dailyinput_records_row, parent, false);
                    vh = new ItemHolder(itemView, RowView_Clicked);
                    break;
                // Unknown view types produce no holder; GetItemViewType only ever returns Row.
                default:
                    itemView = null;
                    vh = null;
                    break;
            }
            return vh;
        }

        #endregion

        #region Privates

        private class ItemHolder : RecyclerView.ViewHolder
        {
            public TextView MainTextView { get; private set; }
            public TextView DetailTextView { get; private set; }
            public TextView RightLabelTextView { get; private set; }
            public ImageView LeftIcon { get; private set; }
            public ImageView RightIcon { get; private set; }

            public ItemHolder(View view, Action<int> rowViewClicked)
                : base(view)
            {
                MainTextView = view.FindViewById<TextView>(Resource.Id.production_dailyinput_records_row_maintxt);
                DetailTextView = view.FindViewById<TextView>(Resource.Id.production_dailyinput_records_row_detailtxt);
                RightLabelTextView = view.FindViewById<TextView>(Resource.Id.production_dailyinput_weight_records_row_righttxt);
                LeftIcon = view.FindViewById<ImageView>(Resource.Id.production_dailyinput_records_row_imgleft);
                RightIcon = view.FindViewById<ImageView>(Resource.Id.production_dailyinput_records_row_imgright);
                // AdapterPosition is read at click time, so it reflects the row's current place
                // and can be RecyclerView.NoPosition while the list is changing; the fragment's
                // handler ignores that value.
                view.Click += (sender, e) => rowViewClicked(AdapterPosition);
            }
        }

        #endregion

        #region Privates

        private void RowView_Clicked(int position)
        {
            // The fragment attaches its handler in OnResume and detaches it in OnPause, so taps
            // outside that window go nowhere.
            if (ItemRowClicked != null)
            {
                ItemRowClicked(position);
            }
        }

        #endregion

        #region Public Static

        public enum ViewType
        {
            Row,
        }
        #endregion
    }
}
