/*
 * Manages local broiler feed consumption records as daily production inputs on top of
 * BaseProductionDailyInputModelManager. The constructor keeps a SiloManager and sets the plugin
 * and resource type strings that the base class works with. GetPropertyList describes the record's
 * fields as property objects, some of which are handed the time zone helper, the silo manager or
 * the app settings, with per-field arguments drawn from one FeedConsumptionObjectInfo.
 * GetDataBySilo reads one silo's records, newest activity first.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.FeedConsumptions.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Data.Sync;
using MILEZO.Shared.Production.FeedConsumption;
using MOB.Common.DB;
using System.Collections.Generic;
using System.Linq;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.FeedConsumptions
{
    public class ChickenBroilerFeedConsumptionManager
        : BaseProductionDailyInputModelManager<ChickenBroilerFeedConsumption>
    {
        /// <summary>
        /// Used only by SiloIdProperty in GetPropertyList.
        /// </summary>
        SiloManager mSiloManager;
        public ChickenBroilerFeedConsumptionManager(
            ISyncService dataSyncService,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            FarmTimeZoneHelper farmTimeZoneHelper,
            SiloManager siloManager)
            : base(dbService, dataSyncService, appSettings, farmTimeZoneHelper)
        {
            mSiloManager = siloManager;
            // These type strings are set after the base constructor has run, so they are not
            // available to anything that base constructor does.
            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";
            ResourceType = "broiler/feedconsumptions";
        }
        public override List<IObjProperty> GetPropertyList()
        {

            // A single FeedConsumptionObjectInfo supplies the per-field argument for every
            // property here that takes one.
            var feedConsumptionObjectInfo = new FeedConsumptionObjectInfo();
            return new List<IObjProperty>
            {
                new IdProperty<ChickenBroilerFeedConsumption>(),
                new ActivityTickProperty<ChickenBroilerFeedConsumption>(mFarmTimeZoneHelper,feedConsumptionObjectInfo.ActivityTick),
                new SiloIdProperty<ChickenBroilerFeedConsumption>(mSiloManager,feedConsumptionObjectInfo.SiloId),
                new FeedConsumptionTotalProperty<ChickenBroilerFeedConsumption>(mAppSettings,feedConsumptionObjectInfo.TotalFeedConsumption),
                new SourceTypeProperty<ChickenBroilerFeedConsumption>(),
                new LocationIdProperty<ChickenBroilerFeedConsumption>(),
                new CommentProperty<ChickenBroilerFeedConsumption>(feedConsumptionObjectInfo.Comment),
                new ModifiedTimeProperty<ChickenBroilerFeedConsumption>(mFarmTimeZoneHelper),
                new CreatedTimeProperty<ChickenBroilerFeedConsumption>(mFarmTimeZoneHelper),
            };
        }

        /// <summary>
        /// Matches SiloId exactly and sorts by ActivityTick descending, so the latest entry comes
        /// first; an empty list is returned when no record has that silo.
        /// </summary>
        public List<ChickenBroilerFeedConsumption> GetDataBySilo(DatabaseUnitOfWork readableDb, string siloId)
        {
            return GetAllQuery(readableDb)
                .Where(x => x.SiloId == siloId)
                .OrderByDescending(x => x.ActivityTick)
                .ToList();
        }
    }
}
