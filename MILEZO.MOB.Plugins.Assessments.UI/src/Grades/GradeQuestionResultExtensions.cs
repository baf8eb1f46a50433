/*
 * Turns a grade question result into an OxyPlot bar chart. Each result item becomes one column,
 * whose height is its grade percentage and whose colour comes from its assessment state. The
 * columns are labelled by item name along the bottom, against a fixed 0 to 100 left axis, with pan
 * and zoom turned off. GetStatusColor maps a state to a colour resource id, which GetPlotModel
 * resolves through the context.
 */
using Android.Content;
using Android.Graphics;
using Android.Support.V4.Content;
using MILEZO.MOB.Plugins.Assessments.Core.Grades;
using MILEZO.MOB.Plugins.Assessments.Core.Resources;
using MILEZO.Shared.Plugins.Assessment.Enums;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;

namespace MILEZO.MOB.Plugins.Assessments.UI.Grades
{
	public static class GradeQuestionResultExtensions
	{
		public static PlotModel GetPlotModel(this GradeQuestionResult gradeQuestionResult, Context context)
		{
			var plotModel = new PlotModel
			{
				IsLegendVisible = false,
				PlotAreaBorderColor = new Color(ContextCompat.GetColor(context, Resource.Color.assessment_border_color)).ToOxyColor()
			};
			var columnSeries = new ColumnSeries
			{
				Title = "Series 1",
				LabelPlacement = LabelPlacement.Outside,
				LabelFormatString = "{0}"
			};
			var categoryAxis = new CategoryAxis
			{
				Position = AxisPosition.Bottom, 
				AxislineColor = OxyColors.Black,
				IsPanEnabled = false,
				IsZoomEnabled = false
			};
			// Columns and category labels are added in the same order, so column n lines up with
			// label n; an empty ResultItems gives a chart with no columns.
			foreach (var item in gradeQuestionResult.ResultItems)
			{
				var columnItem = new ColumnItem
				{
					Value = item.GradePercentage,
					Color = new Color(ContextCompat.GetColor(context, GetStatusColor(item.GradeState))).ToOxyColor()
				};
				columnSeries.Items.Add(columnItem);
				categoryAxis.Labels.Add(item.Name);
			}

			var linearAxis = new LinearAxis
			{
				Position = AxisPosition.Left, 
				AxisTitleDistance = 5,
				Minimum = 0,
				Maximum = 100,
				Title = AssessmentStrings.GradeSummary_BirdNo,
				MajorGridlineColor = new Color(ContextCompat.GetColor(context, Resource.Color.assessment_grid_line_color)).ToOxyColor(), 
				MajorGridlineStyle = LineStyle.Solid,
				MinorGridlineColor = new Color(ContextCompat.GetColor(context, Resource.Color.assessment_grid_line_color)).ToOxyColor(),
				MinorGridlineStyle = LineStyle.Solid,
				IsPanEnabled = false,
				IsZoomEnabled = false
			};
			plotModel.Series.Add(columnSeries);
			plotModel.Axes.Add(categoryAxis);
			plotModel.Axes.Add(linearAxis);
			return plotModel;
		}

		public static int GetStatusColor(this AssessmentState state)
		{
			switch (state)
			{
				case AssessmentState.Undefined:
					return Resource.Color.assessment_status_inprogress;
				case AssessmentState.ActionRequired:
					return Resource.Color.assessment_status_action;
				case AssessmentState.AttentionRequired:
					return Resource.Color.assessment_status_attention;
				case AssessmentState.Good:
					return Resource.Color.assessment_status_good;
			}

			// Undefined shares the in-progress colour, and any state not listed above falls back
			// to the good colour.
			return Resource.Color.assessment_status_good;
		}
	}
}
