/*
 * Manages local duck broiler move-out records for the "duck/moveouts" resource in the
 * ProductionsCore plugin. It builds the property list that describes a move-out for display and
 * editing, with time properties that use the farm time zone helper and a catcher property backed
 * by the animal catcher manager. It also runs location-scoped queries over GetAllQuery from the
 * base manager, returning move-outs newest first or summing their animal counts over a tick
 * window. Each saved move-out yields one activity log entry keyed by location.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Logs;
using MILEZO.MOB.Data.Masterdata.AnimalCatcher;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Activities.MoveOuts.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.Shared.Plugins.DuckMgmt.Web;
using MILEZO.Shared.Production.MoveOut;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Activities.MoveOuts
{
    public class DuckBroilerMoveOutManager : BaseActivityModelManager<DuckBroilerMoveOut>
    {
        /// <summary>
        /// Passed to the catcher property so it can resolve catchers from master data.
        /// </summary>
        private readonly AnimalCatcherManager mAnimalCatcherManager;

        public DuckBroilerMoveOutManager(ISyncService dataSyncService, IDatabaseService dbService, ApplicationSettings appSettings, FarmTimeZoneHelper farmTimeZoneHelper, AnimalCatcherManager animalCatcherManager)
            : base(dataSyncService, dbService, appSettings, farmTimeZoneHelper)
        {
            mAnimalCatcherManager = animalCatcherManager;

            // These values identify the plugin, resource path and activity category this manager
            // belongs to; CreateLogFromModel writes Category and ResourceType into each log.
            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";

            ResourceType = "duck/moveouts";
            Category = ActivityCategory.DuckBroiler;
        }

        /// <summary>
        /// Builds a new list on every call, pairing each property with the matching member of
        /// DuckMoveOutObjectInfo. The date and time properties take the farm time zone helper so
        /// ticks are shown in farm time.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            var objInfo = new DuckMoveOutObjectInfo();

            var props = new List<IObjProperty>()
            {
                new IdProperty<DuckBroilerMoveOut>(),

                new LocationIdProperty<DuckBroilerMoveOut>(objInfo.LocationId),

                new MoveInIdProperty<DuckBroilerMoveOut>(objInfo.MoveInId),

                new MoveOutDateProperty<DuckBroilerMoveOut>(mFarmTimeZoneHelper, objInfo.ActivityTick),

                new TotalBirdProperty<DuckBroilerMoveOut>(),

                new NumberOfAnimalsProperty<DuckBroilerMoveOut>(objInfo.NumberOfAnimals),

                new StartOfLoadingTickProperty<DuckBroilerMoveOut>(mFarmTimeZoneHelper, objInfo.StartOfLoadingTick),

                new FeedingLineEmptyTickProperty<DuckBroilerMoveOut>(mFarmTimeZoneHelper, objInfo.FeedingLineEmptyTick),

                new AnimalCatcherIdProperty<DuckBroilerMoveOut>(mAnimalCatcherManager, objInfo.AnimalCatcherId),

                new ServiceNoProperty<DuckBroilerMoveOut>(objInfo.ServiceNo),
                new ReceiptNoProperty<DuckBroilerMoveOut>(objInfo.ReceiptNo),

                new CreatedTimeProperty<DuckBroilerMoveOut>(mFarmTimeZoneHelper),
                new ModifiedTimeProperty<DuckBroilerMoveOut>(mFarmTimeZoneHelper)
            };

            return props;
        }

        /// <summary>
        /// Returns every move-out at the location, ordered newest first by ActivityTick.
        /// </summary>
        public List<DuckBroilerMoveOut> GetDataByLocation(DatabaseUnitOfWork readableDb, string locationId)
        {
            var data = GetAllQuery(readableDb)
                .Where(x => x.LocationId == locationId)
                .OrderByDescending(x => x.ActivityTick)
                .ToList();
            return data;
        }

        /// <summary>
        /// Both bounds are inclusive, so with fromTick 100 and toTick 200, move-outs at ticks 100,
        /// 150 and 200 are all returned, newest first.
        /// </summary>
        public List<DuckBroilerMoveOut> GetDataByTickRange(DatabaseUnitOfWork readableDb, string locationId, long fromTick, long toTick)
        {
            var data = GetAllQuery(readableDb)
                .Where(x => x.LocationId == locationId && x.ActivityTick >= fromTick && x.ActivityTick <= toTick)
                .OrderByDescending(x => x.ActivityTick)
                .ToList();
            return data;
        }

        /// <summary>
        /// Uses the same inclusive filter as GetDataByTickRange and adds up NumberOfAnimals. For
        /// example, records of 500 and 300 animals inside the window give 800.
        /// </summary>
        public int GetTotalMoveOutInRange(DatabaseUnitOfWork readableDb, string locationId, long fromTick, long toTick)
        {
            var total = GetAllQuery(readableDb)
                .Where(x => x.LocationId == locationId && x.ActivityTick >= fromTick && x.ActivityTick <= toTick)
                .Sum(x => x.NumberOfAnimals.Value);
            return total;
        }

        /// <summary>
        /// Produces exactly one log per move-out. RelatedId links it to the location. Extra stores
        /// the animal count formatted with the invariant culture, so the text is the same on any
        /// device locale.
        /// </summary>
        public override List<ActivityLog> CreateLogFromModel(DuckBroilerMoveOut model)
        {
            var logs = new List<ActivityLog>();

            var activityLog = new ActivityLog()
            {
                ObjId = model.Id,
                CategoryType = (int)Category,
                ResourceId = ResourceType,
                RelatedId = model.LocationId,
                ActivityTick = model.ActivityTick,
                Extra = model.NumberOfAnimals.Value.ToString(CultureInfo.InvariantCulture),
                FarmId = model.FarmId
            };
            logs.Add(activityLog);

            return logs;
        }
    }
}
