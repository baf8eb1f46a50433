/*
 * Builds the duck-broiler variant of a houses list row. DuckBroilerHousesView inflates the row
 * layout and wraps it in a DuckBroilerHousesItemHolder, whose constructor looks up all of its
 * child views once and sizes two bottom pages to the screen width, side by side. SetData then
 * fills both pages from a HousesPortraitDataBase that must be a HousesPortraitDataDuckBroiler,
 * turning its graph data into OxyPlot models through PlotModelHelper. RegisterEvents and
 * UnRegisterEvents attach and detach the click handlers on the FCR chart title and its warning
 * icon. Those handlers report the row's adapter position and an FCR error to the callback passed
 * in at construction.
 */
using Android.Content;
using Android.Views;
using MILEZO.MOB.Plugins.Houses.Core.Overview;
using MILEZO.MOB.Plugins.Houses.Core.Resources;
using MILEZO.MOB.Plugins.Houses.UI.Overview;
using System;
using OxyPlot.Xamarin.Android;
using Android.Widget;
using Android.Graphics;
using Android.Support.V4.Content;
using MILEZO.MOB.UI.Widget;
using TextView = MILEZO.MOB.UI.Widget.TextView;

namespace MILEZO.MOB.Plugins.Houses.UI.Overview.Portrait.DuckBroiler
{
    /// <summary>
    /// Row holder with two horizontally placed bottom pages: page one shows production efficiency
    /// charts and a table, and page two shows water/feed consumption ratio charts with
    /// yesterday/today/diff figures.
    /// </summary>
    public class DuckBroilerHousesItemHolder : BaseHousesItemHolder
    {
        #region private readonly fields

        /// <summary>
        /// Receives the adapter position and the error kind when the FCR error area is tapped; it
        /// may be null, so both click handlers check it before calling.
        /// </summary>
        private readonly Action<int, HouseErrorEnum> mErrorAreaClickListener;

        #endregion

        #region public properties

        /// <summary>
        /// Page one views. Each property is set once in the constructor and read only through the
        /// getter afterwards.
        /// </summary>
        public ViewGroup BottomPage1Layout { get; private set; }
        public ViewGroup BottomPage1ChartsLayout { get; private set; }
        public TextView BottomPage1TopText { get; private set; }
        public TextView BottomPage1Chart1Text { get; private set; }
        public ImageView BottomPage1Chart1Warning { get; private set; }
        public PlotView BottomPage1Chart1 { get; private set; }
        public TextView BottomPage1Chart2Text { get; private set; }
        public ImageView BottomPage1Chart2Warning { get; private set; }
        public PlotView BottomPage1Chart2 { get; private set; }
        public LinearLayout BottomPage1BottomWarningLayout { get; private set; }
        public TextView BottomPage1BottomWarning1Text { get; private set; }
        public TextView BottomPage1BottomWarning2Text { get; private set; }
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

        /// <summary>
        /// Page two views. The three BottomPage2BottomRow1Text labels act as column headers for the
        /// feed and water consumption rows below them.
        /// </summary>
        public ViewGroup BottomPage2Layout { get; private set; }
        public TextView BottomPage2TopText { get; private set; }
        public TextView BottomPage2Chart1Text { get; private set; }
        public PlotView BottomPage2Chart1 { get; private set; }
        public TextView BottomPage2Chart2Text { get; private set; }
        public PlotView BottomPage2Chart2 { get; private set; }
        public TextView BottomPage2BottomRow1Text1 { get; private set; }
        public TextView BottomPage2BottomRow1Text2 { get; private set; }
        public TextView BottomPage2BottomRow1Text3 { get; private set; }
        public TextView BottomPage2BottomFeedConsumptionYesterday { get; private set; }
        public TextView BottomPage2BottomFeedConsumptionToday { get; private set; }
        public TextView BottomPage2BottomFeedConsumptionDiff { get; private set; }
        public TextView BottomPage2BottomWaterConsumptionYesterday { get; private set; }
        public TextView BottomPage2BottomWaterConsumptionToday { get; private set; }
        public TextView BottomPage2BottomWaterConsumptionDiff { get; private set; }

        #endregion

        #region constructor

        /// <summary>
        /// The base constructor runs first with the shared callbacks, then each child view is found
        /// by its ID in the inflated row layout. The layout-parameter step at the end needs both
        /// page layouts to have been found.
        /// </summary>
        public DuckBroilerHousesItemHolder(View view, Android.App.Activity activity, Action<int> rowViewClicked,
            Action<int> bottomButtonClicked, Action<BaseHousesItemHolder, int, int> activePageChanged, Action<int, HouseErrorEnum> errorAreaClicked)
            : base(view, activity, rowViewClicked, bottomButtonClicked, activePageChanged)
        {
            mErrorAreaClickListener = errorAreaClicked;

            BottomPage1Layout = view.FindViewById<ViewGroup>(Resource.Id.housesrow_lyt_bottompage1);
            BottomPage1ChartsLayout = view.FindViewById<ViewGroup>(Resource.Id.housesrowbottompage1_lyt_charts);
            BottomPage1TopText = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_toptext);
            BottomPage1Chart1Text = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_chart1);
            BottomPage1Chart1Warning = view.FindViewById<ImageView>(Resource.Id.housesrowbottompage1_img_warning1);
            BottomPage1Chart1 = view.FindViewById<PlotView>(Resource.Id.housesrowbottompage1_chart1);
            BottomPage1Chart2Text = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_chart2);
            BottomPage1Chart2Warning = view.FindViewById<ImageView>(Resource.Id.housesrowbottompage1_img_warning2);
            BottomPage1Chart2 = view.FindViewById<PlotView>(Resource.Id.housesrowbottompage1_chart2);
            BottomPage1BottomWarningLayout = view.FindViewById<LinearLayout>(Resource.Id.housesrowbottompage1_lyt_warnings);
            BottomPage1BottomWarning1Text = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_warning1);
            BottomPage1BottomWarning2Text = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_warning2);
            BottomPage1BottomTableLayout = view.FindViewById<RelativeLayout>(Resource.Id.housesrowbottompage1_lyt_table);
            BottomPage1BottomLeftText1 = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_bottomlefttext1);
            BottomPage1BottomLeftText2 = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_bottomlefttext2);
            BottomPage1BottomLeftText3 = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_bottomlefttext3);
            BottomPage1BottomLeftText4 = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_bottomlefttext4);
            BottomPage1BottomRightText1 = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_bottomrighttext1);
            BottomPage1BottomRightText2 = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_bottomrighttext2);
            BottomPage1BottomRightText3 = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_bottomrighttext3);
            BottomPage1BottomRightText4 = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_bottomrighttext4);
            BottomPage1BottomCenterText1 = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_bottomcentertext1);
            BottomPage1BottomCenterText2 = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_bottomcentertext2);
            BottomPage1BottomCenterText3 = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_bottomcentertext3);
            BottomPage1BottomCenterText4 = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_bottomcentertext4);

            BottomPage2Layout = view.FindViewById<ViewGroup>(Resource.Id.housesrow_lyt_bottompage2);
            BottomPage2TopText = view.FindViewById<TextView>(Resource.Id.housesrowbottompage2_lbl_toptext);
            BottomPage2Chart1Text = view.FindViewById<TextView>(Resource.Id.housesrowbottompage2_lbl_chart1);
            BottomPage2Chart1 = view.FindViewById<PlotView>(Resource.Id.housesrowbottompage2_chart1);
            BottomPage2Chart2Text = view.FindViewById<TextView>(Resource.Id.housesrowbottompage2_lbl_chart2);
            BottomPage2Chart2 = view.FindViewById<PlotView>(Resource.Id.housesrowbottompage2_chart2);
            BottomPage2BottomRow1Text1 = view.FindViewById<TextView>(Resource.Id.housesrowbottompage2_lbl_bottomyesterday);
            BottomPage2BottomRow1Text2 = view.FindViewById<TextView>(Resource.Id.housesrowbottompage2_lbl_bottomtoday);
            BottomPage2BottomRow1Text3 = view.FindViewById<TextView>(Resource.Id.housesrowbottompage2_lbl_bottomdiff);
            BottomPage2BottomFeedConsumptionYesterday = view.FindViewById<TextView>(Resource.Id.housesrowbottompage2_lbl_bottomyesterdayfeedconsumption);
            BottomPage2BottomFeedConsumptionToday = view.FindViewById<TextView>(Resource.Id.housesrowbottompage2_lbl_bottomtodayfeedconsumption);
            BottomPage2BottomFeedConsumptionDiff = view.FindViewById<TextView>(Resource.Id.housesrowbottompage2_lbl_bottomdifffeedconsumption);
            BottomPage2BottomWaterConsumptionYesterday = view.FindViewById<TextView>(Resource.Id.housesrowbottompage2_lbl_bottomyesterdaywaterconsumption);
            BottomPage2BottomWaterConsumptionToday = view.FindViewById<TextView>(Resource.Id.housesrowbottompage2_lbl_bottomtodaywaterconsumption);
            BottomPage2BottomWaterConsumptionDiff = view.FindViewById<TextView>(Resource.Id.housesrowbottompage2_lbl_bottomdiffwaterconsumption);

            // Both pages get the full display width in pixels, with height wrapping their content.
            // On a 1080 px wide screen, page one spans 0–1079 and page two starts at 1080, so only
            // one page is on screen at a time.
            var displayMetrics = new Android.Util.DisplayMetrics();
            activity.WindowManager.DefaultDisplay.GetMetrics(displayMetrics);
            var width = displayMetrics.WidthPixels;
            BottomPage1Layout.LayoutParameters = new RelativeLayout.LayoutParams(width, RelativeLayout.LayoutParams.WrapContent);
            // Page two gets its own LayoutParams instance because only page two carries the
            // RightOf rule; page one's parameters have no rule.
            var layoutParams = new RelativeLayout.LayoutParams(width, RelativeLayout.LayoutParams.WrapContent);
            layoutParams.AddRule(LayoutRules.RightOf, Resource.Id.housesrow_lyt_bottompage1);
            BottomPage2Layout.LayoutParameters = layoutParams;
        }

        #endregion

        #region public methods

        /// <summary>
        /// Binds one house's data to both pages. The 'as' cast yields null for any other data
        /// subclass, and the first property access would then throw. vh supplies the Context used
        /// for colours and chart models.
        /// </summary>
        public void SetData(HousesPortraitDataBase obj, BaseHousesItemHolder vh)
        {
            var realObj = obj as HousesPortraitDataDuckBroiler;

            // PefAvailable switches between two states: charts and table shown with the warnings
            // hidden, or the reverse. Invisible rather than Gone keeps the hidden views' space, so
            // page one's size does not change between states.
            BottomPage1ChartsLayout.Visibility = realObj.PefAvailable ? ViewStates.Visible : ViewStates.Invisible;
            BottomPage1BottomTableLayout.Visibility = realObj.PefAvailable ? ViewStates.Visible : ViewStates.Invisible;
            BottomPage1BottomWarningLayout.Visibility = !realObj.PefAvailable ? ViewStates.Visible : ViewStates.Invisible;

            BottomPage1BottomWarning1Text.Text = HousesStrings.Houses_PefWarning;
            // The date text is cleared when PEF is available. A reused holder therefore never
            // keeps a date from an earlier bind.
            BottomPage1BottomWarning2Text.Text = !realObj.PefAvailable ? realObj.PefAvailableDateText : string.Empty;

            BottomPage1TopText.Text = HousesStrings.Houses_ProductionEfficiency;
            BottomPage1Chart1Text.Text = realObj.TotalPefGraph.Title;
            // Only the second chart reflects HasError, so the first chart's warning icon is always
            // removed from layout.
            BottomPage1Chart1Warning.Visibility = ViewStates.Gone;
            BottomPage1Chart1.Model =
                PlotModelHelper.ToBarChartModel(realObj.TotalPefGraph, vh.ItemView.Context);
            BottomPage1Chart2Text.Text = realObj.TotalFcrGraph.Title;
            // HasError picks the title colour from two colour resources, resolved against the
            // row's context.
            BottomPage1Chart2Text.SetTextColor(new Color(ContextCompat.GetColor(vh.ItemView.Context,
                realObj.HasError ? Resource.Color.color009 : Resource.Color.color6)));
            // The icon and the tinted title are the two views wired to the error callback in
            // RegisterEvents.
            BottomPage1Chart2Warning.Visibility = realObj.HasError ? ViewStates.Visible : ViewStates.Gone;
            BottomPage1Chart2.Model =
                PlotModelHelper.ToBarChartModel(realObj.TotalFcrGraph, vh.ItemView.Context);
            // The table alternates value and label rows per column: rows 1 and 3 hold data texts,
            // and rows 2 and 4 hold their fixed captions. The centre texts are not set here.
            BottomPage1BottomLeftText1.Text = realObj.LiveabilityText;
            BottomPage1BottomRightText1.Text = realObj.WeightText;
            BottomPage1BottomLeftText2.Text = HousesStrings.Houses_Liveability;
            BottomPage1BottomRightText2.Text = HousesStrings.Houses_Weight;
            BottomPage1BottomLeftText3.Text = realObj.MoveOutAgeText;
            BottomPage1BottomRightText3.Text = realObj.FcrText;
            BottomPage1BottomLeftText4.Text = HousesStrings.Houses_Age;
            BottomPage1BottomRightText4.Text = HousesStrings.Houses_TotalFcr;

            // Page two binds the same way as page one, but without any PEF availability toggle.
            BottomPage2TopText.Text = HousesStrings.Houses_WaterFeedConsumptionRatio;
            BottomPage2Chart1Text.Text = realObj.WfrGraph.Title;
            BottomPage2Chart1.Model =
                PlotModelHelper.ToBarChartModel(realObj.WfrGraph, vh.ItemView.Context);
            BottomPage2Chart2Text.Text = realObj.WfrHistoryGraph.Title;
            // The history graph is the only one rendered as a line chart; the other three use bar
            // charts.
            BottomPage2Chart2.Model =
                PlotModelHelper.ToLineChartModel(realObj.WfrHistoryGraph, vh.ItemView.Context);
            // Column captions are set on every bind along with the figures beneath them.
            BottomPage2BottomRow1Text1.Text = HousesStrings.Houses_Yesterday;
            BottomPage2BottomRow1Text2.Text = HousesStrings.Houses_Today;
            BottomPage2BottomRow1Text3.Text = HousesStrings.Houses_Diff;
            BottomPage2BottomFeedConsumptionYesterday.Text = realObj.FeedConsumptionYesterdayText;
            BottomPage2BottomFeedConsumptionToday.Text = realObj.FeedConsumptionTodayText;
            BottomPage2BottomFeedConsumptionDiff.Text = realObj.FeedConsumptionDiffText;
            BottomPage2BottomWaterConsumptionYesterday.Text = realObj.WaterConsumptionYesterdayText;
            BottomPage2BottomWaterConsumptionToday.Text = realObj.WaterConsumptionTodayText;
            BottomPage2BottomWaterConsumptionDiff.Text = realObj.WaterConsumptionDiffText;
        }

        /// <summary>
        /// Subscribes the two FCR error-area handlers. Each call adds another subscription, so
        /// calling it twice without UnRegisterEvents makes one tap report twice.
        /// </summary>
        public void RegisterEvents()
        {
            BottomPage1Chart2Text.Click += BottomPage1Chart2Text_Click;
            BottomPage1Chart2Warning.Click += BottomPage1Chart2Warning_Click;
        }

        /// <summary>
        /// Removes the same method-group handlers added in RegisterEvents. Unsubscribing when
        /// nothing was added has no effect.
        /// </summary>
        public void UnRegisterEvents()
        {
            BottomPage1Chart2Text.Click -= BottomPage1Chart2Text_Click;
            BottomPage1Chart2Warning.Click -= BottomPage1Chart2Warning_Click;
        }

        #endregion

        #region private methods

        /// <summary>
        /// AdapterPosition is read at tap time, so the callback gets the holder's current position
        /// rather than the one it had when bound.
        /// </summary>
        private void BottomPage1Chart2Text_Click(object sender, EventArgs e)
        {
            if (mErrorAreaClickListener != null)
            {
                mErrorAreaClickListener(AdapterPosition, HouseErrorEnum.FCRError);
            }
        }

        /// <summary>
        /// Tapping the warning icon reports the same FCR error as tapping the chart title.
        /// </summary>
        private void BottomPage1Chart2Warning_Click(object sender, EventArgs e)
        {
            if (mErrorAreaClickListener != null)
            {
                mErrorAreaClickListener(AdapterPosition, HouseErrorEnum.FCRError);
            }
        }

        #endregion

    }

    /// <summary>
    /// Factory for the duck-broiler row: it supplies the inflated view and the matching holder
    /// type.
    /// </summary>
    public class DuckBroilerHousesView : IHousesView
    {
        #region public methods

        /// <summary>
        /// Passing the parent with attachToRoot false lets the layout's root parameters be resolved
        /// against viewGroup without adding the view. Adding the view is left to the list.
        /// </summary>
        public View GetView(Context content, ViewGroup viewGroup)
        {
            return LayoutInflater.From(content).Inflate(Resource.Layout.fragment_duckbroiler_houses_row, viewGroup, false);
        }

        /// <summary>
        /// Passes every callback straight through. The errorAreaClicked callback is the only one
        /// the holder keeps itself; the other callbacks go to the base constructor.
        /// </summary>
        public BaseHousesItemHolder CreateHouseItemHolder(View view, Android.App.Activity activity, Action<int> rowViewClicked, Action<int> bottomButtonClicked, Action<BaseHousesItemHolder, int, int> activePageChanged, Action<int, HouseErrorEnum> errorAreaClicked)
        {
            // The concrete holder is returned as BaseHousesItemHolder.
            var vh = new DuckBroilerHousesItemHolder(view, activity, rowViewClicked, bottomButtonClicked, activePageChanged, errorAreaClicked);

            return vh;
        }

        #endregion

    }

}
