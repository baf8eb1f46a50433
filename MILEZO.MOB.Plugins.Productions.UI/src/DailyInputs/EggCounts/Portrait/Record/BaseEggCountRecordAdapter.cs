/*
 * Shows a flat list of daily-input records in a RecyclerView using one row layout. Each row's
 * labels and icons come from the matching DailyInputRecordData entry, and the left icon is looked
 * up by drawable name at runtime. A tap reaches the holder's click handler, which passes the row's
 * current adapter position to RowView_Clicked and from there to subscribers of ItemRowClicked.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggCounts.Portrait.Record
{
    internal class BaseEggCountRecordAdapter : Android.Support.V7.Widget.RecyclerView.Adapter
    {
        Context mContext;
        /// <summary>
        /// This is never null after construction, since the Datas setter replaces null with an
        /// empty list.
        /// </summary>
        List<DailyInputRecordData> mDatas;

        /// <summary>
        /// Receives the adapter position of the tapped row, which can be RecyclerView.NoPosition
        /// when the holder is no longer bound, so subscribers have to check it.
        /// </summary>
        public event Action<Int32> ItemRowClicked;

        public enum ViewType
        {
            Row = 0
        }

        public List<DailyInputRecordData> Datas
        {
            get { return mDatas; }
            set
            {
                if (value == null)
                {
                    value = new List<DailyInputRecordData>();
                }

                // Only a new list instance triggers a full refresh, and changing the same list in
                // place does not notify.
                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        public BaseEggCountRecordAdapter(
            Context context,
            List<DailyInputRecordData> items)
        {
            Datas = items;
            mContext = context;
        }

        /// <summary>
        /// Every position uses the single Row type, so OnCreateViewHolder always builds an
        /// ItemHolder.
        /// </summary>
        public override Int32 GetItemViewType(int position)
        {
            return (Int32)ViewType.Row;
        }

        public override Int32 ItemCount
        {
            get
            {
                if (Datas != null)
                    return Datas.Count;
                else
                    return 0;
            }
        }

        public override void OnBindViewHolder(Android.Support.V7.Widget.RecyclerView.ViewHolder holder, Int32 position)
        {
            int viewType = GetItemViewType(position);
            var type = (ViewType)viewType;
            switch (type)
            {
                case ViewType.Row:
                    var data = Datas[position];

                    var rowHolder = holder as ItemHolder;

                    rowHolder.MainTextView.Text = data.MainLabel;
                    rowHolder.DetailTextView.Text = data.DetailLabel;
                    // The detail line is hidden when its label is null or empty.
                    rowHolder.DetailTextView.Visibility = String.IsNullOrEmpty(data.DetailLabel) ? ViewStates.Gone : ViewStates.Visible;
                    rowHolder.RightLabelTextView.Text = data.RightLabel;

                    // Each branch sets visibility explicitly, because holders are recycled and
                    // would otherwise keep the previous row's icon state.
                    if (Datas[position].LeftIcon != null)
                    {
                        // The drawable name is built from the lowercased icon value, so "Egg"
                        // looks up ico_common_egg, and GetIdentifier returns 0 when no such
                        // drawable exists in the package.
                        var res = mContext.Resources.GetIdentifier(
                                      "ico_common_" + Datas[position].LeftIcon.ToLower(),
                                      "drawable",
                                      mContext.PackageName);
                        rowHolder.LeftIcon.SetImageResource(res);
                        rowHolder.LeftIcon.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        rowHolder.LeftIcon.Visibility = ViewStates.Gone;
                    }

                    // Only Record rows take clicks and show the "more" icon. Every other type
                    // shows the controller icon instead.
                    rowHolder.ItemView.Clickable = data.Type == RecordType.Record;
                    // Both branches set an image, so a recycled holder never keeps the previous
                    // row's right icon.
                    if (data.Type == RecordType.Record)
                    {
                        rowHolder.RightIcon.SetImageResource(Resource.Drawable.ico_misc_more);
                    }
                    else
                    {
                        rowHolder.RightIcon.SetImageResource(Resource.Drawable.ico_controller);
                    }

                    break;
            }
        }

        public override Android.Support.V7.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, Int32 viewType)
        {
            Android.Support.V7.Widget.RecyclerView.ViewHolder vh;
            var type = (ViewType)viewType;
            switch (type)
            {
                case ViewType.Row:
                    var rowView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.fragment_production_dailyinput_records_row, parent, false);
                    // The holder is given RowView_Clicked, so taps flow through the adapter's
                    // ItemRowClicked event.
                    vh = new ItemHolder(rowView, RowView_Clicked);
                    break;
                // Unknown view types get no holder.
                default:
                    rowView = null;
                    vh = null;
                    break;
            }

            return vh;
        }

        void RowView_Clicked(Int32 position)
        {
            // Without subscribers the tap is dropped.
            if (ItemRowClicked != null)
                ItemRowClicked(position);
        }

        class ItemHolder : Android.Support.V7.Widget.RecyclerView.ViewHolder
        {
            public MILEZO.MOB.UI.Widget.TextView MainTextView { get; private set; }
            public MILEZO.MOB.UI.Widget.TextView DetailTextView { get; private set; }
            public MILEZO.MOB.UI.Widget.TextView RightLabelTextView { get; private set; }
            public ImageView LeftIcon { get; private set; }
            public ImageView RightIcon { get; private set; }

            public ItemHolder(
                View view,
                Action<Int32> rowViewClicked) : base(view)
            {
                MainTextView = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.production_dailyinput_records_row_maintxt);
                DetailTextView = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.production_dailyinput_records_row_detailtxt);
                RightLabelTextView = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.production_dailyinput_weight_records_row_righttxt);
                LeftIcon = view.FindViewById<ImageView>(Resource.Id.production_dailyinput_records_row_imgleft);
                RightIcon = view.FindViewById<ImageView>(Resource.Id.production_dailyinput_records_row_imgright);

                // AdapterPosition is read when the tap happens, not when the row was bound, so it
                // reflects moves since binding.
                view.Click += (sender, e) =>
                {
                    rowViewClicked(AdapterPosition);
                };
            }
        }
    }
}
