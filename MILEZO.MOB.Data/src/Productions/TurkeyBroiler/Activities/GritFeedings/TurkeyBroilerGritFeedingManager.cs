/*
 * Model manager for grit feedings. The constructor tags it with its plugin, resource type and
 * turkey-broiler category. GetPropertyList assembles the editable properties from
 * TurkeyGritFeedingObjectInfo metadata, and CreateLogFromModel turns a feeding into one activity
 * log entry keyed to its location.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web;
using MILEZO.MOB.Data.Logs;
using System.Collections.Generic;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.GritFeedings.Properties;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Sync;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.GritFeedings
{
    public class TurkeyBroilerGritFeedingManager : BaseActivityModelManager<TurkeyBroilerGritFeeding>
    {
        public TurkeyBroilerGritFeedingManager(ISyncService dataSyncService, IDatabaseService dbService, ApplicationSettings appSettings, FarmTimeZoneHelper farmTimeZoneHelper)
        : base(dataSyncService, dbService, appSettings, farmTimeZoneHelper)
        {
            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";
            // Same resource path that the API manager is constructed with; the log entries below
            // carry it as ResourceId.
            ResourceType = "turkey/gritfeedings";
            Category = ActivityCategory.TurkeyBroiler;
        }

        public override List<IObjProperty> GetPropertyList()
        {
            // One metadata instance supplies the required flags and ranges for every property
            // built below, and the list is returned in this order.
            var tempVar = new TurkeyGritFeedingObjectInfo();
            return new List<IObjProperty>
            {
                new IdProperty<TurkeyBroilerGritFeeding>(),

                new LocationIdProperty(tempVar.LocationId),
                new ActivityTickProperty(mFarmTimeZoneHelper, tempVar.ActivityTick),
                new AmountPerBirdProperty(mAppSettings, tempVar.Amount),
                new GranularityProperty(mAppSettings, tempVar.Granularity),

                new CreatedTimeProperty<TurkeyBroilerGritFeeding>(mFarmTimeZoneHelper),
                new ModifiedTimeProperty<TurkeyBroilerGritFeeding>(mFarmTimeZoneHelper),
            };
        }

        public override List<ActivityLog> CreateLogFromModel(TurkeyBroilerGritFeeding model)
        {
            var list = new List<ActivityLog>();

            // RelatedId carries the location id, and ActivityTick is copied as is, null included.
            var log = new ActivityLog()
            {
                ObjId = model.Id,
                CategoryType = (int)Category,
                ResourceId = ResourceType,
                RelatedId = model.LocationId,
                ActivityTick = model.ActivityTick,
                FarmId = model.FarmId,
            };

            list.Add(log);
            return list;
        }
    }
}
