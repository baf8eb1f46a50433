/*
 * Turns a list of turkey broiler weight records into one male and one female graph point for a
 * given batch day. Each override keeps only records of its gender whose activity tick falls within
 * the day's start and end ticks, both ends included. It averages their weight through the
 * productions helper and wraps that average in a new TurkeyBroilerWeight. A WeightProperty then
 * converts the value using the application settings, and the result becomes the point's value for
 * that day.
 */
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Common;
using MILEZO.MOB.Core.Connection;
using MILEZO.MOB.Data.CurveProfiles.Feeds;
using MILEZO.MOB.Data.CurveProfiles.FeedValues;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Weights;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Weights.Properties;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.Shared.Core.Enums;
using MOB.Common;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Weights.Landscape
{
    public class TurkeyBroilerWeightLandscapeController : BaseWeightLandscapeController<TurkeyBroilerWeight, TurkeyBroilerWeightManager>
    {
        public TurkeyBroilerWeightLandscapeController(
            ITaskSchedulerProvider schedulerProvider,
            ConnectionManager connectionManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            TurkeyBroilerWeightManager weightManager,
            CurveFeedManager curveFeedManager,
            CurveFeedValueManager curveFeedValueManager,
            LocationWeightDailyAggrManager aggregateManager,
            FarmTimeZoneHelper timezoneHelper,
            ProductionsHelper productionHelper)
            : base(schedulerProvider, connectionManager, dbService, appSettings, weightManager, curveFeedManager, curveFeedValueManager, aggregateManager, timezoneHelper, productionHelper)
        {
        }

        protected override GraphSeriesPoint CreateMaleGraphDayData(List<TurkeyBroilerWeight> datas, ProductionData prodData, int day, long startOfDayTick, long endOfDayTick)
        {
            // Both tick bounds are inclusive, so a record whose tick equals endOfDayTick is
            // counted for this day.
            decimal? avgWeight = mProductionHelper.GetAverageWeight(datas.Where(x => x.Gender == (int)Gender.Male && x.ActivityTick >= startOfDayTick && x.ActivityTick <= endOfDayTick));
            // The record carries only WeightPerAnimal, which is the one field WeightProperty needs
            // to produce the converted number.
            TurkeyBroilerWeight dummyInputData = new TurkeyBroilerWeight()
            {
                WeightPerAnimal = avgWeight
            };

            // Going through WeightProperty gives the graph the same converted value that the list
            // and detail screens show, rather than the raw stored average.
            var weightProperty = new WeightProperty<TurkeyBroilerWeight>(mAppSettings);
            weightProperty.Obj = dummyInputData;
            weightProperty.Initialize();

            return new GraphSeriesPoint(day, (double)weightProperty.SafeConvertedNumericValue);
        }

        protected override GraphSeriesPoint CreateFemaleGraphDayData(List<TurkeyBroilerWeight> datas, ProductionData prodData, int day, long startOfDayTick, long endOfDayTick)
        {
            // Same steps as the male series, but filtered on Gender.Female.
            decimal? avgWeight = mProductionHelper.GetAverageWeight(datas.Where(x => x.Gender == (int)Gender.Female && x.ActivityTick >= startOfDayTick && x.ActivityTick <= endOfDayTick));
            TurkeyBroilerWeight dummyInputData = new TurkeyBroilerWeight()
            {
                WeightPerAnimal = avgWeight
            };

            var weightProperty = new WeightProperty<TurkeyBroilerWeight>(mAppSettings);
            weightProperty.Obj = dummyInputData;
            weightProperty.Initialize();

            return new GraphSeriesPoint(day, (double)weightProperty.SafeConvertedNumericValue);
        }
    }
}
