/*
 * Supplies the daily weight goal for layer commercial weight entries; everything else comes from
 * BaseWeightDetailController. The goal is read from the profile's feed curve for the production's
 * root gender at the current batch day and scaled by the production's reference factor. It also
 * fills in the weight when the user has not entered one.
 */
using System.Linq;
using MILEZO.MOB.Data.CurveProfiles.Feeds;
using MILEZO.MOB.Data.CurveProfiles.FeedValues;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Weights;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Weights.Portrait
{
    public class LayerCommercialWeightDetailController : BaseWeightDetailController<LayerCommercialWeight, LayerCommercialWeightManager>
    {
        public LayerCommercialWeightDetailController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, 
            LayerCommercialWeightManager manager, CurveFeedManager curveFeedManager, CurveFeedValueManager curveFeedValueManager, 
            LocationWeightDailyAggrManager aggregateManager, ProductionsHelper productionHelper, 
            ApplicationSettings appSettings, FarmTimeZoneHelper timeZoneHelper) : 
            base(schedulerProvider, dbService, manager, curveFeedManager, curveFeedValueManager, aggregateManager, 
                productionHelper, appSettings, timeZoneHelper)
        {
        }

        protected override void InitDataDailyGoals(DatabaseUnitOfWork readableDb, WeightData<LayerCommercialWeight> data, ProductionData prodData, int batchDay)
        {
            // Takes the first curve for the profile and root gender. If there is no curve, or no
            // curve value for this day, AimForToday and the weight are left untouched.
            var feedCurve = mCurveFeedManager.GetDataByProfileQuery(readableDb, prodData.CurveProfileId, prodData.RootGender).FirstOrDefault();
            if (feedCurve != null)
            {
                var feedCurveValue = mCurveFeedValueManager.GetDataByFeedCurveAndDayRange(readableDb, feedCurve.Id, batchDay, batchDay).FirstOrDefault();
                if (feedCurveValue != null)
                {
                    // Example: a curve weight of 1800 with ReferenceFactor 0.05 gives 1800 × 1.05
                    // = 1890.
                    data.AimForToday = feedCurveValue.WeightPerAnimal * (1 + prodData.ReferenceFactor);
                    // Only an empty weight is filled in, so a stored or typed value is kept.
                    if (!data.ModelData.Model.WeightPerAnimal.HasValue)
                    {
                        data.ModelData.Model.WeightPerAnimal = data.AimForToday;
                    }
                }
            }
        }
    }
}
