/*
 * Manages locally stored turkey broiler move-out activities. It registers their plugin, resource
 * and category, declares the properties shown for each record, answers queries, and turns a record
 * into an activity log entry. Each query starts from the base class's GetAllQuery on a readable
 * unit of work and filters by location id, and optionally by an inclusive tick range. List queries
 * are sorted newest first. The animal catcher manager is kept only to build the catcher property.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MILEZO.MOB.Data.CurveProfiles;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Logs;
using MILEZO.MOB.Data.Masterdata.AnimalCatcher;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Productions.Common.Activities.MoveIns;
using MILEZO.MOB.Data.Productions.Common.Activities.MoveOuts.Properties;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.MoveOuts
{
    public class TurkeyBroilerMoveOutManager : BaseActivityModelManager<TurkeyBroilerMoveOut>
    {
        /// <summary>
        /// Passed to AnimalCatcherIdProperty so that property can resolve catcher ids.
        /// </summary>
        private readonly AnimalCatcherManager mAnimalCatcherManager;

        public TurkeyBroilerMoveOutManager(
            ISyncService dataSyncService,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            FarmTimeZoneHelper farmTimeZoneHelper,
            AnimalCatcherManager animalCatcherManager
        ) : base(dataSyncService, dbService, appSettings, farmTimeZoneHelper)
        {
            mAnimalCatcherManager = animalCatcherManager;
            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";
            // Resource type and category identify these records; both are copied into every
            // activity log this manager creates.
            ResourceType = "turkey/moveouts";
            Category = ActivityCategory.TurkeyBroiler;
        }

        public override List<IObjProperty> GetPropertyList()
        {
            // A new property list is built on each call. Most properties take their keys from
            // TurkeyMoveOutObjectInfo, and the date and time properties use the farm time zone
            // helper to interpret ticks.
            var obj_info = new TurkeyMoveOutObjectInfo();
            var property_list = new List<IObjProperty>
            {
                new IdProperty<TurkeyBroilerMoveOut>(),
                new LocationIdProperty<TurkeyBroilerMoveOut>(obj_info.LocationId),
                new MoveInIdProperty<TurkeyBroilerMoveOut>(obj_info.MoveInId),
                new MoveOutDateProperty<TurkeyBroilerMoveOut>(mFarmTimeZoneHelper, obj_info.ActivityTick),
                new TotalBirdProperty<TurkeyBroilerMoveOut>(),
                new NumberOfAnimalsProperty<TurkeyBroilerMoveOut>(obj_info.NumberOfBirds),
                new StartOfLoadingTickProperty<TurkeyBroilerMoveOut>(mFarmTimeZoneHelper, obj_info.StartOfLoadingTick),
                new FeedingLineEmptyTickProperty<TurkeyBroilerMoveOut>(
                    mFarmTimeZoneHelper, obj_info.FeedingLineEmptyTick
                ),
                new AnimalCatcherIdProperty<TurkeyBroilerMoveOut>(mAnimalCatcherManager, obj_info.AnimalCatcherId),
                new ServiceNoProperty<TurkeyBroilerMoveOut>(obj_info.ServiceNo),
                new ReceiptNoProperty<TurkeyBroilerMoveOut>(obj_info.ReceiptNo),
                new CreatedTimeProperty<TurkeyBroilerMoveOut>(mFarmTimeZoneHelper),
                new ModifiedTimeProperty<TurkeyBroilerMoveOut>(mFarmTimeZoneHelper)
            };

            return property_list;
        }

        public List<TurkeyBroilerMoveOut> GetDataByLocation(DatabaseUnitOfWork readableDb, string locationId)
        {
            // Returns every move-out for one location with the highest activity tick first; a
            // location with no records gives an empty list.
            return GetAllQuery(readableDb)
                .Where(x => x.LocationId == locationId)
                .OrderByDescending(x => x.ActivityTick).ToList();
        }

        public List<TurkeyBroilerMoveOut> GetDataByTickRange(
            DatabaseUnitOfWork readableDb, string locationId, long fromTick, long toTick
        )
        {
            // Both bounds are inclusive: with fromTick 100 and toTick 200, records at exactly 100
            // and 200 are included.
            return GetAllQuery(readableDb)
                .Where(x => x.LocationId == locationId && x.ActivityTick >= fromTick && x.ActivityTick <= toTick)
                .OrderByDescending(x => x.ActivityTick)
                .ToList();
        }

        public int GetTotalMoveOutInRange(
            DatabaseUnitOfWork readableDb, string locationId, long fromTick, long toTick
        )
        {
            // Adds up NumberOfAnimals over the same inclusive range as GetDataByTickRange. The
            // .Value call requires every matching record to have a count set.
            return GetAllQuery(readableDb)
                .Where(x => x.LocationId == locationId && x.ActivityTick >= fromTick && x.ActivityTick <= toTick)
                .Sum(x => x.NumberOfAnimals.Value);
        }

        public override List<ActivityLog> CreateLogFromModel(TurkeyBroilerMoveOut model)
        {
            // Always returns a list with exactly one entry for the given move-out.
            var list = new List<ActivityLog>();

            // RelatedId links the log to the location. Extra stores the animal count as
            // invariant-culture text, so 1500 becomes "1500" whatever the device locale.
            // NumberOfAnimals must be set for .Value to succeed.
            var log = new ActivityLog
            {
                ObjId = model.Id,
                CategoryType = (int) Category,
                ResourceId = ResourceType,
                RelatedId = model.LocationId,
                ActivityTick = model.ActivityTick,
                Extra = model.NumberOfAnimals.Value.ToString(CultureInfo.InvariantCulture),
                FarmId = model.FarmId
            };

            list.Add(log);
            return list;
        }
    }
}
