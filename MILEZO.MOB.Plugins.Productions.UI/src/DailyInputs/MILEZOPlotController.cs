using OxyPlot;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs
{
    /// <summary>
    /// Chart controller for the daily input charts: a touch shows the tracker at the nearest
    /// point and, as it moves, also pans and pinch-zooms the chart.
    /// </summary>
    public class MILEZOPlotController : PlotController
    {
        public MILEZOPlotController()
        {
            this.UnbindTouchDown();
            this.BindTouchDown(new DelegatePlotCommand<OxyTouchEventArgs>((view, controller, args) =>
            {
                controller.AddTouchManipulator(view, new TouchTrackerManipulator(view) { Snap = true, PointsOnly = false }, args);
                controller.AddTouchManipulator(view, new TouchManipulator(view), args);
            }));
        }
    }
}
