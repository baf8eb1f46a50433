/*
 * Backs a RecyclerView of daily-input records that all use one row layout. The list passed to the
 * constructor or assigned through Datas is the only data source. Each bind copies a record's
 * labels and icons into a cached ItemHolder. A tap is forwarded as the row's adapter position
 * through ItemRowClicked. Every position reports the Row view type, so creation always inflates
 * the same layout and binding always takes the Row branch.
 */
using MILEZO.MOB.Core;
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Weights.Portrait;
using MILEZO.MOB.UI.Widget;

using Resource = MILEZO.MOB.Plugins.Productions.UI.Resource;
using TextView = MILEZO.MOB.UI.Widget.TextView;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Weights.Portrait.Record
{
    internal class BaseWeightRecordAdapter : RecyclerView.Adapter
    {
        #region Attributes

        /// <summary>
        /// Used only at bind time to turn a left-icon name into a drawable id within this package.
        /// </summary>
        private Context mContext;

        private List<DailyInputRecordData> mDatas;

        #endregion Attributes

        #region Properties

        /// <summary>
        /// Assigning null stores an empty list instead. The adapter is only notified when a
        /// different list instance is assigned, so changing the current list in place needs a
        /// separate notify call.
        /// </summary>
        public List<DailyInputRecordData> Datas
        {
            set
            {
                if (value == null)
                    value = new List<DailyInputRecordData>();
                    
                if (this.mDatas != value)
                {
                    this.mDatas = value;
                    NotifyDataSetChanged();
                }
            }
            get
            {
                return mDatas;
            }
        }

        #endregion Properties

        /// <summary>
        /// Raised with the tapped row's adapter position, which can be RecyclerView.NoPosition, so
        /// subscribers must check it before indexing.
        /// </summary>
        public event Action<int> ItemRowClicked;

        public BaseWeightRecordAdapter(Context context, List<DailyInputRecordData> items)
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
                return Datas != null ? Datas.Count : 0;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var viewType = GetItemViewType(position);

            switch ((ViewType)viewType)
            {
                case ViewType.Row:
                    DailyInputRecordData rData = Datas[position];
                    ItemHolder itemHolder = holder as ItemHolder;

                    itemHolder.MainTextView.Text = rData.MainLabel;
                    itemHolder.DetailTextView.Text = rData.DetailLabel;
                    // Gone rather than Invisible, so a null or empty detail takes no space in the
                    // row.
                    itemHolder.DetailTextView.Visibility = string.IsNullOrEmpty(rData.DetailLabel) ? ViewStates.Gone : ViewStates.Visible;

                    itemHolder.RightLabelTextView.Text = rData.RightLabel;

                    if (Datas[position].LeftIcon != null)
                    {
                        // The name is lowercased and prefixed, so a LeftIcon of "Scale" is looked
                        // up as the drawable ico_common_scale. Both branches set Visibility
                        // because a recycled holder keeps the previous row's state.
                        var resourceId = mContext.Resources.GetIdentifier("ico_common_" + Datas[position].LeftIcon.ToLower(), "drawable", mContext.PackageName);
                        itemHolder.LeftIcon.SetImageResource(resourceId);
                        itemHolder.LeftIcon.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        itemHolder.LeftIcon.Visibility = ViewStates.Gone;
                    }

                    // Only Record rows stay clickable and show the more icon; other types show the
                    // controller icon and ignore taps. Both branches run on every bind, so a
                    // recycled holder never keeps the wrong icon.
                    itemHolder.ItemView.Clickable = rData.Type == RecordType.Record;
                    if (rData.Type == RecordType.Record)
                    {
                        itemHolder.RightIcon.SetImageResource(Resource.Drawable.ico_misc_more);
                    }
                    else
                    {
                        itemHolder.RightIcon.SetImageResource(Resource.Drawable.ico_controller);
                    }

                    break;
                default:
                    break;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView;
            RecyclerView.ViewHolder viewHolder;
        
            switch ((ViewType)viewType)
            {
                case ViewType.Row:
                    itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.fragment_production_dailyinput_records_row, parent, false);
                    // The holder gets RowView_Clicked rather than the event itself, so handlers
                    // added or removed later are still reached.
                    viewHolder = new ItemHolder(itemView, RowView_Clicked);

                    break;
                default:
                    itemView = null;
                    viewHolder = null;
                    break;
            }

            return viewHolder;
        }

        private void RowView_Clicked(int position)
        {
            ItemRowClicked?.Invoke(position);
        }

        private class ItemHolder : RecyclerView.ViewHolder
        {
            public TextView MainTextView { get; private set; }
            public TextView DetailTextView { get; private set; }
            public TextView RightLabelTextView { get; private set; }
            public ImageView LeftIcon { get; private set; }
            public ImageView RightIcon { get; private set; }

            public ItemHolder(View view, Action<int> rowViewClicked) : base(view)
            {
                MainTextView = view.FindViewById<TextView>(Resource.Id.production_dailyinput_records_row_maintxt);
                DetailTextView = view.FindViewById<TextView>(Resource.Id.production_dailyinput_records_row_detailtxt);
                RightLabelTextView = view.FindViewById<TextView>(Resource.Id.production_dailyinput_weight_records_row_righttxt);

                LeftIcon = view.FindViewById<ImageView>(Resource.Id.production_dailyinput_records_row_imgleft);
                RightIcon = view.FindViewById<ImageView>(Resource.Id.production_dailyinput_records_row_imgright);

                // AdapterPosition is read when the tap happens, so it follows later inserts and
                // removals rather than the position at bind time.
                view.Click += (sender, e) => rowViewClicked?.Invoke(AdapterPosition);
            }
        }

        public enum ViewType
        {
            Row = 0,
        }
    }
}
