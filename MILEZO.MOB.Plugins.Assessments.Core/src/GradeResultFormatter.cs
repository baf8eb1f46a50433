/*
 * Turns one question's grade results into an OxyPlot column chart, with a category axis at the
 * bottom and a value axis on the left. Each result item becomes one column, with its
 * GradePercentage as the height and its Name as the label.
 */
using MILEZO.MOB.Plugins.Assessments.Core.Grades;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;

namespace MILEZO.MOB.Plugins.Assessments.Core
{
    public static class GradeResultFormatter
    {
        public static PlotModel GetChartModel(GradeQuestionResult questionResult)
        {
            var plotModel = new PlotModel
            {
                IsLegendVisible = false,
                PlotAreaBorderColor = OxyColor.Parse("#dfdfdf")
            };

            var columnSeries = new ColumnSeries
            {
                Title = "Series 1",
                FillColor = OxyColor.Parse("#EA6F18"),
                LabelPlacement = LabelPlacement.Outside,
                LabelFormatString = "{0}"
            };

            var categoryAxis = new CategoryAxis()
            {
                Position = AxisPosition.Bottom,
                AxislineColor = OxyColors.Black
            };

            // This left value axis is fixed from 0 to 50 whatever the data, and it carries the
            // question name as its title.
            LinearAxis xAxis = new LinearAxis
            {
                Position = AxisPosition.Left,
                AxisTitleDistance = 5,
                Minimum = 0,
                Maximum = 50,
                Title = questionResult.QuestionName,
                MajorGridlineColor = OxyColor.Parse("#dfdfdf"),
                MajorGridlineStyle = LineStyle.Solid,
                MinorGridlineColor = OxyColor.Parse("#dfdfdf"),
                MinorGridlineStyle = LineStyle.Solid
            };


            // Values and labels are added in the same loop, so the i-th column lines up with the
            // i-th category label. An empty ResultItems gives a chart with axes but no columns.
            foreach (var item in questionResult.ResultItems)
            {
                columnSeries.Items.Add(new ColumnItem { Value = item.GradePercentage });
                categoryAxis.Labels.Add(item.Name);
            }

            plotModel.Series.Add(columnSeries);

            plotModel.Axes.Add(categoryAxis);

            plotModel.Axes.Add(xAxis);

            return plotModel;
        }
    }

}
