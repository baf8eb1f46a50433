/*
 * Flattens a list of house sections, each holding its own log records, into one RecyclerView list
 * where every section gives a header row followed by its record rows. Flat positions are mapped
 * back to a (section, row) pair by walking the sections in order, and both binding and click
 * handling rely on that walk. Clicks on record rows are turned into section and row indices and
 * raised through ItemRowClicked. Assigning a different list instance to Datas refreshes the whole
 * list.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Android.OS;
using Android.Content;
using Android.Views;
using Android.Util;
using Android.Widget;
using Android.Support.V7.Widget;
using MILEZO.MOB.Core.ResourcesData.HouseLogs;

namespace MILEZO.MOB.Plugins.Houses.UI.HouseLog
{
    class HouseLogAdapter : RecyclerView.Adapter
    {
        List<HouseLogRecordData> mDatas;
        public List<HouseLogRecordData> Datas
        {
            get { return mDatas; }
            // Null becomes an empty list, so the other members can iterate Datas without a null
            // check; assigning the same list instance again skips NotifyDataSetChanged, so
            // in-place edits to the current list are not redrawn by this setter.
            set
            {
                if (value == null)
                {
                    value = new List<HouseLogRecordData>();
                }

                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        /// <summary>
        /// Raised with (sectionIndex, rowIndex) of a clicked record row, after RowView_Clicked
        /// converts the flat position.
        /// </summary>
        public event Action<int, int> ItemRowClicked;

        public HouseLogAdapter(List<HouseLogRecordData> data)
        {
            Datas = data;
        }

        #region HeaderHolder
        private class HeaderHolder : RecyclerView.ViewHolder
        {
            public MILEZO.MOB.UI.Widget.TextView HeaderTextView { get; private set; }

            public HeaderHolder(View view) : base(view)
            {
                HeaderTextView = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.list_header_txt);
            }
        }
        #endregion

        #region ItemHolder
        private class ItemHolder : RecyclerView.ViewHolder
        {
            public LinearLayout Layout { get; private set; }
            public ImageView LeftImage { get; private set; }
            public MILEZO.MOB.UI.Widget.TextView LeftMainTextView { get; private set; }
            public MILEZO.MOB.UI.Widget.TextView LeftDetailTextView { get; private set; }
            public ImageView RightImage { get; private set; }

            public ItemHolder(View view, Action<int> rowViewClicked) : base(view)
            {
                Layout = view.FindViewById<LinearLayout>(Resource.Id.houselogrow_layout);
                LeftImage = view.FindViewById<ImageView>(Resource.Id.houselogrow_img_left);
                LeftMainTextView = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.houselogrow_lbl_leftmain);
                LeftDetailTextView = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.houselogrow_lbl_leftdetail);
                RightImage = view.FindViewById<ImageView>(Resource.Id.houselogrow_img_right);

                // AdapterPosition is read when the click happens, so it gives the position the
                // holder is bound to at that moment, not where it was created.
                view.Click += (sender, e) => { rowViewClicked(AdapterPosition); };
            }
        }
        #endregion

        /// <summary>
        /// Header positions are found by IsHeader; every other position is treated as a record row.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            if (IsHeader(position))
            {
                // This is a section item.
                return (int)ViewType.Header;
            }

            // This is a normal item.
            return (int)ViewType.Row;
        }

        /// <summary>
        /// Example: two sections with 2 and 3 records give 2 headers + 5 rows = 7 items, laid out
        /// H0, r0, r1, H1, r0, r1, r2.
        /// </summary>
        public override int ItemCount
        {
            get
            {
                if (Datas != null)
                {
                    // For sections.
                    int headerCount = Datas.Count;

                    // For row items.
                    int rowCount = Datas.SelectMany(p => p.HouseLogRecords).Count();

                    return headerCount + rowCount;
                }
                return 0;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            int itemViewType = GetItemViewType(position);

            int sectionIndex;
            int rowIndex;
            // For a header only sectionIndex is used; for a row both indices pick the record.
            FindIndexPath(position, out sectionIndex, out rowIndex);
            
            switch ((ViewType)itemViewType) 
            {
                case ViewType.Header:
                    HeaderHolder headerHolder = holder as HeaderHolder;
                    headerHolder.HeaderTextView.Text = Datas[sectionIndex].HouseName;
                    break;
                case ViewType.Row:
                    // rowIndex is zero-based within the section's HouseLogRecords, not a flat
                    // position.
                    HouseLogRecord row = Datas[sectionIndex].HouseLogRecords[rowIndex];
                    ItemHolder itemHolder = holder as ItemHolder;

                    SetActivityIcon(itemHolder.LeftImage, row.ActivityType);
                    itemHolder.LeftMainTextView.Text = row.LeftMainLabel;
                    itemHolder.LeftDetailTextView.Text = row.LeftDetailLabel;

                    // Non-editable records get a disabled row layout and a hidden right-hand
                    // image; Invisible keeps the image's space, so the text does not shift between
                    // row kinds.
                    itemHolder.Layout.Enabled = row.IsEditable;
                    itemHolder.RightImage.Visibility = row.IsEditable ? ViewStates.Visible : ViewStates.Invisible;
                    break;
            }
        }

        /// <summary>
        /// The viewType value comes from GetItemViewType, so each holder gets the layout that
        /// OnBindViewHolder expects for that type.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View view;
            RecyclerView.ViewHolder holder;
            switch ((ViewType)viewType)
            {
                case ViewType.Header:
                    view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.list_edit_row_header, parent, false);
                    holder = new HeaderHolder(view);
                    break;
                case ViewType.Row:
                    view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.fragment_houselog_row, parent, false);
                    holder = new ItemHolder(view, RowView_Clicked);
                    break;
                // Any view type other than Header or Row produces a null holder.
                default:
                    view = null;
                    holder = null;
                    break;
            }
            return holder;
        }

        /// <summary>
        /// Activity types without a case here leave the ImageView's current image unchanged.
        /// </summary>
        private void SetActivityIcon(ImageView imageView, Shared.Plugins.Main.Location.ActivityType activityType)
        {
            switch (activityType)
            {
                case Shared.Plugins.Main.Location.ActivityType.Cleaning:
                    imageView.SetImageResource(Resource.Drawable.ico_menu_cleaning);
                    break;
                case Shared.Plugins.Main.Location.ActivityType.CleaningDrinkingSystem:
                    imageView.SetImageResource(Resource.Drawable.ico_menu_cleaningdrinkingsystem);
                    break;
                case Shared.Plugins.Main.Location.ActivityType.Disinfection:
                    imageView.SetImageResource(Resource.Drawable.ico_menu_disinfection);
                    break;
                case Shared.Plugins.Main.Location.ActivityType.PestControl:
                    imageView.SetImageResource(Resource.Drawable.ico_menu_pestcontrol);
                    break;
                case Shared.Plugins.Main.Location.ActivityType.EmergencyPowerSupplyTest:
                    imageView.SetImageResource(Resource.Drawable.ico_menu_powersupplytest);
                    break;
            }
        }

        /// <summary>
        /// Does nothing unless a handler is attached; otherwise the flat position is turned into
        /// section and row indices before the event is raised.
        /// </summary>
        private void RowView_Clicked(int position)
        {
            if (ItemRowClicked != null)
            {
                int sectionIndex;
                int rowIndex;
                FindIndexPath(position, out sectionIndex, out rowIndex);
                ItemRowClicked(sectionIndex, rowIndex);
            }
        }

        /// <summary>
        /// Walks the sections keeping i as the flat position of the current section's header. A
        /// section is skipped whole when position &gt; i + rowCount, which moves i past its header
        /// and rows. Otherwise the inner loop steps i from the header through each row. Example
        /// with sections of 2 and 3 records and position 5: section 0 is skipped (5 &gt; 0 + 2, i
        /// becomes 3, sectionIndex 1). In section 1, i moves 3 → 4 → 5 while rowIndex goes 0 → 1,
        /// which gives (1, 1).
        /// </summary>
        private void FindIndexPath(int position, out int sectionIndex, out int rowIndex)
        {
            sectionIndex = 0;
            rowIndex = 0;
            int i = 0;
            foreach (HouseLogRecordData houseLogRecordData in Datas)
            {
                int rowCount = houseLogRecordData.HouseLogRecords.Count();
                if (position > (i + rowCount))
                {
                    sectionIndex++;
                    i = i + rowCount + 1;
                    continue;
                }
                else
                {
                    bool isHeaderFound = false;
                    foreach (HouseLogRecord row in houseLogRecordData.HouseLogRecords)
                    {
                        if (!isHeaderFound)
                        {
                            if (i == position)
                            {
                                // rowIndex -1 marks a header; OnBindViewHolder reads only
                                // sectionIndex in that case.
                                rowIndex = -1;
                                return;
                            }
                            {
                                i++;
                                isHeaderFound = true;
                            }
                        }
                        if (i == position)
                        {
                            return;
                        }
                        rowIndex++;
                        i++;
                    }
                }
            }
        }
        /// <summary>
        /// Uses the same skipping rule as FindIndexPath, then reports a header only when the
        /// position equals the section's start i. A position past every section returns false.
        /// Example: with sections of 2 and 3 records, positions 0 and 3 are headers.
        /// </summary>
        private bool IsHeader(int position)
        {
            int i = 0;
            foreach (HouseLogRecordData houseLogRecordData in Datas)
            {
                int rowCount = houseLogRecordData.HouseLogRecords.Count();
                if (position > (i + rowCount))
                {
                    i = i + rowCount + 1;
                    continue;
                }
                else
                {
                    if (position == i)
                    {
                        return true;
                    }
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Header is 0 and Row is 1; GetItemViewType returns these ints and RecyclerView passes
        /// them back to OnCreateViewHolder.
        /// </summary>
        public enum ViewType
        {
            Header,
            Row
        }
    }
}
