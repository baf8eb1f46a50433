/*
 * Binds one layer-commercial house row in the portrait houses list. The constructor looks up the
 * labels and OxyPlot chart views of the two bottom pages once. It then sets each page to the
 * screen width and places the second page to the right of the first, so the two sit side by side.
 * SetData runs later, each time a row is bound, and fills those views from a
 * HousesPortraitDataLayerCommercial: three titled charts on page 1, and on page 2 two ratio charts
 * plus a yesterday/today/difference grid for feed and water consumption.
 */
using Android.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Plugins.Houses.Core.Overview;
using MILEZO.MOB.Plugins.Houses.Core.Resources;
using MILEZO.MOB.UI.Widget;
using TextView = MILEZO.MOB.UI.Widget.TextView;

namespace MILEZO.MOB.Plugins.Houses.UI.Overview.Portrait.LayerCommercial
{
	/// <summary>
	/// Holds only view references; the row-click, bottom-button and page-change callbacks are
	/// passed straight to BaseHousesItemHolder.
	/// </summary>
	public class LayerCommercialHousesItemHolder : BaseHousesItemHolder
	{
		/// <summary>
		/// The page 1 container's layout parameters are replaced in the constructor, so this id
		/// must exist in the inflated row layout or that assignment throws.
		/// </summary>
		public ViewGroup BottomPage1Layout { get; private set; }
		public TextView BottomPage1Chart1Text { get; private set; }
		public OxyPlot.Xamarin.Android.PlotView BottomPage1Chart1 { get; private set; }
		public TextView BottomPage1Chart2Text { get; private set; }
		public OxyPlot.Xamarin.Android.PlotView BottomPage1Chart2 { get; private set; }
		public TextView BottomPage1Chart3Text { get; private set; }
		public OxyPlot.Xamarin.Android.PlotView BottomPage1Chart3 { get; private set; }

		/// <summary>
		/// The page 2 container is anchored by the constructor to the right of page 1.
		/// </summary>
		public ViewGroup BottomPage2Layout { get; private set; }
		public TextView BottomPage2TopText { get; private set; }
		public TextView BottomPage2Chart1Text { get; private set; }
		public OxyPlot.Xamarin.Android.PlotView BottomPage2Chart1 { get; private set; }
		public TextView BottomPage2Chart2Text { get; private set; }
		public OxyPlot.Xamarin.Android.PlotView BottomPage2Chart2 { get; private set; }
		/// <summary>
		/// The three BottomPage2BottomRow1 labels are column headers that SetData fills with fixed
		/// localized strings, while the feed and water cells below take their text from the data
		/// object.
		/// </summary>
		public TextView BottomPage2BottomRow1Text1 { get; private set; }
		public TextView BottomPage2BottomRow1Text2 { get; private set; }
		public TextView BottomPage2BottomRow1Text3 { get; private set; }
		public TextView BottomPage2BottomFeedConsumptionYesterday { get; private set; }
		public TextView BottomPage2BottomFeedConsumptionToday { get; private set; }
		public TextView BottomPage2BottomFeedConsumptionDiff { get; private set; }
		public TextView BottomPage2BottomWaterConsumptionYesterday { get; private set; }
		public TextView BottomPage2BottomWaterConsumptionToday { get; private set; }
		public TextView BottomPage2BottomWaterConsumptionDiff { get; private set; }

		public LayerCommercialHousesItemHolder(View view, Activity activity, System.Action<int> rowViewClicked, System.Action<int> bottomButtonClicked, System.Action<BaseHousesItemHolder, int, int> activePageChanged)
			: base(view, activity, rowViewClicked, bottomButtonClicked, activePageChanged)
		{
			BottomPage1Layout = view.FindViewById<ViewGroup>(Resource.Id.housesrow_lyt_bottompage1);
			BottomPage1Chart1Text = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_chart1);
			BottomPage1Chart1 = view.FindViewById<OxyPlot.Xamarin.Android.PlotView>(Resource.Id.housesrowbottompage1_chart1);
			BottomPage1Chart2Text = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_chart2);
			BottomPage1Chart2 = view.FindViewById<OxyPlot.Xamarin.Android.PlotView>(Resource.Id.housesrowbottompage1_chart2);
			BottomPage1Chart3Text = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_chart3);
			BottomPage1Chart3 = view.FindViewById<OxyPlot.Xamarin.Android.PlotView>(Resource.Id.housesrowbottompage1_chart3);

			BottomPage2Layout = view.FindViewById<ViewGroup>(Resource.Id.housesrow_lyt_bottompage2);
			BottomPage2TopText = view.FindViewById<TextView>(Resource.Id.housesrowbottompage2_lbl_toptext);
			BottomPage2Chart1Text = view.FindViewById<TextView>(Resource.Id.housesrowbottompage2_lbl_chart1);
			BottomPage2Chart1 = view.FindViewById<OxyPlot.Xamarin.Android.PlotView>(Resource.Id.housesrowbottompage2_chart1);
			BottomPage2Chart2Text = view.FindViewById<TextView>(Resource.Id.housesrowbottompage2_lbl_chart2);
			BottomPage2Chart2 = view.FindViewById<OxyPlot.Xamarin.Android.PlotView>(Resource.Id.housesrowbottompage2_chart2);
			BottomPage2BottomRow1Text1 = view.FindViewById<TextView>(Resource.Id.housesrowbottompage2_lbl_bottomyesterday);
			BottomPage2BottomRow1Text2 = view.FindViewById<TextView>(Resource.Id.housesrowbottompage2_lbl_bottomtoday);
			BottomPage2BottomRow1Text3 = view.FindViewById<TextView>(Resource.Id.housesrowbottompage2_lbl_bottomdiff);
			BottomPage2BottomFeedConsumptionYesterday = view.FindViewById<TextView>(Resource.Id.housesrowbottompage2_lbl_bottomyesterdayfeedconsumption);
			BottomPage2BottomFeedConsumptionToday = view.FindViewById<TextView>(Resource.Id.housesrowbottompage2_lbl_bottomtodayfeedconsumption);
			BottomPage2BottomFeedConsumptionDiff = view.FindViewById<TextView>(Resource.Id.housesrowbottompage2_lbl_bottomdifffeedconsumption);
			BottomPage2BottomWaterConsumptionYesterday = view.FindViewById<TextView>(Resource.Id.housesrowbottompage2_lbl_bottomyesterdaywaterconsumption);
			BottomPage2BottomWaterConsumptionToday = view.FindViewById<TextView>(Resource.Id.housesrowbottompage2_lbl_bottomtodaywaterconsumption);
			BottomPage2BottomWaterConsumptionDiff = view.FindViewById<TextView>(Resource.Id.housesrowbottompage2_lbl_bottomdiffwaterconsumption);

			// GetMetrics fills the DisplayMetrics in place. The local named height is set from
			// WidthPixels, so each page is exactly one screen wide; a 1080-pixel-wide display
			// gives two 1080-pixel pages, 2160 pixels side by side.
			var displayMetrics = new DisplayMetrics();
			activity.WindowManager.DefaultDisplay.GetMetrics(displayMetrics);
			var height = displayMetrics.WidthPixels;
			BottomPage1Layout.LayoutParameters = new RelativeLayout.LayoutParams(height,
													 ViewGroup.LayoutParams.WrapContent);
			var layoutParams = new RelativeLayout.LayoutParams(height, ViewGroup.LayoutParams.WrapContent);
			// The rule takes page 1's resource id rather than the view. It places page 2
			// immediately right of page 1, but only when the pages' parent is a RelativeLayout.
			layoutParams.AddRule(LayoutRules.RightOf, Resource.Id.housesrow_lyt_bottompage1);
			BottomPage2Layout.LayoutParameters = layoutParams;
		}

		/// <summary>
		/// Fills every view from obj. The as-cast yields null for any other HousesPortraitDataBase
		/// subtype, and the first property read then throws NullReferenceException, so callers must
		/// pass layer-commercial data. vh is used only for its item view's Context, which the chart
		/// builders receive.
		/// </summary>
		public void SetData(HousesPortraitDataBase obj, BaseHousesItemHolder vh)
		{
			var data = obj as HousesPortraitDataLayerCommercial;

			BottomPage1Chart1Text.Text = data.Chart1Title;
			// Assigning Model replaces whatever plot a reused row showed before, so every chart is
			// reset on each bind.
			BottomPage1Chart1.Model = data.GetChart1Model(vh.ItemView.Context);

			BottomPage1Chart2Text.Text = data.Chart2Title;
			BottomPage1Chart2.Model = data.GetChart2Model(vh.ItemView.Context);

			BottomPage1Chart3Text.Text = data.Chart3Title;
			BottomPage1Chart3.Model = data.GetChart3Model(vh.ItemView.Context);

			// WfrGraph is drawn as a bar chart and WfrHistoryGraph as a line chart under the
			// water/feed consumption ratio heading; the headings are fixed strings, not data.
			BottomPage2TopText.Text = HousesStrings.Houses_WaterFeedConsumptionRatio;
			BottomPage2Chart1Text.Text = data.WfrGraph.Title;
			BottomPage2Chart1.Model = data.WfrGraph.ToBarChartModel(vh.ItemView.Context);
			BottomPage2Chart2Text.Text = data.WfrHistoryGraph.Title;
			BottomPage2Chart2.Model = data.WfrHistoryGraph.ToLineChartModel(vh.ItemView.Context);
			BottomPage2BottomRow1Text1.Text = HousesStrings.Houses_Yesterday;
			BottomPage2BottomRow1Text2.Text = HousesStrings.Houses_Today;
			BottomPage2BottomRow1Text3.Text = HousesStrings.Houses_Diff;
			// The feed and water cells take preformatted text from the data object; nothing is
			// formatted here.
			BottomPage2BottomFeedConsumptionYesterday.Text = data.FeedConsumptionYesterdayText;
			BottomPage2BottomFeedConsumptionToday.Text = data.FeedConsumptionTodayText;
			BottomPage2BottomFeedConsumptionDiff.Text = data.FeedConsumptionDiffText;
			BottomPage2BottomWaterConsumptionYesterday.Text = data.WaterConsumptionYesterdayText;
			BottomPage2BottomWaterConsumptionToday.Text = data.WaterConsumptionTodayText;
			BottomPage2BottomWaterConsumptionDiff.Text = data.WaterConsumptionDiffText;
		}
	}
}
