/*
 * Shows silo log records grouped by silo in a RecyclerView by flattening the sections into one
 * position range, where each section gives a header row followed by its records. GetItemViewType,
 * OnBindViewHolder and row clicks map a flat position back to a section and row by scanning the
 * sections in order, so each lookup is linear in the number of sections and records. Rows take
 * their icon, labels and editability from each record, and clicks are reported as section and row
 * indices through ItemRowClicked.
 */
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Plugins.SiloMngt.Core.ResourcesData.SiloLogs;
using MILEZO.MOB.UI.Widget;
using MILEZO.Shared.Plugins.Main.Silo;
using System;
using System.Collections.Generic;
using System.Linq;
using TextView = MILEZO.MOB.UI.Widget.TextView;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.SiloLog
{
    class SiloLogAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// GetItemViewType returns these values and OnCreateViewHolder and OnBindViewHolder switch
        /// on them; Header is 0 and Row is 1.
        /// </summary>
        public enum ViewType
        {
            Header,
            Row
        }

        private List<SiloLogRecordData> mDatas;
        public List<SiloLogRecordData> Datas
        {
            get => mDatas;
            set
            {
                // Null becomes an empty list, so Datas is never null after the constructor and the
                // position scans need no null checks.
                if (value == null)
                {
                    value = new List<SiloLogRecordData>();
                }

                // Notification depends on the reference: assigning a new list refreshes the view,
                // but assigning the same list again after changing it does not.
                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        /// <summary>
        /// The arguments are the section index and then the row index within that section.
        /// </summary>
        public event Action<int, int> ItemRowClicked;

        public SiloLogAdapter(List<SiloLogRecordData> data)
        {
            Datas = data;
        }

        public override int GetItemViewType(int position)
        {
            if (IsHeader(position))
            {
                return (int)ViewType.Header;
            }
            else
            {
                return (int)ViewType.Row;
            }
        }

        public override int ItemCount
        {
            get
            {
                if (Datas != null)
                {
                    // One position per section header plus one per record; for example, sections
                    // with 2 and 1 records give 2 + 3 = 5 positions.
                    int count = Datas.Count + Datas.SelectMany(p => p.SiloLogRecords).Count();

                    return count;
                }

                return 0;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            int viewType = GetItemViewType(position);

            // For a header position rowIndex comes back as -1, and only sectionIndex is used.
            FindIndexPath(position, out int sectionIndex, out int rowIndex);

            // UI binding here
            switch ((ViewType)viewType)
            {
                case ViewType.Header:
                    // Section
                    HeaderHolder headHolder = holder as HeaderHolder; ;
                    headHolder.HeaderTextView.Text = Datas[sectionIndex].SiloName;
                    break;

                case ViewType.Row:
                    // Item
                    SiloLogRecord siloLogRecord = Datas[sectionIndex].SiloLogRecords[rowIndex];
                    ItemHolder rowHolder = holder as ItemHolder;
                    SetActivityIcon(rowHolder.LeftImage, siloLogRecord.ActivityType);
                    rowHolder.LeftMainTextView.Text = siloLogRecord.LeftMainLabel;
                    rowHolder.LeftDetailTextView.Text = siloLogRecord.LeftDetailLabel;
                    rowHolder.RightTextView.Text = siloLogRecord.RightLabel;
                    // Non-editable rows are disabled and hide the right image; Invisible keeps its
                    // space, so the other views keep their places.
                    rowHolder.Layout.Enabled = siloLogRecord.IsEditable;
                    rowHolder.RightImage.Visibility = siloLogRecord.IsEditable ? ViewStates.Visible : ViewStates.Invisible;
                    break;

                default:
                    break;
            }
        }

        // Create new views (invoked by the layout manager)
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View view;

            // Inflate CustomView
            RecyclerView.ViewHolder viewHolder;

            switch ((ViewType)viewType)
            {
                case ViewType.Header:
                    // Section
                    view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.list_edit_row_header, parent, false);
                    viewHolder = new HeaderHolder(view);
                    break;

                case ViewType.Row:
                    view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.fragment_silolog_row, parent, false);
                    // Only row holders get the click callback; header holders have no click
                    // handler.
                    viewHolder = new ItemHolder(view, RowView_Clicked);
                    break;

                default:
                    view = null;
                    viewHolder = null;
                    break;
            }

            return viewHolder;
        }

        private void RowView_Clicked(int position)
        {
            // AdapterPosition is NoPosition when the holder has no current position, for example
            // during a pending layout change; such clicks are dropped.
            if (position == RecyclerView.NoPosition)
            {
                return;
            }
            // The index lookup is skipped when nobody is listening.
            if (ItemRowClicked != null)
            {
                FindIndexPath(position, out int i, out int s);

                ItemRowClicked.Invoke(i, s);
            }
        }

        private void SetActivityIcon(ImageView imageView, ActivityType categoryType)
        {
            switch (categoryType)
            {
                case ActivityType.FillLevel:
                    imageView.SetImageResource(Resource.Drawable.ico_log_filllevel);
                    break;

                case ActivityType.FeedDelivery:
                    imageView.SetImageResource(Resource.Drawable.ico_log_delivery);
                    break;

                case ActivityType.Cleaning:
                    imageView.SetImageResource(Resource.Drawable.ico_log_cleaning);
                    break;

                case ActivityType.Disinfection:
                    imageView.SetImageResource(Resource.Drawable.ico_log_disinfection);
                    break;

                case ActivityType.Maintenance:
                    imageView.SetImageResource(Resource.Drawable.ico_log_maintenance);
                    break;

                case ActivityType.Unload:
                    // Unload rows get a transparent colour resource as their image, so no icon is
                    // visible.
                    imageView.SetImageResource(Android.Resource.Color.Transparent);
                    break;

                default:
                    break;
            }
        }

        // Logic operations
        private void FindIndexPath(int position, out int sectionIndex, out int rowIndex)
        {
            // Sections wholly before the position are skipped by adding their record count plus
            // one for the header; in the matching section the header is checked first, then each
            // record. Example with sections of 2 and 1 records and position 4: 4 > 0 + 2 skips the
            // first section (sectionIndex 1, currIndex 3), header 3 does not match, currIndex 4
            // matches the first record, giving section 1, row 0.
            sectionIndex = 0;
            rowIndex = 0;

            int currIndex = 0;

            foreach (SiloLogRecordData category in Datas)
            {
                int listCount = category.SiloLogRecords.Count();

                // A position equal to currIndex + listCount is this section's last record, so only
                // a strictly greater position skips the section.
                if (position > (currIndex + listCount))
                {
                    sectionIndex++;
                    currIndex += (listCount + 1);
                }
                else
                {
                    bool header = false;
                    foreach (SiloLogRecord activity in category.SiloLogRecords)
                    {
                        if (!header)
                        {
                            if (currIndex == position)
                            {
                                // -1 means is section/Header
                                rowIndex = -1;

                                return;
                            }

                            currIndex++;
                            header = true;
                        }

                        if (currIndex == position)
                        {
                            // Found Item
                            return;
                        }

                        rowIndex++;
                        currIndex++;
                    }
                }
            }
        }

        private bool IsHeader(int position)
        {
            // Uses the same skipping rule as FindIndexPath, and only the first position of the
            // matching section is a header; with sections of 2 and 1 records, positions 0 and 3
            // are headers.
            int currIndex = 0;

            foreach (SiloLogRecordData collection in Datas)
            {
                int listCount = collection.SiloLogRecords.Count();

                if (position > (currIndex + listCount))
                {
                    currIndex += (listCount + 1);
                }
                else
                {
                    if (position == currIndex)
                    {
                        return true;
                    }

                    return false;
                }
            }

            // Positions beyond all sections are treated as rows.
            return false;
        }

        private class HeaderHolder : RecyclerView.ViewHolder
        {
            public TextView HeaderTextView { get; private set; }

            public HeaderHolder(View view) : base(view)
            {
                HeaderTextView = view.FindViewById<TextView>(Resource.Id.list_header_txt);
            }
        }

        private class ItemHolder : RecyclerView.ViewHolder
        {
            public LinearLayout Layout { get; private set; }
            public ImageView LeftImage { get; private set; }
            public TextView LeftMainTextView { get; private set; }
            public TextView LeftDetailTextView { get; private set; }
            public TextView RightTextView { get; private set; }
            public ImageView RightImage { get; private set; }

            public ItemHolder(View view, Action<int> rowViewClicked) : base(view)
            {
                Layout = view.FindViewById<LinearLayout>(Resource.Id.SiloLog_Layout);
                LeftImage = view.FindViewById<ImageView>(Resource.Id.SiloLog_Row_ImgLeft);
                LeftMainTextView = view.FindViewById<TextView>(Resource.Id.SiloLog_Row_LeftMainTxt);
                LeftDetailTextView = view.FindViewById<TextView>(Resource.Id.SiloLog_Row_LeftDetailTxt);
                RightTextView = view.FindViewById<TextView>(Resource.Id.SiloLog_Row_RightTxt);
                RightImage = view.FindViewById<ImageView>(Resource.Id.SiloLog_Row_ImgRight);

                // AdapterPosition is read at click time, not when the holder is created, so a
                // recycled holder reports its current position.
                view.Click += (sender, e) =>
                {
                    rowViewClicked.Invoke(AdapterPosition);
                };
            }
        }
    }
}
