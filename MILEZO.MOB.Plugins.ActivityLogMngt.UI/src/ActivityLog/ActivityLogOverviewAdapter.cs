/*
 * Backs a RecyclerView list of activity log records with a single row type, showing a category
 * icon, a localized activity name, the record's name with its date, and an edit marker. It keeps
 * two lists: Datas, the full set handed in, and mFilterData, the subset that is counted, bound and
 * clicked. ShowFilterData rebuilds the subset from Datas for a category filter and refreshes the
 * view. The constructor starts the subset as a copy of every record. Row taps travel from each
 * holder's view click through RowView_Clicked to the ItemRowClicked event, which carries the
 * record at that position in the filtered list.
 */
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Data;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core.Resources;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core.ResourcesData.ActivityLogs;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using TextView = MILEZO.MOB.UI.Widget.TextView;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI.ActivityLog
{
    /// <summary>
    /// Every position that RecyclerView passes in indexes mFilterData, never Datas.
    /// </summary>
    class ActivityLogOverviewAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Full record list. After the Datas setter runs it is never null, since a null value is
        /// replaced by an empty list.
        /// </summary>
        private List<ActivityLogRecordData> mDatas;
        /// <summary>
        /// Records currently shown. It starts empty, and only the constructor and ShowFilterData
        /// change its contents.
        /// </summary>
        private List<ActivityLogRecordData> mFilterData = new List<ActivityLogRecordData>();
        /// <summary>
        /// Raised with the tapped record. The fragment adds its handler in OnResume and removes it
        /// in OnPause.
        /// </summary>
        public event Action<ActivityLogRecordData> ItemRowClicked;

        /// <summary>
        /// There is only one view type, so GetItemViewType returns 0 for every position.
        /// </summary>
        public enum ViewType
        {
            Row = 0
        }

        /// <summary>
        /// Caches the row's child views so binding does not search the layout each time.
        /// </summary>
        private class ItemHolder : RecyclerView.ViewHolder
        {
            public LinearLayout Layout { get; private set; }
            public ImageView LeftImage { get; private set; }
            public TextView Text1 { get; private set; }
            public TextView Text2 { get; private set; }
            public ImageView RightImage { get; private set; }

            public ItemHolder(View view, Action<int> rowViewClicked) : base(view)
            {
                this.Layout = view.FindViewById<LinearLayout>(Resource.Id.activitylogoverview_row_layout);
                this.LeftImage = view.FindViewById<ImageView>(Resource.Id.activitylogoverview_row_imgleft);
                this.Text1 = view.FindViewById<TextView>(Resource.Id.activitylogoverview_row_text1);
                this.Text2 = view.FindViewById<TextView>(Resource.Id.activitylogoverview_row_text2);
                this.RightImage = view.FindViewById<ImageView>(Resource.Id.activitylogoverview_row_imgright);
 
               // AdapterPosition is read when the click happens rather than captured here, because
               // a recycled holder shows different positions over its life. It can be NoPosition
               // while the list is changing, and RowView_Clicked ignores that value.
               view.Click += (sender, e) => rowViewClicked(this.AdapterPosition);
            }
        }

        public List<ActivityLogRecordData> Datas
        {
            get
            {
                return mDatas;
            }

            set
            {
                // Passing null is allowed and results in an empty list, so a foreach over Datas
                // stays valid.
                if (value == null)
                {
                    value = new List<ActivityLogRecordData>();
                }

                // This is a reference comparison, so assigning the same list instance again does
                // not notify, even if its contents changed. A new instance does notify, but
                // ItemCount and binding still read mFilterData, which this setter leaves as it is
                // until ShowFilterData rebuilds it.
                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        /// <summary>
        /// Starts with every record visible, which matches the All filter. Datas is never null
        /// after the setter runs, so the null check here always passes.
        /// </summary>
        public ActivityLogOverviewAdapter(List<ActivityLogRecordData> data)
        {
            Datas = data;

            if (Datas != null)
            {
                foreach (ActivityLogRecordData m in Datas)
                {
                    mFilterData.Add(m);
                }
            }
        }

        public override int GetItemViewType(int position)
        {
            return (int)ViewType.Row;
        }

        public override int ItemCount
        {
            get
            {
                // Counts the filtered list. For example, with the FarmOnly filter and 3 farm
                // records out of 10, the view shows 3 rows.
                return mFilterData.Count();
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            int viewType = GetItemViewType(position);
            // The position indexes the filtered list, which matches ItemCount.
            ActivityLogRecordData data = mFilterData[position];

            switch ((ViewType)viewType)
            {
                case ViewType.Row:
                    ItemHolder itemHolder = holder as ItemHolder;
                    SetActivityCategoryTypeIcon(itemHolder.LeftImage, data.ActivityLog.CategoryType);
                    SetActivityName(itemHolder.Text1, data.ActivityLog.ResourceId);
                    // The second line is the record's name followed by its date display in
                    // parentheses.
                    itemHolder.Text2.Text =
                        $"{data.ActivityLog.Name} ({data.ActivityRecordDateProperty.GetDisplay()})";

                    // Non-editable rows are disabled, and their right image is made Invisible
                    // rather than Gone. It keeps its space, so the text does not shift between
                    // editable and non-editable rows.
                    itemHolder.Layout.Enabled = data.IsEditable;
                    itemHolder.RightImage.Visibility = data.IsEditable ? ViewStates.Visible : ViewStates.Invisible;
                    break;
            }
        }

        /// <summary>
        /// Casts the stored integer to the category enum and picks the matching list icon. A value
        /// other than Farm, Location or Silo leaves the image unchanged, which on a recycled holder
        /// is the previous row's icon.
        /// </summary>
        private void SetActivityCategoryTypeIcon(ImageView imageView, int categoryType)
        {
            Shared.Plugins.Main.Farm.ActivityCategoryType categoryTypeEnum =
                (Shared.Plugins.Main.Farm.ActivityCategoryType)categoryType;
            switch (categoryTypeEnum)
            {
                case Shared.Plugins.Main.Farm.ActivityCategoryType.Farm:
                    imageView.SetImageResource(Resource.Drawable.ico_list_farm);
                    break;
                case Shared.Plugins.Main.Farm.ActivityCategoryType.Location:
                    imageView.SetImageResource(Resource.Drawable.ico_list_location);
                    break;
                case Shared.Plugins.Main.Farm.ActivityCategoryType.Silo:
                    imageView.SetImageResource(Resource.Drawable.ico_list_silo);
                    break;
            }
        }

        /// <summary>
        /// Unknown ids leave the previous text in place, which on a recycled holder is another
        /// row's name. BROILER_FEEDCONSUMPTIONS clears the text.
        /// </summary>
        private void SetActivityName(TextView textView, string resourceId)
        {
            switch (resourceId)
            {
                case ActivityLogResourceIds.FARM_ALARMS:
                    textView.Text = ActivityLogMngtStrings.ActivityName_FarmAlarm;
                    break;
                case ActivityLogResourceIds.FARM_HARDWAREISSUES:
                    textView.Text = ActivityLogMngtStrings.ActivityName_FarmHardwareIssue;
                    break;
                case ActivityLogResourceIds.FARM_POWERFAILURES:
                    textView.Text = ActivityLogMngtStrings.ActivityName_FarmPowerFailure;
                    break;
                case ActivityLogResourceIds.FARM_VISITS:
                    textView.Text = ActivityLogMngtStrings.ActivityName_FarmVisit;
                    break;
                case ActivityLogResourceIds.LOCATION_CLEANINGS:
                    textView.Text = ActivityLogMngtStrings.ActivityName_LocationCleaning;
                    break;
                case ActivityLogResourceIds.LOCATION_CLEANING_DRINKINGSYSTEMS:
                    textView.Text = ActivityLogMngtStrings.ActivityName_LocationCleaningDrinkingSystem;
                    break;
                case ActivityLogResourceIds.LOCATION_DISINFECTIONS:
                    textView.Text = ActivityLogMngtStrings.ActivityName_LocationDisinfection;
                    break;
                case ActivityLogResourceIds.LOCATION_EMERGENCY_POWERSUPPLYTEST:
                    textView.Text = ActivityLogMngtStrings.ActivityName_LocationEmergencyPowerSupplyTest;
                    break;
                case ActivityLogResourceIds.LOCATION_PESTCONTROLS:
                    textView.Text = ActivityLogMngtStrings.ActivityName_LocationPestControl;
                    break;
                case ActivityLogResourceIds.BROILER_FEEDCONSUMPTIONS:
                    textView.Text = string.Empty;
                    break;
                case ActivityLogResourceIds.SILO_FEEDDELIVERIES:
                    textView.Text = ActivityLogMngtStrings.ActivityName_SiloFeedDelivery;
                    break;
                case ActivityLogResourceIds.SILO_FILLLEVELS:
                    textView.Text = ActivityLogMngtStrings.ActivityName_SiloFillLevel;
                    break;
                case ActivityLogResourceIds.SILO_MAINTENANCES:
                    textView.Text = ActivityLogMngtStrings.ActivityName_SiloMaintenance;
                    break;
                case ActivityLogResourceIds.SILO_CLEANINGS:
                    textView.Text = ActivityLogMngtStrings.ActivityName_SiloCleaning;
                    break;
                case ActivityLogResourceIds.SILO_DISINFECTIONS:
                    textView.Text = ActivityLogMngtStrings.ActivityName_SiloDisinfection;
                    break;
            }
        }

        /// <summary>
        /// The row layout is inflated with attachToRoot false so RecyclerView can attach it itself.
        /// The holder gets RowView_Clicked as its click callback.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View view;
            RecyclerView.ViewHolder viewHolder;

            ViewType type = (ViewType)viewType;
            switch (type)
            {
                case ViewType.Row:
                    view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.fragment_activitylogoverview_row, parent, false);
                    viewHolder = new ItemHolder(view, RowView_Clicked);
                    break;

                default:

                    view = null;
                    viewHolder = null;
                    break;
            }

            return viewHolder;
        }

        /// <summary>
        /// Rebuilds mFilterData from the full Datas list and keeps the order of Datas. Example:
        /// with records of categories Farm, Silo, Farm and the filter FarmOnly, mFilterData holds
        /// the first and third records. A filter value not matched by any case leaves the list
        /// empty.
        /// </summary>
        public void ShowFilterData(Core.ResourcesData.ActivityLogs.CategoryTypeFilter filterType)
        {
            // The list is cleared first so repeated calls do not pile up duplicate rows.
            mFilterData.Clear();

            var data = Datas;
            foreach(var record in data)
            {
                switch (filterType)
                {
                    case Core.ResourcesData.ActivityLogs.CategoryTypeFilter.All:
                        mFilterData.Add(record);
                        break;
                    case Core.ResourcesData.ActivityLogs.CategoryTypeFilter.FarmOnly:
                        if(record.ActivityLog.CategoryType == (int)Shared.Plugins.Main.Farm.ActivityCategoryType.Farm)
                        {
                            mFilterData.Add(record);
                        }
                        break;
                    case Core.ResourcesData.ActivityLogs.CategoryTypeFilter.LocationOnly:
                        if (record.ActivityLog.CategoryType == (int)Shared.Plugins.Main.Farm.ActivityCategoryType.Location)
                        {
                            mFilterData.Add(record);
                        }
                        break;
                    case Core.ResourcesData.ActivityLogs.CategoryTypeFilter.SiloOnly:
                        if (record.ActivityLog.CategoryType == (int)Shared.Plugins.Main.Farm.ActivityCategoryType.Silo)
                        {
                            mFilterData.Add(record);
                        }
                        break;
                }
            }

            // A full refresh is used because the filtered list may have changed at any position.
            NotifyDataSetChanged();
        }

        private void RowView_Clicked(int position)
        {
            // NoPosition comes from a holder whose item was removed or not yet laid out. Such
            // clicks are dropped.
            if (position == RecyclerView.NoPosition)
            {
                return;
            }

            ItemRowClicked?.Invoke(mFilterData[position]);
        }
    }
}
