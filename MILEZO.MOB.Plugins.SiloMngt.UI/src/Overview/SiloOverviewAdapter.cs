/*
 * Binds a list of silo records to RecyclerView rows, each with a header line, a collapsible detail
 * section and a fill-level progress bar whose color reflects an overload or over-capacity state.
 * SetData supplies the records together with a parallel array of selection flags, and a row is
 * bound only when both the record list and the flag array reach its position. Tapping a row header
 * either raises ConfigureSiloClicked for a silo that is not configured, or toggles the row's
 * selection, expanding or collapsing its detail section, and then raises ItemRowClicked. Taps on
 * the progress bar or the edit icon raise ConfigureSiloClicked for that row's silo.
 */
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Data.Silos.Property;
using MILEZO.MOB.Plugins.SiloMngt.Core.Overview;
using MILEZO.MOB.Plugins.SiloMngt.Core.Overview.Property;
using MILEZO.MOB.Plugins.SiloMngt.Core.Resources;
using MILEZO.MOB.UI.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using TextView = MILEZO.MOB.UI.Widget.TextView;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.Overview
{
    internal class SiloOverviewAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Only one row layout exists, and GetItemViewType returns Row for every position.
        /// </summary>
        public enum ViewType
        {
            Row
        }

        /// <summary>
        /// Selection flags are indexed like mDatas.SiloObjectDatas, and a true flag expands that
        /// row's detail section. While the array is null, OnBindViewHolder binds nothing and
        /// RowView_Clicked ignores taps. IsSelected hands out this same array instance, so a caller
        /// sees changes that row taps make.
        /// </summary>
        private bool[] mIsSelected;
        public bool[] IsSelected
        {
            get { return mIsSelected; }
        }

        /// <summary>
        /// Always false, so RowView_Clicked always takes its single-selection branch.
        /// </summary>
        protected bool SupportMultipleSelect
        {
            get
            {
                return false;
            }
        }

        public event Action<int> ItemRowClicked;
        public event Action<int, Silo> ConfigureSiloClicked;

        private SiloOverviewObjectData mDatas;
        /// <summary>
        /// Stores the caller's array reference rather than a copy, then asks the RecyclerView to
        /// rebind every row. Leaving isSelected at its default of null blanks out binding and row
        /// taps until data arrives with a flag array.
        /// </summary>
        public void SetData(SiloOverviewObjectData datas, bool[] isSelected = null)
        {
            mDatas = datas;
            mIsSelected = isSelected;
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Starts from a new data object rather than null, so ItemCount has something to read
        /// before SetData is called.
        /// </summary>
        public SiloOverviewAdapter()
        {
            mDatas = new SiloOverviewObjectData();
        }

        public override int GetItemViewType(int position)
        {
            return (int)ViewType.Row;
        }

        public override int ItemCount
        {
            // Counts records only; rows beyond the end of the selection array are still counted
            // but are left unbound by OnBindViewHolder.
            get { return mDatas.SiloObjectDatas.Count; }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Returns early when the position falls outside either the record list or the
            // selection array. A recycled holder then keeps whatever content it showed before.
            if (position < 0 || mDatas == null || mDatas.SiloObjectDatas == null || mDatas.SiloObjectDatas.Count <= position || mIsSelected == null || mIsSelected.Count() <= position)
                return;

            int itemViewType = GetItemViewType(position);
            ViewType viewType = (ViewType)itemViewType;
            switch (viewType)
            {
                case ViewType.Row:
                    {
                        ItemHolder itemHolder = holder as ItemHolder;

                        SiloObjectData siloObjectData = mDatas.SiloObjectDatas[position];

                        bool isOverload = false;
                        bool isOverCapacity = false;

                        // A silo with a null or empty DeviceId gets the plain list icon; any other
                        // silo gets the connected variant.
                        itemHolder.LeftImage.SetImageResource(string.IsNullOrEmpty(siloObjectData.SiloObj.DeviceId) ? Resource.Drawable.ico_list_silo : Resource.Drawable.ico_list_silo_bfn_connect);
                        itemHolder.LeftText1.Text = siloObjectData.GetPropertyDisplay(NameProperty.METADATA_ID);
                        // Each property is looked up by its metadata id, and each title and value
                        // pair below shows its display name and formatted value.
                        CapacityProperty capacityProperty = siloObjectData.GetProperty<CapacityProperty>(CapacityProperty.METADATA_ID);
                        WarningAmountProperty warningAmountProperty = siloObjectData.GetProperty<WarningAmountProperty>(WarningAmountProperty.METADATA_ID);
                        LastFeedDeliveryProperty lastFeedDeliveryProperty = siloObjectData.GetProperty<LastFeedDeliveryProperty>(LastFeedDeliveryProperty.METADATA_ID);
                        SiloComponentProperty siloComponentProperty = siloObjectData.GetProperty<SiloComponentProperty>(SiloComponentProperty.METADATA_ID);
                        FeedUnloadTodayProperty feedUnloadTodayProperty = siloObjectData.GetProperty<FeedUnloadTodayProperty>(FeedUnloadTodayProperty.METADATA_ID);
                        EmptyForecastProperty emptyForecastProperty = siloObjectData.GetProperty<EmptyForecastProperty>(EmptyForecastProperty.METADATA_ID);
                        FillLevelProperty fillLevelProperty = siloObjectData.GetProperty<FillLevelProperty>(FillLevelProperty.METADATA_ID);

                        itemHolder.BottomCapacityTitle.Text = capacityProperty.GetDisplayName();
                        itemHolder.BottomCapacityValue.Text = capacityProperty.GetDisplay();
                        itemHolder.BottomWarningAmountTitle.Text = warningAmountProperty.GetDisplayName();
                        itemHolder.BottomWarningAmountValue.Text = warningAmountProperty.GetDisplay();
                        itemHolder.BottomLastFeedDeliveryTitle.Text = lastFeedDeliveryProperty.GetDisplayName();
                        itemHolder.BottomLastFeedDeliveryValue.Text = lastFeedDeliveryProperty.GetDisplay();
                        itemHolder.BottomComponentTitle.Text = siloComponentProperty.GetDisplayName();
                        itemHolder.BottomComponentValue.Text = siloComponentProperty.GetDisplay();
                        itemHolder.BottomFeedUnloadTodayTitle.Text = feedUnloadTodayProperty.GetDisplayName();
                        itemHolder.BottomFeedUnloadTodayValue.Text = feedUnloadTodayProperty.GetDisplay();
                        itemHolder.BottomEmptyForecastTitle.Text = emptyForecastProperty.GetDisplayName();
                        itemHolder.BottomEmptyForecastValue.Text = emptyForecastProperty.GetDisplay();

                        // Overload is decided only when both a warning amount and a fill level are
                        // present and the fill level has a value. With no warning value and a fill
                        // level of 0 or less, the row is overloaded. Otherwise the two safe values
                        // are compared: a warning of 500 and a fill of 300 gives 500 >= 300, so
                        // the row is overloaded, while a fill of 800 does not trigger it.
                        if (warningAmountProperty != null && fillLevelProperty != null)
                        {
                            if (fillLevelProperty.ConvertedNumericValue.HasValue)
                            {
                                if (!warningAmountProperty.ConvertedNumericValue.HasValue && fillLevelProperty.SafeConvertedNumericValue <= 0)
                                    isOverload = true;
                                else if (warningAmountProperty.SafeConvertedNumericValue >= fillLevelProperty.SafeConvertedNumericValue)
                                    isOverload = true;
                            }
                        }

                        // The progress maximum and value are rounded to the metadata precision,
                        // then truncated to int. For example, 57.6 at precision 0 rounds to 58,
                        // while at precision 1 it stays 57.6 and the cast yields 57. A percentage
                        // below 0 or above 100, such as 104, marks the row over capacity. An empty
                        // value leaves progress at 0 and is not flagged.
                        var fillPercentage = siloObjectData.GetProperty<FillPercentageProperty>(FillPercentageProperty.METADATA_ID);
                        if (fillPercentage != null)
                        {
                            int safeValue = 0;
                            int max = (int)Math.Round(fillPercentage.SafeConvertedMax, fillPercentage.Metadata.Precision);
                            if (!fillPercentage.IsEmptyValue())
                            {
                                safeValue = (int)Math.Round(fillPercentage.SafeConvertedNumericValue, fillPercentage.Metadata.Precision);
                                if (fillPercentage.SafeConvertedNumericValue < 0 || fillPercentage.SafeConvertedNumericValue > 100)
                                    isOverCapacity = true;
                            }

                            itemHolder.BottomTextImage.Text = fillPercentage.GetDisplay();
                            // The text and the progress bar share one rule: color5 when the row is
                            // overloaded or over capacity, color13 otherwise.
                            itemHolder.BottomTextImage.SetTextColor(new Color(ContextCompat.GetColor(itemHolder.ItemView.Context, isOverCapacity || isOverload ? Resource.Color.color5 : Resource.Color.color13)));
                            itemHolder.BottomProgressImage.Progress = safeValue;
                            itemHolder.BottomProgressImage.ProgressMax = max;
                            itemHolder.BottomProgressImage.ProgressColor = ContextCompat.GetColor(itemHolder.ItemView.Context, isOverCapacity || isOverload ? Resource.Color.color5 : Resource.Color.color13);
                        }

                        // Selection state drives both the view's selected flag and whether the
                        // detail section is shown. Both branches set visibility explicitly because
                        // holders are reused across positions.
                        itemHolder.ItemView.Selected = mIsSelected[position];
                        if (mIsSelected[position])
                            itemHolder.BottomLayout.Visibility = ViewStates.Visible;
                        else
                            itemHolder.BottomLayout.Visibility = ViewStates.Gone;

                        // A configured silo shows the progress bar, its image and the percentage
                        // text, with the capacity summary in color5 on an alarm or color4
                        // otherwise. An unconfigured silo hides all three and shows the prompt
                        // string in color4.
                        if (siloObjectData.SiloObj.IsConfigured())
                        {
                            itemHolder.BottomProgressImage.Visibility = ViewStates.Visible;
                            itemHolder.BottomImage.Visibility = ViewStates.Visible;
                            itemHolder.BottomTextImage.Visibility = ViewStates.Visible;
                            var capacitySummaryProperty = siloObjectData.GetProperty<CapacitySummaryProperty>(CapacitySummaryProperty.METADATA_ID);
                            if (capacitySummaryProperty != null)
                            {
                                itemHolder.LeftText2.Text = capacitySummaryProperty.GetDisplay();
                                itemHolder.LeftText2.SetTextColor(new Color(ContextCompat.GetColor(itemHolder.ItemView.Context, isOverCapacity || isOverload ? Resource.Color.color5 : Resource.Color.color4)));
                            }
                        }
                        else
                        {
                            itemHolder.BottomProgressImage.Visibility = ViewStates.Gone;
                            itemHolder.BottomImage.Visibility = ViewStates.Gone;
                            itemHolder.BottomTextImage.Visibility = ViewStates.Gone;
                            itemHolder.LeftText2.Text = SiloMngtStrings.SiloOverview_PleaseSpecify;
                            itemHolder.LeftText2.SetTextColor(new Color(ContextCompat.GetColor(itemHolder.ItemView.Context, Resource.Color.color4)));
                        }
                        // Gives each row a position-based description, for example
                        // "silooverview_view_silo3" for position 3.
                        itemHolder.ItemView.ContentDescription = string.Format("silooverview_view_silo{0}", position);
                    }
                    break;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            ViewType type = (ViewType)viewType;
            switch (type)
            {
                case ViewType.Row:
                    {
                        // Passes the parent so the row receives its layout params. attachToRoot is
                        // false because RecyclerView attaches the view itself.
                        View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.fragment_silooverview_row, parent, false);
                        // Every callback receives the holder's adapter position at click time.
                        ItemHolder itemHolder = new ItemHolder(itemView,
                            new Action<int>(RowView_Clicked),
                            new Action<int>(BottomProgressImage_Clicked),
                            new Action<int>(BottomEditImage_Clicked));

                        return itemHolder;
                    }
            }
            return null;
        }

        /// <summary>
        /// Returns the record for the first true flag in index order. Returns null when the flag
        /// array is null or no flag is set, which with single selection means no row is expanded.
        /// </summary>
        public SiloObjectData GetCurrentSelectedItem()
        {
            if (mIsSelected != null)
            {
                int length = mIsSelected.Count();
                for (int i = 0; i < length; i++)
                {
                    if (mIsSelected[i])
                        return mDatas.SiloObjectDatas[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Handles a tap on a row header, using the same bounds guard as OnBindViewHolder.
        /// </summary>
        private void RowView_Clicked(int position)
        {
            if (position < 0 || mDatas == null || mDatas.SiloObjectDatas == null || mDatas.SiloObjectDatas.Count <= position || mIsSelected == null || mIsSelected.Count() <= position)
                return;

            SiloObjectData select = mDatas.SiloObjectDatas[position];
            // An unconfigured silo cannot be selected. The tap raises ConfigureSiloClicked instead
            // and returns before the selection changes or ItemRowClicked fires.
            if (!select.SiloObj.IsConfigured())
            {
                if (ConfigureSiloClicked != null)
                    ConfigureSiloClicked(position, select.SiloObj);
                return;
            }

            if (SupportMultipleSelect)
            {
                mIsSelected[position] = !mIsSelected[position];
                NotifyItemChanged(position);
            }
            else
            {
                // Tapping an unselected row clears every other flag, notifying only rows that were
                // actually selected. For example, flags [true,false,false] and a tap on row 2
                // clear row 0 and rebind it, then set row 2, giving [false,false,true].
                if (!mIsSelected[position])
                {
                    for (int i = 0; i < mIsSelected.Length; i++)
                    {
                        var isSelected = mIsSelected[i];
                        mIsSelected[i] = false;
                        if (isSelected)
                        {
                            NotifyItemChanged(i);
                        }
                    }
                    // The flag here is known to be false, so the toggle sets it to true.
                    mIsSelected[position] = !mIsSelected[position];
                    NotifyItemChanged(position);
                }
                else
                {
                    // Tapping the already selected row deselects it, leaving no row selected and
                    // collapsing its detail section.
                    mIsSelected[position] = !mIsSelected[position];
                    NotifyItemChanged(position);
                }
            }

            // Raised after the flags are updated, so handlers that read IsSelected or
            // GetCurrentSelectedItem see the new state.
            if (ItemRowClicked != null)
                ItemRowClicked(position);
        }

        /// <summary>
        /// Raises ConfigureSiloClicked regardless of whether the silo is configured. The range
        /// check rejects the RecyclerView position of -1 given by a holder that is no longer bound.
        /// </summary>
        private void BottomProgressImage_Clicked(int position)
        {
            if (ConfigureSiloClicked != null && position >= 0 && position < mDatas.SiloObjectDatas.Count)
            {
                SiloObjectData select = mDatas.SiloObjectDatas[position];
                ConfigureSiloClicked(position, select.SiloObj);
            }
        }

        /// <summary>
        /// Behaves exactly like BottomProgressImage_Clicked, for taps on the edit icon.
        /// </summary>
        private void BottomEditImage_Clicked(int position)
        {
            if (ConfigureSiloClicked != null && position >= 0 && position < mDatas.SiloObjectDatas.Count)
            {
                SiloObjectData select = mDatas.SiloObjectDatas[position];
                ConfigureSiloClicked(position, select.SiloObj);
            }
        }

        /// <summary>
        /// Returns false as soon as any property is required but has an empty value. An empty list
        /// yields true.
        /// </summary>
        private bool IsConfigured(List<MILEZO.MOB.Data.Property.BaseObjProperty<Silo>> properties)
        {
            foreach (var item in properties)
            {
                if (item.IsRequiredFieldFillIn() && item.IsEmptyValue())
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Looks up each child view once per inflated row, so binding only assigns content.
        /// </summary>
        private class ItemHolder : RecyclerView.ViewHolder
        {
            public ViewGroup TopLayout { get; private set; }
            public ImageView LeftImage { get; private set; }
            public TextView LeftText1 { get; private set; }
            public TextView LeftText2 { get; private set; }
            public ViewGroup BottomLayout { get; private set; }
            public ProgressView BottomProgressImage { get; private set; }
            public ImageView BottomImage { get; private set; }
            public TextView BottomTextImage { get; private set; }
            public ImageView BottomEditImage { get; private set; }
            public TextView BottomCapacityTitle { get; private set; }
            public TextView BottomCapacityValue { get; private set; }
            public TextView BottomWarningAmountTitle { get; private set; }
            public TextView BottomWarningAmountValue { get; private set; }
            public TextView BottomLastFeedDeliveryTitle { get; private set; }
            public TextView BottomLastFeedDeliveryValue { get; private set; }
            public TextView BottomComponentTitle { get; private set; }
            public TextView BottomComponentValue { get; private set; }
            public TextView BottomFeedUnloadTodayTitle { get; private set; }
            public TextView BottomFeedUnloadTodayValue { get; private set; }
            public TextView BottomEmptyForecastTitle { get; private set; }
            public TextView BottomEmptyForecastValue { get; private set; }

            public ItemHolder(View view,
                Action<int> rowViewClicked,
                Action<int> bottomProgressImageClicked,
                Action<int> bottomEditClicked)
                : base(view)
            {
                this.TopLayout = view.FindViewById<ViewGroup>(Resource.Id.SiloOverview_Row_TopLayout);
                this.BottomLayout = view.FindViewById<ViewGroup>(Resource.Id.SiloOverview_Row_BottomLayout);
                this.LeftImage = view.FindViewById<ImageView>(Resource.Id.SiloOverview_Row_ImgLeft);
                this.LeftText1 = view.FindViewById<TextView>(Resource.Id.SiloOverview_Row_LeftText1);
                this.LeftText2 = view.FindViewById<TextView>(Resource.Id.SiloOverview_Row_LeftText2);

                this.BottomProgressImage = view.FindViewById<ProgressView>(Resource.Id.SiloOverview_Row_ProgressImage);
                this.BottomImage = view.FindViewById<ImageView>(Resource.Id.SiloOverview_Row_ImgBottom);
                this.BottomTextImage = view.FindViewById<TextView>(Resource.Id.SiloOverview_Row_TxtImage);
                this.BottomEditImage = view.FindViewById<ImageView>(Resource.Id.SiloOverview_Row_Edit);
                this.BottomCapacityTitle = view.FindViewById<TextView>(Resource.Id.SiloOverview_Row_CapacityTitle);
                this.BottomCapacityValue = view.FindViewById<TextView>(Resource.Id.SiloOverview_Row_CapacityValue);
                this.BottomWarningAmountTitle = view.FindViewById<TextView>(Resource.Id.SiloOverview_Row_WarningAmountTitle);
                this.BottomWarningAmountValue = view.FindViewById<TextView>(Resource.Id.SiloOverview_Row_WarningAmountValue);
                this.BottomLastFeedDeliveryTitle = view.FindViewById<TextView>(Resource.Id.SiloOverview_Row_LastFeedDeliveryTitle);
                this.BottomLastFeedDeliveryValue = view.FindViewById<TextView>(Resource.Id.SiloOverview_Row_LastFeedDeliveryValue);
                this.BottomComponentTitle = view.FindViewById<TextView>(Resource.Id.SiloOverview_Row_ComponentTitle);
                this.BottomComponentValue = view.FindViewById<TextView>(Resource.Id.SiloOverview_Row_ComponentValue);
                this.BottomFeedUnloadTodayTitle = view.FindViewById<TextView>(Resource.Id.SiloOverview_Row_FeedUnloadTodayTitle);
                this.BottomFeedUnloadTodayValue = view.FindViewById<TextView>(Resource.Id.SiloOverview_Row_FeedUnloadTodayValue);
                this.BottomEmptyForecastTitle = view.FindViewById<TextView>(Resource.Id.SiloOverview_Row_EmptyForecastTitle);
                this.BottomEmptyForecastValue = view.FindViewById<TextView>(Resource.Id.SiloOverview_Row_EmptyForecastValue);


                // Each handler reads AdapterPosition when the tap happens instead of capturing a
                // position at construction, because the same holder is rebound to different
                // positions as the list scrolls.
                this.TopLayout.Click += (sender, e) => { rowViewClicked(this.AdapterPosition); };
                this.BottomProgressImage.Click += (sender, e) => { bottomProgressImageClicked(this.AdapterPosition); };
                this.BottomEditImage.Click += (sender, e) => { bottomEditClicked(this.AdapterPosition); };
            }
        }
    }
}
