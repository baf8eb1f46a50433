/*
 * Fills a chicken broiler weight form's daily target from the production's feed curve. The first
 * curve feed for the profile and root gender supplies the value for exactly batchDay. That value
 * is scaled by the reference factor to give AimForToday. If the weight is still empty, the target
 * is also copied into the record as its starting weight.
 */
using System.Linq;
using MILEZO.MOB.Common;
using MILEZO.Shared.Core;
using MOB.Common;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.Weights;
using MOB.Common.DB;
using MILEZO.MOB.Data.Productions;
using MOB.Common.TaskAction;
using MILEZO.MOB.Data.CurveProfiles.Feeds;
using MILEZO.MOB.Data.CurveProfiles.FeedValues;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Weights;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Weights.Properties;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Weights.Properties;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Weights;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Weights.Portrait;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Weights.Portrait
{
    public class ChickenBroilerWeightDetailController : BaseWeightDetailController<ChickenBroilerWeight, ChickenBroilerWeightManager>
    {
        public ChickenBroilerWeightDetailController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, ChickenBroilerWeightManager manager,
            CurveFeedManager curveFeedManager, CurveFeedValueManager curveFeedValueManager, LocationWeightDailyAggrManager aggregateManager,
            ProductionsHelper productionHelper, ApplicationSettings appSettings, FarmTimeZoneHelper timeZoneHelper)
        : base(schedulerProvider, dbService, manager, curveFeedManager, curveFeedValueManager, aggregateManager, productionHelper, appSettings, timeZoneHelper)
        {
        }

        protected override void InitDataDailyGoals(DatabaseUnitOfWork readableDb, WeightData<ChickenBroilerWeight> data, ProductionData prodData, int batchDay)
        {
            var profile = mCurveFeedManager.GetDataByProfileQuery(readableDb, prodData.CurveProfileId, prodData.RootGender).FirstOrDefault();

            if (profile != null)
            {
                // Passing batchDay as both ends of the range picks the curve value for that single
                // day.
                var curveFeedValue = mCurveFeedValueManager.GetDataByFeedCurveAndDayRange(readableDb, profile.Id, batchDay, batchDay)
                                                       .FirstOrDefault();

                if (curveFeedValue != null)
                {
                    // Example: a curve weight of 2.0 with a ReferenceFactor of 0.05 gives 2.0 ×
                    // 1.05 = 2.1.
                    data.AimForToday = curveFeedValue.WeightPerAnimal * (1 + prodData.ReferenceFactor);

                    // Only an empty weight is prefilled, so an edited record keeps its stored
                    // value. When no profile or day value exists, neither AimForToday nor the
                    // model is changed.
                    if (!data.ModelData.Model.WeightPerAnimal.HasValue)
                    {
                        data.ModelData.Model.WeightPerAnimal = data.AimForToday;
                    }
                }
            }
        }
    }
}
