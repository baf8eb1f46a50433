/*
 * Draws the turkey broiler dead-bird graph with counts split by gender. Its overrides return a
 * point on every day they are called, so once any day is gender based, the base switches to
 * separate as-hatched, male and female lines. On gender-based days only the male and female
 * builders run, so as-hatched points come only from days before the split.
 */
using System.Collections.Generic;
using System.Linq;
using MOB.Common.TaskAction;
using MILEZO.MOB.Core.Connection;
using MOB.Common.DB;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.DeadBirds.Landscape;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.CurveProfiles.Liveabilities;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.DeadBirds.Landscape
{
    public class TurkeyBroilerDeadBirdLandscapeController : BaseDeadBirdLandscapeController<TurkeyBroilerDeadBird, TurkeyBroilerDeadBirdManager>
    {
        public TurkeyBroilerDeadBirdLandscapeController(ITaskSchedulerProvider schedulerProvider, ConnectionManager connectionManager, IDatabaseService dbService,
            TurkeyBroilerDeadBirdManager deadBirdManager, ProductionsHelper productionHelper, FarmTimeZoneHelper timezoneHelper, CurveLiveabilityManager curveLiveabilityManager)
            : base(schedulerProvider, connectionManager, dbService, deadBirdManager, productionHelper, timezoneHelper, curveLiveabilityManager)
        {
        }

        /// <summary>
        /// Counts only records with Gender.AsHatched, so on a sexed day the sexed counts are not added
        /// into the as-hatched point as well.
        /// </summary>
        protected override GraphSeriesPoint CreateAsHatchGraphDayData(List<TurkeyBroilerDeadBird> datas, ProductionData prodData, int day, long startOfDayTick, long endOfDayTick)
        {
            // The window is the same inclusive start-to-end tick range used by the base; the
            // gender filter is applied by the helper.
            var totalDeadBird = mProductionHelper.GetTotalDeadBird<TurkeyBroilerDeadBird>(datas.Where(x => x.ActivityTick >= startOfDayTick && x.ActivityTick <= endOfDayTick), Gender.AsHatched);
            return new GraphSeriesPoint(day, totalDeadBird ?? 0);
        }

        /// <summary>
        /// Unlike the base, this never returns null: a gender-based day with no male deaths still
        /// adds a 0 point, which is enough to select the three-line layout.
        /// </summary>
        protected override GraphSeriesPoint CreateMaleGraphDayData(List<TurkeyBroilerDeadBird> datas, ProductionData prodData, int day, long startOfDayTick, long endOfDayTick)
        {
            // Records are limited to the day's tick window, and the helper counts only the male
            // ones; a null total becomes 0.
            var totalDeadBird = mProductionHelper.GetTotalDeadBird<TurkeyBroilerDeadBird>(datas.Where(x => x.ActivityTick >= startOfDayTick && x.ActivityTick <= endOfDayTick), Gender.Male);
            return new GraphSeriesPoint(day, totalDeadBird ?? 0);
        }

        /// <summary>
        /// Mirrors the male override for female records, so both sexed lines have a point on every
        /// gender-based day up to today.
        /// </summary>
        protected override GraphSeriesPoint CreateFemaleGraphDayData(List<TurkeyBroilerDeadBird> datas, ProductionData prodData, int day, long startOfDayTick, long endOfDayTick)
        {
            // Records are limited to the day's tick window, and the helper counts only the female
            // ones; a null total becomes 0.
            var totalDeadBird = mProductionHelper.GetTotalDeadBird<TurkeyBroilerDeadBird>(datas.Where(x => x.ActivityTick >= startOfDayTick && x.ActivityTick <= endOfDayTick), Gender.Female);
            return new GraphSeriesPoint(day, totalDeadBird ?? 0);
        }
    }
}
