/*
 * Feeds a RecyclerView from a list of DailyInputRecordData, one row per item, and turns row taps
 * into an ItemRowClicked event that carries the row's position. Each row shows main, detail and
 * right labels. It also shows an optional left icon, looked up by name among the app's drawables,
 * and a right icon chosen by the record type. Assigning a different list to Datas swaps the data
 * and tells the view to rebind. There is only one view type, so every row uses the same layout and
 * holder.
 */
namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggWeights.Portrait.Record
{
    using System;
    using System.Collections.Generic;

    using Android.Content;
    using Android.Support.V7.Widget;
    using Android.Views;
    using Android.Widget;
    using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;

    internal class BaseEggWeightRecordAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Only Row exists, and GetItemViewType returns it for every position, so the switches
        /// below have a single live branch.
        /// </summary>
        public enum ViewType
        {
            Row = 0
        }

        private class ItemHolder : RecyclerView.ViewHolder
        {
            public MILEZO.MOB.UI.Widget.TextView MainTextView { get; private set; }
            public MILEZO.MOB.UI.Widget.TextView DetailTextView { get; private set; }
            public MILEZO.MOB.UI.Widget.TextView RightLabelTextView { get; private set; }
            public ImageView LeftIcon { get; private set; }
            public ImageView RightIcon { get; private set; }

            /// <summary>
            /// The click handler reads AdapterPosition at tap time rather than capturing a bind
            /// position, so a reused holder reports the row it currently shows. The value can be
            /// RecyclerView.NoPosition, which the fragment's handler checks.
            /// </summary>
            public ItemHolder(View view, Action<int> rowViewClicked) : base(view)
            {
                MainTextView = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.production_dailyinput_records_row_maintxt);
                DetailTextView = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.production_dailyinput_records_row_detailtxt);
                RightLabelTextView = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.production_dailyinput_weight_records_row_righttxt);
                LeftIcon = view.FindViewById<ImageView>(Resource.Id.production_dailyinput_records_row_imgleft);
                RightIcon = view.FindViewById<ImageView>(Resource.Id.production_dailyinput_records_row_imgright);

                view.Click += (sender, e) =>
                {
                    rowViewClicked(this.AdapterPosition);
                };
            }
        }

        private Context mContext;
        private List<DailyInputRecordData> mDatas;
        public List<DailyInputRecordData> Datas
        {
            get
            {
                return this.mDatas;
            }
            set
            {
                // A null list is replaced by an empty one, so after any assignment Datas holds a
                // list.
                if (value == null)
                {
                    value = new List<DailyInputRecordData>();
                }

                // The comparison is by reference: assigning the same list instance again, even
                // after changing it in place, does not call NotifyDataSetChanged.
                if (this.mDatas != value)
                {
                    this.mDatas = value;
                    this.NotifyDataSetChanged();
                }
            }
        }

        public override int ItemCount
        {
            get
            {
                if (this.Datas != null)
                {
                    return this.Datas.Count;
                }
                return 0;
            }
        }

        public event Action<int> ItemRowClicked;


        public BaseEggWeightRecordAdapter(Context context, List<DailyInputRecordData> items)
        {
            // Going through the Datas setter turns a null items list into an empty one.
            this.Datas = items;
            this.mContext = context;
        }

        public override int GetItemViewType(int position)
        {
            return (int)ViewType.Row;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            int itemViewType = GetItemViewType(position);
            ViewType viewType = (ViewType)itemViewType;

            switch (viewType)
            {
                case ViewType.Row:
                    DailyInputRecordData data = this.Datas[position];

                    ItemHolder ItemHolder = holder as ItemHolder;
                    ItemHolder.MainTextView.Text = data.MainLabel;
                    ItemHolder.DetailTextView.Text = data.DetailLabel;
                    // A null or empty DetailLabel hides the detail text entirely instead of
                    // leaving a blank line.
                    ItemHolder.DetailTextView.Visibility = string.IsNullOrEmpty(data.DetailLabel) ? ViewStates.Gone : ViewStates.Visible;
                    ItemHolder.RightLabelTextView.Text = data.RightLabel;

                    if (this.Datas[position].LeftIcon != null)
                    {
                        // The drawable is found by name, so a LeftIcon of "Egg" looks up
                        // "ico_common_egg" in the app package; GetIdentifier returns 0 when no
                        // such drawable exists.
                        int leftResourceId = this.mContext.Resources.GetIdentifier(
                            "ico_common_" + this.Datas[position].LeftIcon.ToLower(),
                            "drawable",
                            this.mContext.PackageName
                            );

                        ItemHolder.LeftIcon.SetImageResource(leftResourceId);
                        ItemHolder.LeftIcon.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        // Hiding the icon explicitly matters because holders are reused; otherwise
                        // a row without an icon could keep the icon of an earlier row.
                        ItemHolder.LeftIcon.Visibility = ViewStates.Gone;
                    }

                    // Only rows of type Record are marked clickable and get the "more" icon; every
                    // other type gets the controller icon.
                    ItemHolder.ItemView.Clickable = data.Type == RecordType.Record;
                    if (data.Type == RecordType.Record)
                    {
                        ItemHolder.RightIcon.SetImageResource(Resource.Drawable.ico_misc_more);
                    }
                    else
                    {
                        ItemHolder.RightIcon.SetImageResource(Resource.Drawable.ico_controller);
                    }

                    break;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView;
            RecyclerView.ViewHolder holder;
            ViewType type = (ViewType)viewType;
            switch (type)
            {
                case ViewType.Row:
                    // Inflating against the parent with attachToRoot false gives the row layout
                    // params from the RecyclerView while leaving the attaching to it.
                    itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.fragment_production_dailyinput_records_row, parent, false);
                    holder = new ItemHolder(itemView, RowView_Clicked);
                    break;
                // Unknown view types yield a null holder; with a single view type this branch is
                // not reached.
                default:
                    itemView = null;
                    holder = null;
                    break;
            }
            return holder;
        }

        /// <summary>
        /// Forwards the position only when there is a subscriber; with no listener the tap is
        /// dropped.
        /// </summary>
        private void RowView_Clicked(int position)
        {
            if (this.ItemRowClicked != null)
            {
                this.ItemRowClicked(position);
            }
        }
    }
}
