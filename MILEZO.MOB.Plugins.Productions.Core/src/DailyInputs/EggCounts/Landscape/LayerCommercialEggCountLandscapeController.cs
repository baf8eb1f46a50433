/*
 * Ties the generic egg-count landscape controller to layer commercial egg-count records and their
 * manager. It adds no behaviour of its own, so the data loading, the four series and the aim
 * calculation are all those of the base controller.
 */
using MILEZO.MOB.Core.Connection;
using MILEZO.MOB.Data.CurveProfiles.EggValues;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.EggCounts;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggCounts.Landscape
{
    public class LayerCommercialEggCountLandscapeController : BaseEggCountLandscapeController<LayerCommercialEggCount, LayerCommercialEggCountManager>
    {
        /// <summary>
        /// Every dependency is passed to the base unchanged and in the same order. The manager
        /// fills the TDataManager slot that the base uses to query raw records.
        /// </summary>
        public LayerCommercialEggCountLandscapeController(
            ITaskSchedulerProvider schedulerProvider,
            ConnectionManager connectionManager,
            IDatabaseService dbService,
            LayerCommercialEggCountManager manager,
            ProductionsHelper productionHelper,
            FarmTimeZoneHelper timezoneHelper,
            CurveEggValueManager curveEggValueManager,
			LocationEggCountDailyAggrManager aggrManager)
            : base(schedulerProvider,
                   connectionManager,
                   dbService,
                   manager,
                   productionHelper,
                   timezoneHelper,
                   curveEggValueManager,
                   aggrManager)
        {
        }
    }
}
