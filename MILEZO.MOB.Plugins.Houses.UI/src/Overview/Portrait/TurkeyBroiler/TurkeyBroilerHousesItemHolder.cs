/*
 * Binds one turkey-broiler house row in the portrait houses list and reports taps on its FCR chart
 * headers. The constructor caches the views of the bottom pages and sets the two pages side by
 * side, each one screen wide. SetData then fills them from a HousesPortraitDataTurkeyBroiler,
 * colouring each FCR chart title and showing its warning icon when the data flags an error.
 * RegisterEvents and UnRegisterEvents attach and detach four tap handlers, and each of them
 * forwards the row's adapter position and HouseErrorEnum.FCRError to the callback supplied at
 * construction.
 */
using System;
using Android.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Plugins.Houses.Core.Overview;
using MILEZO.MOB.Plugins.Houses.Core.Resources;
using MILEZO.MOB.UI.Widget;
using TextView = MILEZO.MOB.UI.Widget.TextView;

namespace MILEZO.MOB.Plugins.Houses.UI.Overview.Portrait.TurkeyBroiler
{
	/// <summary>
	/// Page 1 holds the type-specific FCR charts with warning icons and a legend; page 2 is laid
	/// out and filled the same way as the layer-commercial row.
	/// </summary>
	public class TurkeyBroilerHousesItemHolder : BaseHousesItemHolder
	{
		/// <summary>
		/// Set once in the constructor and may be null; each tap handler uses ?.Invoke, so with a
		/// null callback a tap does nothing.
		/// </summary>
		readonly Action<int, HouseErrorEnum> mErrorAreaClickListener;

		public ViewGroup BottomPage1Layout { get; private set; }
		public ViewGroup BottomPage1ChartsLayout { get; private set; }
		public TextView BottomPage1Chart1Text { get; private set; }
		/// <summary>
		/// SetData switches the warning icons between Visible and Gone; Gone also frees their space
		/// in the layout.
		/// </summary>
		public ImageView BottomPage1Chart1Warning { get; private set; }
		public OxyPlot.Xamarin.Android.PlotView BottomPage1Chart1 { get; private set; }
		public TextView BottomPage1Chart2Text { get; private set; }
		public ImageView BottomPage1Chart2Warning { get; private set; }
		public OxyPlot.Xamarin.Android.PlotView BottomPage1Chart2 { get; private set; }
		/// <summary>
		/// SetData gives the legend labels fixed localized strings for legend, aim and actual.
		/// </summary>
		public TextView BottomPage1BottomLegend { get; private set; }
		public TextView BottomPage1BottomLegendAim { get; private set; }
		public TextView BottomPage1BottomLegendActual { get; private set; }

		public ViewGroup BottomPage2Layout { get; private set; }
		public TextView BottomPage2TopText { get; private set; }
		public TextView BottomPage2Chart1Text { get; private set; }
		public OxyPlot.Xamarin.Android.PlotView BottomPage2Chart1 { get; private set; }
		public TextView BottomPage2Chart2Text { get; private set; }
		public OxyPlot.Xamarin.Android.PlotView BottomPage2Chart2 { get; private set; }
		public TextView BottomPage2BottomRow1Text1 { get; private set; }
		public TextView BottomPage2BottomRow1Text2 { get; private set; }
		public TextView BottomPage2BottomRow1Text3 { get; private set; }
		public TextView BottomPage2BottomFeedConsumptionYesterday { get; private set; }
		public TextView BottomPage2BottomFeedConsumptionToday { get; private set; }
		public TextView BottomPage2BottomFeedConsumptionDiff { get; private set; }
		public TextView BottomPage2BottomWaterConsumptionYesterday { get; private set; }
		public TextView BottomPage2BottomWaterConsumptionToday { get; private set; }
		public TextView BottomPage2BottomWaterConsumptionDiff { get; private set; }

		public TurkeyBroilerHousesItemHolder(View view, Activity activity, Action<int> rowViewClicked, Action<int> bottomButtonClicked, Action<BaseHousesItemHolder, int, int> activePageChanged, Action<int, HouseErrorEnum> errorAreaClicked)
			: base(view, activity, rowViewClicked, bottomButtonClicked, activePageChanged)
		{
			mErrorAreaClickListener = errorAreaClicked;

			BottomPage1Layout = view.FindViewById<ViewGroup>(Resource.Id.housesrow_lyt_bottompage1);
			BottomPage1ChartsLayout = view.FindViewById<ViewGroup>(Resource.Id.housesrowbottompage1_lyt_charts);
			BottomPage1Chart1Text = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_chart1);
			BottomPage1Chart1Warning = view.FindViewById<ImageView>(Resource.Id.housesrowbottompage1_img_warning1);
			BottomPage1Chart1 = view.FindViewById<OxyPlot.Xamarin.Android.PlotView>(Resource.Id.housesrowbottompage1_chart1);
			BottomPage1Chart2Text = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_chart2);
			BottomPage1Chart2Warning = view.FindViewById<ImageView>(Resource.Id.housesrowbottompage1_img_warning2);
			BottomPage1Chart2 = view.FindViewById<OxyPlot.Xamarin.Android.PlotView>(Resource.Id.housesrowbottompage1_chart2);
			BottomPage1BottomLegend = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_legend);
			BottomPage1BottomLegendAim = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_legend_aim);
			BottomPage1BottomLegendActual = view.FindViewById<TextView>(Resource.Id.housesrowbottompage1_lbl_legend_actual);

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

			// Same sizing as the layer-commercial row: the local named height is set from
			// WidthPixels, so each page is one screen wide, and page 2 is placed right of page 1
			// by resource id.
			var displayMetrics = new DisplayMetrics();
			activity.WindowManager.DefaultDisplay.GetMetrics(displayMetrics);
			var height = displayMetrics.WidthPixels;
			BottomPage1Layout.LayoutParameters = new RelativeLayout.LayoutParams(height,
													 ViewGroup.LayoutParams.WrapContent);
			var layoutParams = new RelativeLayout.LayoutParams(height, ViewGroup.LayoutParams.WrapContent);
			layoutParams.AddRule(LayoutRules.RightOf, Resource.Id.housesrow_lyt_bottompage1);
			BottomPage2Layout.LayoutParameters = layoutParams;
		}

		/// <summary>
		/// obj must be a HousesPortraitDataTurkeyBroiler; otherwise the as-cast gives null and the
		/// first property read throws NullReferenceException. vh supplies only the Context used to
		/// resolve colours and build the chart models.
		/// </summary>
		public void SetData(HousesPortraitDataBase obj, BaseHousesItemHolder vh)
		{
			var data = obj as HousesPortraitDataTurkeyBroiler;

			BottomPage1Chart1Text.Text = data.TotalFcrGraph.Title;
			// ContextCompat.GetColor resolves the colour resource to a packed ARGB int for this
			// context: color009 when IsTotalFcrError is true, color6 otherwise. Both branches set
			// a colour, so a reused row that showed an error is reset when the new data has none.
			BottomPage1Chart1Text.SetTextColor(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(vh.ItemView.Context, data.IsTotalFcrError ? Resource.Color.color009 : Resource.Color.color6)));
			// Gone rather than Invisible, so a hidden icon takes no space in the layout.
			BottomPage1Chart1Warning.Visibility = data.IsTotalFcrError? ViewStates.Visible : ViewStates.Gone;
			BottomPage1Chart1.Model = data.TotalFcrGraph.ToBarChartModel(vh.ItemView.Context);

			BottomPage1Chart2Text.Text = data.WeekFcrGraph.Title;
			// The week chart follows the same rule with its own flag. For example, IsWeekFcrError
			// false gives color6 and a Gone icon even when IsTotalFcrError is true, because the
			// two flags are read independently.
			BottomPage1Chart2Text.SetTextColor(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(vh.ItemView.Context, data.IsWeekFcrError ? Resource.Color.color009 : Resource.Color.color6)));
			BottomPage1Chart2Warning.Visibility = data.IsWeekFcrError ? ViewStates.Visible : ViewStates.Gone;
			BottomPage1Chart2.Model = data.WeekFcrGraph.ToBarChartModel(vh.ItemView.Context);

			BottomPage1BottomLegend.Text = HousesStrings.Houses_Legend;
			BottomPage1BottomLegendAim.Text = HousesStrings.Houses_Aim;
			BottomPage1BottomLegendActual.Text = HousesStrings.Houses_Actual;

			// Page 2 is filled as in the layer-commercial row: WfrGraph as a bar chart,
			// WfrHistoryGraph as a line chart, then the yesterday/today/difference grid from
			// preformatted strings.
			BottomPage2TopText.Text = HousesStrings.Houses_WaterFeedConsumptionRatio;
			BottomPage2Chart1Text.Text = data.WfrGraph.Title;
			BottomPage2Chart1.Model = data.WfrGraph.ToBarChartModel(vh.ItemView.Context);
			BottomPage2Chart2Text.Text = data.WfrHistoryGraph.Title;
			BottomPage2Chart2.Model = data.WfrHistoryGraph.ToLineChartModel(vh.ItemView.Context);
			BottomPage2BottomRow1Text1.Text = HousesStrings.Houses_Yesterday;
			BottomPage2BottomRow1Text2.Text = HousesStrings.Houses_Today;
			BottomPage2BottomRow1Text3.Text = HousesStrings.Houses_Diff;
			BottomPage2BottomFeedConsumptionYesterday.Text = data.FeedConsumptionYesterdayText;
			BottomPage2BottomFeedConsumptionToday.Text = data.FeedConsumptionTodayText;
			BottomPage2BottomFeedConsumptionDiff.Text = data.FeedConsumptionDiffText;
			BottomPage2BottomWaterConsumptionYesterday.Text = data.WaterConsumptionYesterdayText;
			BottomPage2BottomWaterConsumptionToday.Text = data.WaterConsumptionTodayText;
			BottomPage2BottomWaterConsumptionDiff.Text = data.WaterConsumptionDiffText;
		}

		/// <summary>
		/// Subscribes the four page-1 tap handlers. C# events accept duplicate subscriptions, so
		/// calling this twice without UnRegisterEvents in between makes each tap invoke the
		/// callback twice; call the two methods in pairs.
		/// </summary>
		public void RegisterEvents()
		{
			BottomPage1Chart1Text.Click += BottomPage1Chart1Text_Click;
			BottomPage1Chart1Warning.Click += BottomPage1Chart1Warning_Click;
			BottomPage1Chart2Text.Click += BottomPage1Chart2Text_Click;
			BottomPage1Chart2Warning.Click += BottomPage1Chart2Warning_Click;
		}

		/// <summary>
		/// Removes the same method-group handlers that RegisterEvents added; removing one that was
		/// never added has no effect.
		/// </summary>
		public void UnRegisterEvents()
		{
			BottomPage1Chart1Text.Click -= BottomPage1Chart1Text_Click;
			BottomPage1Chart1Warning.Click -= BottomPage1Chart1Warning_Click;
			BottomPage1Chart2Text.Click -= BottomPage1Chart2Text_Click;
			BottomPage1Chart2Warning.Click -= BottomPage1Chart2Warning_Click;
		}

		/// <summary>
		/// AdapterPosition is read when the tap happens, not captured at bind time, so the callback
		/// receives the holder's position at that moment.
		/// </summary>
		void BottomPage1Chart1Text_Click(object sender, EventArgs e)
		{
			mErrorAreaClickListener?.Invoke(AdapterPosition, HouseErrorEnum.FCRError);
		}

		void BottomPage1Chart1Warning_Click(object sender, EventArgs e)
		{
			mErrorAreaClickListener?.Invoke(AdapterPosition, HouseErrorEnum.FCRError);
		}

		/// <summary>
		/// Both titles and both warning icons report HouseErrorEnum.FCRError, so the callback
		/// cannot tell which of the two charts was tapped.
		/// </summary>
		void BottomPage1Chart2Text_Click(object sender, EventArgs e)
		{
			mErrorAreaClickListener?.Invoke(AdapterPosition, HouseErrorEnum.FCRError);
		}

		void BottomPage1Chart2Warning_Click(object sender, EventArgs e)
		{
			mErrorAreaClickListener?.Invoke(AdapterPosition, HouseErrorEnum.FCRError);
		}
	}
}
