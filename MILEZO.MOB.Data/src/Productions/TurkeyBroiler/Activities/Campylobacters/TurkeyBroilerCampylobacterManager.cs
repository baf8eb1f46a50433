/*
 * Manages turkey broiler campylobacter activities. It registers them under the
 * turkey/campylobacters resource and the TurkeyBroiler category, lists the properties an activity
 * exposes, and derives activity log entries from a record. The VeterinarianManager passed in is
 * used only to build the veterinarian property. The farm time-zone helper held by the base class
 * feeds the activity-tick and timestamp properties.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Logs;
using MILEZO.MOB.Data.Masterdata.Veterinarians;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Activities.Campylobacters.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web;
using MOB.Common.DB;
using System.Collections.Generic;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Campylobacters
{
    public class TurkeyBroilerCampylobacterManager : BaseActivityModelManager<TurkeyBroilerCampylobacter>
    {

        private readonly VeterinarianManager mVeterinarianManager;

        public TurkeyBroilerCampylobacterManager(
            ISyncService dataSyncService,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            VeterinarianManager veterinarianManager,
            FarmTimeZoneHelper farmTimeZoneHelper
            ) : base(dataSyncService, dbService, appSettings, farmTimeZoneHelper)
        {
            this.mVeterinarianManager = veterinarianManager;
            this.PluginType = "ProductionsCore";
            this.UiPluginType = "ProductionsCore";
            this.ResourceType = "turkey/campylobacters";
            this.Category = ActivityCategory.TurkeyBroiler;
        }

        public override List<IObjProperty> GetPropertyList()
        {
            // A new object info and property list are built on every call, so callers never share
            // instances. Each property reads its settings from the matching field of the object
            // info.
            var objMetadata = new TurkeyCampylobacterObjectInfo();
            return new List<IObjProperty>() {
                new ActivityTickProperty<TurkeyBroilerCampylobacter>(mFarmTimeZoneHelper, objMetadata.ActivityTick),
                new IdProperty<TurkeyBroilerCampylobacter>(),
                new LocationIdProperty<TurkeyBroilerCampylobacter>(objMetadata.LocationId),
                new VeterinarianIdProperty<TurkeyBroilerCampylobacter>(mVeterinarianManager, objMetadata.VeterinarianId),
                new DescriptionProperty<TurkeyBroilerCampylobacter>(objMetadata.Description),
                new CreatedTimeProperty<TurkeyBroilerCampylobacter>(mFarmTimeZoneHelper),
                new ModifiedTimeProperty<TurkeyBroilerCampylobacter>(mFarmTimeZoneHelper),
            };
        }

        /// <summary>
        /// Produces exactly one log per record, linking the activity to its location through
        /// RelatedId. The category is stored as its integer value and ResourceId as the
        /// ResourceType set in the constructor.
        /// </summary>
        public override List<ActivityLog> CreateLogFromModel(TurkeyBroilerCampylobacter model)
        {
            var logs = new List<ActivityLog>();
            var location = new ActivityLog()
            {
                ObjId = model.Id,
                CategoryType = (int)Category,
                ResourceId = ResourceType,
                RelatedId = model.LocationId,
                ActivityTick = model.ActivityTick,
                FarmId = model.FarmId,
            };
            logs.Add(location);
            return logs;
        }
    }
}
