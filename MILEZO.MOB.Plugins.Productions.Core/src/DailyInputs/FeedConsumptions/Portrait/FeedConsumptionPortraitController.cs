/*
 * Binds layer commercial and turkey broiler feed consumption records to the shared detail
 * controller base. Each constructor forwards its services, reordered to the base's parameter
 * order. The two overrides set the animal total on the feed consumption data from a bird count's
 * overall total.
 */
using MILEZO.MOB.Core.Connection;
using MILEZO.MOB.Data.CurveProfiles.FeedValues.Property;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.FeedConsumptions;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions.Properties;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.Shared.Core.Enums;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions.Portrait
{
    /// <summary>
    /// Layer commercial detail controller; it differs from the turkey one only in the record and
    /// manager types.
    /// </summary>
    public class LayerCommercialFeedConsumptionDetailController : BaseFeedConsumptionDetailController<LayerCommercialFeedConsumption, LayerCommercialFeedConsumptionManager>
    {
        /// <summary>
        /// The base expects appSettings after productionHelper, so the forwarded argument order
        /// differs from this constructor's own order.
        /// </summary>
        public LayerCommercialFeedConsumptionDetailController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, Data.Settings.ApplicationSettings appSettings,
            LayerCommercialFeedConsumptionManager manager, Data.CurveProfiles.Feeds.CurveFeedManager curveFeedManager, Data.CurveProfiles.FeedValues.CurveFeedValueManager curveFeedValueManager,
            LocationFeedConsumptionDailyAggrManager aggrManager, Data.Silos.SiloManager siloManager, Data.Silos.SiloLocations.SiloLocationManager siloLocationManager, Data.Productions.ProductionsHelper productionHelper, Data.Helper.FarmTimeZoneHelper timeZoneHelper)
            : base(schedulerProvider, dbService, manager, curveFeedManager, curveFeedValueManager, aggrManager, productionHelper, appSettings, timeZoneHelper, siloManager, siloLocationManager)
        {
            
        }

        /// <summary>
        /// Takes the total from the bird count already attached to the data, so BirdCount must be
        /// set before this runs.
        /// </summary>
        protected override void InitTotalAnimalsCount(FeedConsumptionData<LayerCommercialFeedConsumption> data)
        {
            data.TotalAnimal = data.BirdCount.Total;
        }

        /// <summary>
        /// Sets the total from the supplied bird count's overall total; the record argument is not
        /// read.
        /// </summary>
        protected override void HandleGenderRecordList(DailyInputRecordData record, FeedConsumptionData<LayerCommercialFeedConsumption> data, Data.ProductionBirdCountData birdCount)
        {
            data.TotalAnimal = birdCount.Total;
        }
    }

    /// <summary>
    /// Turkey broiler detail controller, with the same overrides and constructor forwarding as the
    /// layer commercial one.
    /// </summary>
    public class TurkeyBroilerFeedConsumptionDetailController : BaseFeedConsumptionDetailController<TurkeyBroilerFeedConsumption, TurkeyBroilerFeedConsumptionManager>
    {
        public TurkeyBroilerFeedConsumptionDetailController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, Data.Settings.ApplicationSettings appSettings,
            TurkeyBroilerFeedConsumptionManager manager, Data.CurveProfiles.Feeds.CurveFeedManager curveFeedManager, Data.CurveProfiles.FeedValues.CurveFeedValueManager curveFeedValueManager,
            LocationFeedConsumptionDailyAggrManager aggrManager, Data.Silos.SiloManager siloManager, Data.Silos.SiloLocations.SiloLocationManager siloLocationManager, Data.Productions.ProductionsHelper productionHelper, Data.Helper.FarmTimeZoneHelper timeZoneHelper)
            : base(schedulerProvider, dbService, manager, curveFeedManager, curveFeedValueManager, aggrManager, productionHelper, appSettings, timeZoneHelper, siloManager, siloLocationManager)
        {

        }
        
        /// <summary>
        /// Like the layer override, this reads the total from the bird count already on the data
        /// object.
        /// </summary>
        protected override void InitTotalAnimalsCount(FeedConsumptionData<TurkeyBroilerFeedConsumption> data)
        {
            data.TotalAnimal = data.BirdCount.Total;
        }

        /// <summary>
        /// Uses the passed bird count's total rather than anything taken from the record.
        /// </summary>
        protected override void HandleGenderRecordList(DailyInputRecordData record, FeedConsumptionData<TurkeyBroilerFeedConsumption> data, Data.ProductionBirdCountData birdCount)
        {
            data.TotalAnimal = birdCount.Total;
        }
    }
}
