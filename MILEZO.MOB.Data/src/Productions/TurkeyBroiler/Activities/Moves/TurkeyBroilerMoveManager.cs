/*
 * Manages local turkey move records by describing their editable fields and turning each move into
 * activity log entries. The constructor stores the location and animal-catcher managers and sets
 * the plugin, resource and category identifiers. GetPropertyList passes those managers to the
 * target-location and catcher-id properties, and it reads field metadata from a
 * TurkeyMoveObjectInfo instance. CreateLogFromModel stamps the category and resource identifiers
 * onto every log entry it builds.
 */
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Logs;
using MILEZO.MOB.Data.Masterdata.AnimalCatcher;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Activities.Moves.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web;
using MOB.Common.DB;
using System.Collections.Generic;
using System.Globalization;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Moves
{
    /// <summary>
    /// Manages local moves and their activity log entries.
    /// </summary>
    public class TurkeyBroilerMoveManager : 
        BaseActivityModelManager<TurkeyBroilerMove>
    {
        /// <summary>
        /// Used only by the target-location property in GetPropertyList, where it is limited to
        /// turkey production.
        /// </summary>
        private readonly LocationManager mLocationManager;
        /// <summary>
        /// Passed to the animal-catcher id property, which is bound to the supporting service id
        /// metadata.
        /// </summary>
        private readonly AnimalCatcherManager mAnimalCatcherManager;

        public TurkeyBroilerMoveManager(
            ISyncService dataSyncService,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            Helper.FarmTimeZoneHelper farmTimeZoneHelper,
            LocationManager locationManager,
            AnimalCatcherManager animalCatcherManager) 
            : base(dataSyncService, dbService, appSettings, farmTimeZoneHelper)
        {
            mLocationManager = locationManager;
            mAnimalCatcherManager = animalCatcherManager;

            // ResourceType must match the sync resource id used by the API manager.
            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";
            ResourceType = "turkey/moves";
            // CreateLogFromModel casts Category to int and stores it as each log entry's
            // CategoryType.
            Category = ActivityCategory.TurkeyBroiler;
        }

        public override List<IObjProperty> GetPropertyList()
        {
            // A new metadata object is created on each call and supplies the metadata each
            // property is built from.
            var metaObj = new TurkeyMoveObjectInfo();
            // The order of this list is the order the fields are exposed.
            return new List<IObjProperty>
            {
                new IdProperty<TurkeyBroilerMove>(),
                new LocationIdProperty<TurkeyBroilerMove>(metaObj.LocationId),
                new MoveInIdProperty<TurkeyBroilerMove>(metaObj.MoveInId),
                new ActivityTickProperty<TurkeyBroilerMove>(mFarmTimeZoneHelper,metaObj.ActivityTick),
                new TargetLocationProperty<TurkeyBroilerMove>(mLocationManager,metaObj.TargetLocationId, ProductionType.Turkey),
                new GenderProperty<TurkeyBroilerMove>(metaObj.Gender),
                new NumberOfAnimalsProperty<TurkeyBroilerMove>(metaObj.NumberOfAnimals),
                new WeightProperty<TurkeyBroilerMove>(mAppSettings,metaObj.MoveWeight),
                new AnimalCatcherIdProperty<TurkeyBroilerMove>(mAnimalCatcherManager,metaObj.SupportingServiceId),
                new ServiceNoProperty<TurkeyBroilerMove>(metaObj.ServiceNo),

                new CreatedTimeProperty<TurkeyBroilerMove>(mFarmTimeZoneHelper),
                new ModifiedTimeProperty<TurkeyBroilerMove>(mFarmTimeZoneHelper),
            };
        }

        /// <summary>
        /// Produces two log entries per move, one for each house, so the move shows in both
        /// histories.
        /// </summary>
        public override List<ActivityLog> CreateLogFromModel(TurkeyBroilerMove model)
        {
            // The first entry is tied to the source location through LocationId.
            var logs = new List<ActivityLog>();
            // Extra holds the head count formatted with the invariant culture, so 1200 is always
            // "1200" whatever the device locale. NumberOfAnimals must be set, because .Value on a
            // null nullable throws.
            var log = new ActivityLog
            {
                ObjId = model.Id,
                CategoryType = (int)Category,
                ResourceId = ResourceType,
                RelatedId = model.LocationId,
                ActivityTick = model.ActivityTick,
                Extra = model.NumberOfAnimals.Value.ToString(CultureInfo.InvariantCulture),
                FarmId = model.FarmId
            };
            logs.Add(log);
            // This entry matches the first except for RelatedId, which points at the target
            // location. Both entries share the move's ObjId.
            ActivityLog targetLog = new ActivityLog
            {
                ObjId = model.Id,
                CategoryType = (int)Category,
                ResourceId = ResourceType,
                RelatedId = model.TargetLocationId,
                ActivityTick = model.ActivityTick,
                Extra = model.NumberOfAnimals.Value.ToString(CultureInfo.InvariantCulture),
                FarmId = model.FarmId
            };
            logs.Add(targetLog);
            // The list always holds exactly two entries, source first and then target. A move
            // whose target equals its source still yields two entries.
            return logs;
        }
    }
}
