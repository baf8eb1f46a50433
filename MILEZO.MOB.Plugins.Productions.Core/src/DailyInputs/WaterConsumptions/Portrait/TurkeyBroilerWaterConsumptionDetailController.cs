/*
 * Binds the portrait water-consumption detail controller base to turkey broiler raw records and
 * their manager, adding no members beyond a pass-through constructor.
 */
using MILEZO.MOB.Core.Connection;
using MILEZO.MOB.Data.CurveProfiles.FeedValues;
using MILEZO.MOB.Data.CurveProfiles.Feeds;
using MILEZO.MOB.Data.CurveProfiles.WaterValues;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.WaterConsumptions;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Properties;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Datas;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using OxyPlot;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Datas.Aggregated;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Datas.Aggregated.Properties;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Portrait
{
    /// <summary>
    /// Fixes the base's record type to TurkeyBroilerWaterConsumption and its manager type to
    /// TurkeyBroilerWaterConsumptionManager; everything else is inherited.
    /// </summary>
    public class TurkeyBroilerWaterConsumptionDetailController : BaseWaterConsumptionDetailController<TurkeyBroilerWaterConsumption, TurkeyBroilerWaterConsumptionManager>
    {
        /// <summary>
        /// Takes no ConnectionManager, and appSettings, received third, is forwarded ninth, after
        /// productionHelper; the other arguments keep their relative order when passed to the base.
        /// </summary>
        public TurkeyBroilerWaterConsumptionDetailController(
            ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            TurkeyBroilerWaterConsumptionManager manager,
            CurveFeedManager curveFeedManager,
            CurveFeedValueManager curveFeedValueManager,
            CurveWaterValueManager curveWaterValueManager,
            LocationWaterConsumptionDailyAggrManager aggrManager,
            ProductionsHelper productionHelper,
            FarmTimeZoneHelper timeZoneHelper)
            : base(schedulerProvider, dbService, manager, curveFeedManager, curveFeedValueManager, curveWaterValueManager, aggrManager, productionHelper, appSettings, timeZoneHelper)
        {
        }
    }
}
