/*
 * Configures the activity manager for broiler Campylobacter records. The constructor fixes the
 * plugin types, the resource type and the activity category. GetPropertyList describes the fields
 * a record exposes, and CreateLogFromModel turns a record into activity log entries. The
 * veterinarian manager is used only to build the veterinarian property, and the farm time zone
 * helper feeds the time-based properties.
 */
using System.Collections.Generic;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Production;
using MILEZO.Shared.Production.Campylobacter;
using MILEZO.MOB.Data.Productions.Common.Activities.Campylobacters.Properties;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Masterdata.Veterinarians;
using MILEZO.MOB.Data.Logs;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Campylobacters
{
    public class ChickenBroilerCampylobacterManager : BaseActivityModelManager<ChickenBroilerCampylobacter>
    {
        private readonly VeterinarianManager mVeterinarianManager;

        public ChickenBroilerCampylobacterManager(ISyncService dataSyncService, IDatabaseService dbService, ApplicationSettings appSettings,
            VeterinarianManager veterinarianManager,
            FarmTimeZoneHelper farmTimeZoneHelper) : base(dataSyncService, dbService, appSettings, farmTimeZoneHelper)
        {
            mVeterinarianManager = veterinarianManager;

            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";

            // ResourceType also becomes the ResourceId of every log entry this manager creates.
            ResourceType = "broiler/campylobacters";

            Category = ActivityCategory.ChickenBroiler;          
        }

        public override List<IObjProperty> GetPropertyList()
        {
            // Each call builds new descriptor instances; the id, created-time and modified-time
            // properties take no key from the object info.
            CampylobacterObjectInfo objInfo = new CampylobacterObjectInfo();
            return new List<IObjProperty>()
            {
                new ActivityTickProperty<ChickenBroilerCampylobacter>(mFarmTimeZoneHelper, objInfo.ActivityTick),
                new IdProperty<ChickenBroilerCampylobacter>(),
                new LocationIdProperty<ChickenBroilerCampylobacter>(objInfo.LocationId),
                new VeterinarianIdProperty<ChickenBroilerCampylobacter>(mVeterinarianManager, objInfo.VeterinarianId),
                new DescriptionProperty<ChickenBroilerCampylobacter>(objInfo.Description),
                new CreatedTimeProperty<ChickenBroilerCampylobacter>(mFarmTimeZoneHelper),
                new ModifiedTimeProperty<ChickenBroilerCampylobacter>(mFarmTimeZoneHelper)
            };
        }

        /// <summary>
        /// Returns exactly one log entry per record. The entry links to the record's location
        /// through RelatedId and carries the category as its integer value.
        /// </summary>
        public override List<ActivityLog> CreateLogFromModel(ChickenBroilerCampylobacter model)
        {
            var list = new List<ActivityLog>();
            ActivityLog log = new ActivityLog()
            {
                ObjId = model.Id,
                CategoryType = (int)Category,
                ResourceId = ResourceType,
                RelatedId = model.LocationId,
                ActivityTick = model.ActivityTick,
                FarmId = model.FarmId
            };
            list.Add(log);

            return list;
        }
    }
}
