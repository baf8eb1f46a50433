/*
 * Model manager for litter quality records stored under the "turkey/maintainlitterqualities"
 * resource. GetPropertyList builds the editable properties from a metadata subclass declared at
 * the end of this file, which makes Amount required whatever the base metadata says.
 * CreateLogFromModel maps each record to one activity log keyed to its location.
 */
using System.Collections.Generic;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.LitterQualities;
using MILEZO.MOB.Data.Logs;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Productions.Common.Activities.LitterQualities.Properties;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.Shared.Core.Metadata;
using MOB.Common.DB;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Sync;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.LitterQualities
{
    public class TurkeyBroilerLitterQualityManager : BaseActivityModelManager<TurkeyBroilerLitterQuality>
    {
        public TurkeyBroilerLitterQualityManager(ISyncService dataSyncService, IDatabaseService dbService, ApplicationSettings appSettings, FarmTimeZoneHelper farmTimeZoneHelper)
            : base(dataSyncService, dbService, appSettings, farmTimeZoneHelper)
        {
            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";
            ResourceType = "turkey/maintainlitterqualities";
            Category = ActivityCategory.TurkeyBroiler;
        }

        public override List<IObjProperty> GetPropertyList()
        {
            // Uses the subclass rather than TurkeyMaintainLitterQualityObjectInfo directly, so the
            // Amount property built below always carries a required flag.
            var tempVar = new TurkeyBroilerLitterQualityObjectInfoExtensions();

            return new List<IObjProperty>
            {
                new IdProperty<TurkeyBroilerLitterQuality>(),

                new LocationIdProperty<TurkeyBroilerLitterQuality>(tempVar.LocationId),
                new ActivityTickProperty<TurkeyBroilerLitterQuality>(mFarmTimeZoneHelper, tempVar.ActivityTick),

                new AmountProperty<TurkeyBroilerLitterQuality>(mAppSettings, tempVar.Amount),

                new CreatedTimeProperty<TurkeyBroilerLitterQuality>(mFarmTimeZoneHelper),
                new ModifiedTimeProperty<TurkeyBroilerLitterQuality>(mFarmTimeZoneHelper),
            };
        }

        /// <summary>
        /// Returns a one-element list whose RelatedId is the location id and whose ActivityTick,
        /// possibly null, is copied as is.
        /// </summary>
        public override List<ActivityLog> CreateLogFromModel(TurkeyBroilerLitterQuality model)
        {
            var list = new List<ActivityLog>();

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

    /// <summary>
    /// Overrides only Amount; every other metadata value comes unchanged from
    /// TurkeyMaintainLitterQualityObjectInfo.
    /// </summary>
    public class TurkeyBroilerLitterQualityObjectInfoExtensions : TurkeyMaintainLitterQualityObjectInfo
    {
        public override NumericPropMetadata Amount
        {
            get
            {
                // Required is set on every read, so the returned metadata is required whether or
                // not the base getter hands out a fresh object each time.
                var original = base.Amount;
                original.Required = true;
                return original;
            }
        }
    }
}
