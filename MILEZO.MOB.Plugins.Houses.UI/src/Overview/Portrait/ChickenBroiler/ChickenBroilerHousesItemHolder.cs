/*
 * Binds the broiler-specific bottom pages of one row in the portrait houses list. The constructor
 * passes the shared row callbacks to the base holder, keeps its own error-area callback and looks
 * up every child view once. It then sizes two bottom pages to the screen width and places them
 * side by side. SetData fills page 1 with production efficiency charts, a warning or a figures
 * table, and fills page 2 with water and feed consumption charts and a yesterday/today/difference
 * grid. RegisterEvents and UnRegisterEvents attach and detach the click handlers that report an
 * FCR error for this row's adapter position.
 */
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Plugins.Houses.Core.Overview;
using MILEZO.MOB.Plugins.Houses.Core.Resources;
using MILEZO.MOB.UI.Widget;
using OxyPlot.Xamarin.Android;
using System;
using Button = Android.Widget.Button;
using TextView = MILEZO.MOB.UI.Widget.TextView;

namespace MILEZO.MOB.Plugins.Houses.UI.Overview.Portrait.ChickenBroiler
{
    public class ChickenBroilerHousesItemHolder : BaseHousesItemHolder
    {
        /// <summary>
        /// Receives the adapter position of the row and the kind of error tapped; it may be null,
        /// in which case taps do nothing.
        /// </summary>
        private readonly Action<int, HouseErrorEnum> mErrorAreaClickListener;

        #region Feeders
        /// <summary>
        /// Page 1 holds the production-efficiency content: a title, two charts, a warning block and
        /// a table.
        /// </summary>
        public ViewGroup BottomPage1Layout { get; private set; }

        //Charts
        public ViewGroup BottomPage1ChartsLayout { get; private set; }

        public TextView BottomPage1TopText { get; private set; } //Title text for bottom page1
        public TextView BottomPage1Chart1Text { get; private set; } //Title text for chart 1
        public ImageView BottomPage1Chart1Warning { get; private set; } //Warning for chart 1
        public PlotView BottomPage1Chart1 { get; private set; } //Chart 1
        public TextView BottomPage1Chart2Text { get; private set; } //Title text for chart 2
        public ImageView BottomPage1Chart2Warning { get; private set; } //Warning for chart 2
        public PlotView BottomPage1Chart2 { get; private set; } //Chart 2

        // Warnings
        public LinearLayout BottomPage1BottomWarningLayout { get; private set; }

        public TextView BottomPage1BottomWarning1Text { get; private set; }
        public TextView BottomPage1BottomWarning2Text { get; private set; }

        // Table
        public RelativeLayout BottomPage1BottomTableLayout { get; private set; }

        public TextView BottomPage1BottomLeftText1 { get; private set; }
        public TextView BottomPage1BottomLeftText2 { get; private set; }
        public TextView BottomPage1BottomLeftText3 { get; private set; }
        public TextView BottomPage1BottomLeftText4 { get; private set; }
        public TextView BottomPage1BottomRightText1 { get; private set; }
        public TextView BottomPage1BottomRightText2 { get; private set; }
        public TextView BottomPage1BottomRightText3 { get; private set; }
        public TextView BottomPage1BottomRightText4 { get; private set; }
        public TextView BottomPage1BottomCenterText1 { get; private set; }
        public TextView BottomPage1BottomCenterText2 { get; private set; }
        public TextView BottomPage1BottomCenterText3 { get; private set; }
        public TextView BottomPage1BottomCenterText4 { get; private set; }

        #endregion Feeders

        #region Ledger

        /// <summary>
        /// Page 2 holds the water/feed consumption ratio charts and the consumption grid.
        /// </summary>
        public ViewGroup BottomPage2Layout { get; private set; }

        public TextView BottomPage2TopText { get; private set; } //Title text for bottom page 2
        public TextView BottomPage2Chart1Text { get; private set; } //Title text for chart 1
        public PlotView BottomPage2Chart1 { get; private set; } //Chart 1
        public TextView BottomPage2Chart2Text { get; private set; } //Title text for chart 2
        public PlotView BottomPage2Chart2 { get; private set; } //Chart 2

        /// <summary>
        /// Column captions for the grid: yesterday, today and difference.
        /// </summary>
        public TextView BottomPage2BottomRow1Text1 { get; private set; }
        public TextView BottomPage2BottomRow1Text2 { get; private set; }
        public TextView BottomPage2BottomRow1Text3 { get; private set; }

        // Feed Consumption
        public TextView BottomPage2BottomFeedConsumptionYesterday { get; private set; }

        public TextView BottomPage2BottomFeedConsumptionToday { get; private set; }
        public TextView BottomPage2BottomFeedConsumptionDiff { get; private set; }

        // Water Consumption
        public TextView BottomPage2BottomWaterConsumptionYesterday { get; private set; }

        public TextView BottomPage2BottomWaterConsumptionToday { get; private set; }
        public TextView BottomPage2BottomWaterConsumptionDiff { get; private set; }

        #endregion Ledger

        /// <summary>
        /// Every id must exist in the inflated row layout: the two page layouts are dereferenced
        /// right after the lookups, so a missing one throws here.
        /// </summary>
        public ChickenBroilerHousesItemHolder(View view, Activity activity, Action<int> rowViewClicked,
            Action<int> bottomButtonClicked, Action<BaseHousesItemHolder, int, int> activePageChanged, Action<int, HouseErrorEnum> errorAreaClicked) : base(view, activity, rowViewClicked, bottomButtonClicked, activePageChanged)
        {
            mErrorAreaClickListener = errorAreaClicked;

            #region Initiliaze Controls
            BottomPage1Layout            = view.FindViewById<ViewGroup>(Resource.Id.housesrow_lyt_bottompage1);
            BottomPage1ChartsLayout      = view.FindViewById<ViewGroup>(Resource.Id.housesrowbottompage1_lyt_charts);
            BottomPage1TopText           = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_toptext);
            BottomPage1Chart1Text        = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_chart1);
            BottomPage1Chart1Warning     = view.FindViewById<ImageView>(Resource.Id.housesrowbottompage1_img_warning1);
            BottomPage1Chart1            = view.FindViewById<PlotView>(Resource.Id.housesrowbottompage1_chart1);
            BottomPage1Chart2Text        = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_chart2);
            BottomPage1Chart2Warning     = view.FindViewById<ImageView>(Resource.Id.housesrowbottompage1_img_warning2);
            BottomPage1Chart2            = view.FindViewById<PlotView>(Resource.Id.housesrowbottompage1_chart2);
            BottomPage1BottomWarningLayout = view.FindViewById<LinearLayout>(Resource.Id.housesrowbottompage1_lyt_warnings);
            BottomPage1BottomWarning1Text = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_warning1);
            BottomPage1BottomWarning2Text = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_warning2);
            BottomPage1BottomTableLayout = view.FindViewById<RelativeLayout>(Resource.Id.housesrowbottompage1_lyt_table);
            BottomPage1BottomLeftText1   = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_bottomlefttext1);
            BottomPage1BottomLeftText2   = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_bottomlefttext2);
            BottomPage1BottomLeftText3   = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_bottomlefttext3);
            BottomPage1BottomLeftText4   = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_bottomlefttext4);
            BottomPage1BottomRightText1  = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_bottomrighttext1);
            BottomPage1BottomRightText2  = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_bottomrighttext2);
            BottomPage1BottomRightText3  = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_bottomrighttext3);
            BottomPage1BottomRightText4  = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_bottomrighttext4);
            BottomPage1BottomCenterText1 = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_bottomcentertext1);
            BottomPage1BottomCenterText2 = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_bottomcentertext2);
            BottomPage1BottomCenterText3 = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_bottomcentertext3);
            BottomPage1BottomCenterText4 = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_bottomcentertext4);

            BottomPage2Layout = view.FindViewById<ViewGroup>(Resource.Id.housesrow_lyt_bottompage2);
            BottomPage2TopText          = view.FindViewById<TextView>(Resource.Id.housesrowbottompage2_lbl_toptext);
            BottomPage2Chart1Text       = view.FindViewById<TextView>(Resource.Id.housesrowbottompage2_lbl_chart1);
            BottomPage2Chart1           = view.FindViewById<PlotView>(Resource.Id.housesrowbottompage2_chart1);
            BottomPage2Chart2Text       = view.FindViewById<TextView>(Resource.Id.housesrowbottompage2_lbl_chart2);
            BottomPage2Chart2           = view.FindViewById<PlotView>(Resource.Id.housesrowbottompage2_chart2);
            BottomPage2BottomRow1Text1  = view.FindViewById<TextView>(Resource.Id.housesrowbottompage2_lbl_bottomyesterday);
            BottomPage2BottomRow1Text2  = view.FindViewById<TextView>(Resource.Id.housesrowbottompage2_lbl_bottomtoday);
            BottomPage2BottomRow1Text3  = view.FindViewById<TextView>(Resource.Id.housesrowbottompage2_lbl_bottomdiff);
            BottomPage2BottomFeedConsumptionYesterday = view.FindViewById<TextView>(Resource.Id.housesrowbottompage2_lbl_bottomyesterdayfeedconsumption);
            BottomPage2BottomFeedConsumptionToday     = view.FindViewById<TextView>(Resource.Id.housesrowbottompage2_lbl_bottomtodayfeedconsumption);
            BottomPage2BottomFeedConsumptionDiff      = view.FindViewById<TextView>(Resource.Id.housesrowbottompage2_lbl_bottomdifffeedconsumption);
            BottomPage2BottomWaterConsumptionYesterday = view.FindViewById<TextView>(Resource.Id.housesrowbottompage2_lbl_bottomyesterdaywaterconsumption);
            BottomPage2BottomWaterConsumptionToday     = view.FindViewById<TextView>(Resource.Id.housesrowbottompage2_lbl_bottomtodaywaterconsumption);
            BottomPage2BottomWaterConsumptionDiff      = view.FindViewById<TextView>(Resource.Id.housesrowbottompage2_lbl_bottomdiffwaterconsumption);
            #endregion

            // Uses the width of the default display, not the width of the row view, so each page
            // is exactly one screen wide.
            var displayMetrics = new Android.Util.DisplayMetrics();
            activity.WindowManager.DefaultDisplay.GetMetrics(displayMetrics);
            var width = displayMetrics.WidthPixels;

            // Page 2 is placed right of page 1 at the same width, so together the two pages are
            // two screen widths wide. The RightOf rule only takes effect inside a RelativeLayout
            // parent.
            BottomPage1Layout.LayoutParameters = new RelativeLayout.LayoutParams(width, ViewGroup.LayoutParams.WrapContent);
            var bottomPage2LayoutParams = new RelativeLayout.LayoutParams(width, ViewGroup.LayoutParams.WrapContent);
            bottomPage2LayoutParams.AddRule(LayoutRules.RightOf, Resource.Id.housesrow_lyt_bottompage1);
            BottomPage2Layout.LayoutParameters = bottomPage2LayoutParams;

        }

        /// <summary>
        /// Only vh's item view context is used, for colours and chart models; all content comes
        /// from obj, which must be a HousesPortraitDataChickenBroiler. With any other type the cast
        /// yields null and the first property read throws.
        /// </summary>
        public void SetData(HousesPortraitDataBase obj, BaseHousesItemHolder vh)
        {
            var oc = obj as HousesPortraitDataChickenBroiler;


            #region Feeders
            // Invisible rather than Gone keeps the hidden group's space, so the page height stays
            // the same whichever group shows.
            BottomPage1ChartsLayout.Visibility = oc.PefAvailable ? ViewStates.Visible : ViewStates.Invisible;
            BottomPage1BottomTableLayout.Visibility = oc.PefAvailable ? ViewStates.Visible : ViewStates.Invisible;
            // The inverse of the two lines above: exactly one of charts plus table, or the warning
            // block, is visible.
            BottomPage1BottomWarningLayout.Visibility = !oc.PefAvailable ? ViewStates.Visible : ViewStates.Invisible;
            // The first warning line is set on every bind, even while the warning block is hidden.
            BottomPage1BottomWarning1Text.Text = HousesStrings.Houses_PefWarning;
            // This text is only filled when PEF is not available, which is exactly when the
            // warning layout is visible.
            BottomPage1BottomWarning2Text.Text = !oc.PefAvailable ? oc.PefAvailableDateText : string.Empty;
            BottomPage1TopText.Text = HousesStrings.Houses_ProductionEfficiency;
            // Chart models are converted from the graph data on every SetData call, using the
            // row's context.
            BottomPage1Chart1Text.Text = oc.TotalPefGraph.Title;
            // Chart 1 never shows a warning; only chart 2 reacts to HasError.
            BottomPage1Chart1Warning.Visibility = ViewStates.Gone;
            BottomPage1Chart1.Model = oc.TotalPefGraph.ToBarChartModel(vh.ItemView.Context);
            BottomPage1Chart2Text.Text = oc.TotalFcrGraph.Title;
            // HasError switches the chart 2 title between two colour resources and shows or hides
            // its warning icon, and these are the two views that RegisterEvents makes clickable.
            BottomPage1Chart2Text.SetTextColor(new Color(ContextCompat.GetColor(vh.ItemView.Context, oc.HasError ? Resource.Color.color009 : Resource.Color.color6)));
            BottomPage1Chart2Warning.Visibility = oc.HasError ? ViewStates.Visible : ViewStates.Gone;
            BottomPage1Chart2.Model = oc.TotalFcrGraph.ToBarChartModel(vh.ItemView.Context);
            // Left column: liveability value and caption, then move-out age and caption. Right
            // column: weight, then total FCR.
            BottomPage1BottomLeftText1.Text   = oc.LiveabilityText;
            BottomPage1BottomRightText1.Text  = oc.WeightText;
            BottomPage1BottomLeftText2.Text   = HousesStrings.Houses_Liveability;
            BottomPage1BottomRightText2.Text  = HousesStrings.Houses_Weight;
            BottomPage1BottomLeftText3.Text   = oc.MoveOutAgeText;
            BottomPage1BottomRightText3.Text  = oc.FcrText;
            BottomPage1BottomLeftText4.Text   = HousesStrings.Houses_Age;
            BottomPage1BottomRightText4.Text  = HousesStrings.Houses_TotalFcr;
            #endregion Feeders

            #region Ledger
            // Page 2 has a bar chart of the current ratio and a line chart of its history.
            BottomPage2TopText.Text          = HousesStrings.Houses_WaterFeedConsumptionRatio;
            BottomPage2Chart1Text.Text       = oc.WfrGraph.Title;
            BottomPage2Chart1.Model          = oc.WfrGraph.ToBarChartModel(vh.ItemView.Context);
            BottomPage2Chart2Text.Text       = oc.WfrHistoryGraph.Title;
            BottomPage2Chart2.Model          = oc.WfrHistoryGraph.ToLineChartModel(vh.ItemView.Context);
            BottomPage2BottomRow1Text1.Text  = HousesStrings.Houses_Yesterday;
            BottomPage2BottomRow1Text2.Text  = HousesStrings.Houses_Today;
            BottomPage2BottomRow1Text3.Text  = HousesStrings.Houses_Diff;
            // The consumption cells take preformatted texts, so no number formatting or difference
            // is computed here.
            BottomPage2BottomFeedConsumptionYesterday.Text = oc.FeedConsumptionYesterdayText;
            BottomPage2BottomFeedConsumptionToday.Text = oc.FeedConsumptionTodayText;
            BottomPage2BottomFeedConsumptionDiff.Text = oc.FeedConsumptionDiffText;
            BottomPage2BottomWaterConsumptionYesterday.Text = oc.WaterConsumptionYesterdayText;
            BottomPage2BottomWaterConsumptionToday.Text = oc.WaterConsumptionTodayText;
            BottomPage2BottomWaterConsumptionDiff.Text = oc.WaterConsumptionDiffText;
            #endregion
        }

        /// <summary>
        /// Must be paired with UnRegisterEvents. C# events allow duplicate subscriptions, so
        /// calling this twice without unregistering makes one tap fire the callback twice.
        /// </summary>
        public void RegisterEvents()
        {
            BottomPage1Chart2Text.Click += BottomPage1Chart2Text_Click;
            BottomPage1Chart2Warning.Click += BottomPage1Chart2Warning_Click;
        }

        /// <summary>
        /// Removes exactly the handlers added by RegisterEvents; removing a handler that was never
        /// added does nothing.
        /// </summary>
        public void UnRegisterEvents()
        {
            BottomPage1Chart2Text.Click -= BottomPage1Chart2Text_Click;
            BottomPage1Chart2Warning.Click -= BottomPage1Chart2Warning_Click;
        }

        /// <summary>
        /// Tapping the FCR chart title reports FCRError for the holder's current AdapterPosition.
        /// </summary>
        private void BottomPage1Chart2Text_Click(object sender, EventArgs e)
        {
            if (mErrorAreaClickListener != null)
                mErrorAreaClickListener(AdapterPosition, HouseErrorEnum.FCRError);
        }

        /// <summary>
        /// The warning icon reports the same error as the title, so either tap target leads to the
        /// same handling.
        /// </summary>
        private void BottomPage1Chart2Warning_Click(object sender, EventArgs e)
        {
            if (mErrorAreaClickListener != null)
                mErrorAreaClickListener(AdapterPosition, HouseErrorEnum.FCRError);
        }
    }
}
