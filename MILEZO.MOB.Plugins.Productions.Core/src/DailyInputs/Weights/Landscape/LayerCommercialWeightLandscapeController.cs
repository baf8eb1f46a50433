/*
 * Applies the shared weight graph to commercial layer weight records, using LayerCommercialWeight
 * as the record type and LayerCommercialWeightManager as its query source. No hook is overridden,
 * so gender-based days yield no male or female actual points.
 */
using MILEZO.MOB.Core.Connection;
using MILEZO.MOB.Data.CurveProfiles.Feeds;
using MILEZO.MOB.Data.CurveProfiles.FeedValues;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Weights;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Weights.Landscape;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using SimpleInjector;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Weights.Landscape {
    public class LayerCommercialWeightLandscapeController : BaseWeightLandscapeController<LayerCommercialWeight, LayerCommercialWeightManager> {
        /// <summary>
        /// Every injected service is passed unchanged to the base constructor, with the commercial
        /// layer manager filling the TDataManager slot that GenerateGraphSeries queries per day.
        /// </summary>
        public LayerCommercialWeightLandscapeController(ITaskSchedulerProvider schedulerProvider, ConnectionManager connectionManager
            , IDatabaseService dbService, ApplicationSettings appSettings, LayerCommercialWeightManager weightManager, CurveFeedManager curveFeedManager, CurveFeedValueManager curveFeedValueManager, LocationWeightDailyAggrManager aggregateManager, FarmTimeZoneHelper timezoneHelper, ProductionsHelper productionHelper) 
            : base(schedulerProvider, connectionManager, dbService, appSettings, weightManager, curveFeedManager, curveFeedValueManager, aggregateManager, timezoneHelper, productionHelper) {
        }
    }
}
