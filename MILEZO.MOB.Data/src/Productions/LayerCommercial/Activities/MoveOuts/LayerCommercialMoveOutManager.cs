/*
 * Manages layer-commercial move-out records on top of BaseActivityModelManager. The constructor
 * fixes the plugin names, resource path and activity category. GetPropertyList describes the
 * record's fields. The query methods read move-outs of one location from a readable database unit
 * of work, and CreateLogFromModel turns a move-out into an activity log entry. The animal catcher
 * manager is held only so it can be handed to the catcher property.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Logs;
using MILEZO.MOB.Data.Masterdata.AnimalCatcher;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Activities.MoveOuts.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.Shared.Production;
using MILEZO.Shared.Production.MoveOut;
using MOB.Common;
using MOB.Common.DB;
using System.Collections.Generic;
using System.Linq;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Activities.MoveOuts
{
    public class LayerCommercialMoveOutManager : BaseActivityModelManager<LayerCommercialMoveOut>
    {
        private readonly AnimalCatcherManager mAnimalCatcherManager;

        public LayerCommercialMoveOutManager(ISyncService dataSyncService, IDatabaseService dbService, ApplicationSettings appSettings, FarmTimeZoneHelper farmTimeZoneHelper, AnimalCatcherManager animalCatcherManager) : base(dataSyncService, dbService, appSettings, farmTimeZoneHelper)
        {
            this.mAnimalCatcherManager = animalCatcherManager;
            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";
            // ResourceType is reused as the ResourceId of every activity log this manager creates.
            ResourceType = "layercommercial/moveouts";
            Category = ActivityCategory.LayerCommercial;
        }

        /// <summary>
        /// Only the catcher property needs the catcher manager, and the date and time properties
        /// take mFarmTimeZoneHelper; TotalBirdProperty gets no object-info field, matching the
        /// Ignore-marked TotalBird that is not stored.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            var objInfo = new MoveOutObjectInfo();
            return new List<IObjProperty>
               {
                   new IdProperty<LayerCommercialMoveOut>(),
                   new LocationIdProperty<LayerCommercialMoveOut>(objInfo.LocationId),
                   new MoveInIdProperty<LayerCommercialMoveOut>(objInfo.MoveInId),
                   new MoveOutDateProperty<LayerCommercialMoveOut>(mFarmTimeZoneHelper, objInfo.ActivityTick),
                   new TotalBirdProperty<LayerCommercialMoveOut>(),
                   new NumberOfAnimalsProperty<LayerCommercialMoveOut>(objInfo.NumberOfAnimals),
                   new StartOfLoadingTickProperty<LayerCommercialMoveOut>(mFarmTimeZoneHelper, objInfo.StartOfLoadingTick),
                   new FeedingLineEmptyTickProperty<LayerCommercialMoveOut>(mFarmTimeZoneHelper, objInfo.FeedingLineEmptyTick),
                   new AnimalCatcherIdProperty<LayerCommercialMoveOut>(mAnimalCatcherManager, objInfo.AnimalCatcherId),
                   new ServiceNoProperty<LayerCommercialMoveOut>(objInfo.ServiceNo),
                   new ReceiptNoProperty<LayerCommercialMoveOut>(objInfo.ReceiptNo),
                   new CreatedTimeProperty<LayerCommercialMoveOut>(mFarmTimeZoneHelper),
                   new ModifiedTimeProperty<LayerCommercialMoveOut>(mFarmTimeZoneHelper),

               };
        }

        /// <summary>
        /// Newest first: results are sorted by ActivityTick descending.
        /// </summary>
        public List<LayerCommercialMoveOut> GetDataByLocation(DatabaseUnitOfWork readableDb, string locationId)
        {
            return GetAllQuery(readableDb)
                .Where(x => x.LocationId == locationId)
                .OrderByDescending(x => x.ActivityTick)
                .ToList();
        }

        /// <summary>
        /// Both ends are inclusive: with fromTick 100 and toTick 200, move-outs at tick 100 and at
        /// tick 200 are both returned, newest first.
        /// </summary>
        public List<LayerCommercialMoveOut> GetDataByTickRange(DatabaseUnitOfWork readableDb, string locationId, long fromTick, long toTick)
        {
            return GetAllQuery(readableDb)
                .Where(x => x.LocationId == locationId && x.ActivityTick >= fromTick && x.ActivityTick <= toTick)
                .OrderByDescending(x => x.ActivityTick)
                .ToList();
        }

        /// <summary>
        /// Uses the same inclusive range as GetDataByTickRange but adds up NumberOfAnimals; it
        /// reads .Value on each matching record, so every move-out in range needs a count set.
        /// </summary>
        public int GetTotalMoveOutInRange(DatabaseUnitOfWork readableDb, string locationId, long fromTick, long toTick)
        {
            return GetAllQuery(readableDb)
                .Where(x => x.LocationId == locationId && x.ActivityTick >= fromTick && x.ActivityTick <= toTick)
                .Sum(x => x.NumberOfAnimals.Value);
        }

        /// <summary>
        /// Builds exactly one log entry per move-out, tied to its location through RelatedId.
        /// </summary>
        public override List<ActivityLog> CreateLogFromModel(LayerCommercialMoveOut model)
        {
            var resultList = new List<ActivityLog>();
            var activityLog = new ActivityLog
            {
                ObjId = model.Id,
                CategoryType = (int)Category,
                ResourceId = ResourceType,
                RelatedId = model.LocationId,
                ActivityTick = model.ActivityTick,
                Extra = model.NumberOfAnimals.Value.ToString(System.Globalization.CultureInfo.InvariantCulture),
                FarmId = model.FarmId
            };
            resultList.Add(activityLog);
            return resultList;
        }
    }
}
