 
/*
 * Sets the daily egg-weight target for layer commercial flocks from their curve profile, while the
 * base controller handles the rest of the detail screen. The override reads cumulative curve
 * values for the batch day and the day before, then writes one figure into the data's AimForToday.
 */
using MOB.Common.DB;
using MOB.Common.TaskAction;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.LayerCommercial;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggWeights;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggWeights.Properties;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.CurveProfiles.EggValues;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggWeights.Portrait
{
    public class LayerCommercialEggWeightDetailController : BaseEggWeightDetailController<LayerCommercialEggWeight, LayerCommercialEggWeightManager>
    {
        public LayerCommercialEggWeightDetailController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService,
            LayerCommercialEggWeightManager manager, ProductionsHelper productionHelper,
            FarmTimeZoneHelper timezoneHelper, ApplicationSettings appSettings, 
            CurveEggValueManager curveEggValueManager) : base(schedulerProvider, dbService, manager,
            productionHelper, timezoneHelper, appSettings, curveEggValueManager)
        {
        }

        /// <summary>
        /// Today's target is the egg mass added per egg between yesterday and today on the curve.
        /// E.g. cumulative mass 1200 to 1262 and eggs per hen 20 to 21 gives 62 per egg.
        /// </summary>
        protected override void InitDataDailyGoals(DatabaseUnitOfWork readableDb, EggWeightData<LayerCommercialEggWeight> data, ProductionData prodData, int batchDay)
        {
            // On batch day 0 this is -1; if the curve has no row for that day, the fallback below
            // is used.
            var yesterday = batchDay - 1;

            var lstEggValues = mCurveEggValueManager
                .GetDataByProfileAndDayRange(readableDb, prodData.CurveProfileId, yesterday, batchDay);

            // With no rows, this method leaves AimForToday as it was.
            if(lstEggValues != null && lstEggValues.Count > 0)
            {
                var todayEggValue = lstEggValues.Find(x => x.Day == batchDay);
                var yesterdayEggValue = lstEggValues.Find(x => x.Day == yesterday);

                if(yesterdayEggValue != null && todayEggValue != null)
                {
                    var numerator = todayEggValue.EggMassCum - yesterdayEggValue.EggMassCum;
                    var denom = todayEggValue.EggsPerHenHousedCum - yesterdayEggValue.EggsPerHenHousedCum;

                    // Equal cumulative egg counts mean the curve gains no eggs that day, so the
                    // target is set to 0 rather than dividing by zero.
                    data.AimForToday = denom == 0 ? 0 : numerator / denom;
                }
                else if(todayEggValue != null)
                {
                    // Without yesterday's row, the target falls back to the average mass per egg
                    // over the curve so far, e.g. cumulative mass 1260 over 21 eggs gives 60.
                    data.AimForToday = todayEggValue.EggsPerHenHousedCum == 0 ? 0 : todayEggValue.EggMassCum / todayEggValue.EggsPerHenHousedCum;
                }

                // A falling curve can give a negative difference, so the target is clamped at
                // zero.
                if(data.AimForToday != null && data.AimForToday < 0)
                    data.AimForToday = 0;
            }
        }
    }
}
