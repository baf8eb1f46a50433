/*
 * Model manager for local feed-consumption records, extending the daily-input base manager.
 * Besides the base dependencies it keeps a SiloManager, which the silo property receives.
 * GetPropertyList returns field descriptors built from a FeedConsumptionObjectInfo, and
 * GetDataBySilo queries stored records for one silo.
 */
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.FeedConsumptions.Properties;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Data.Sync;
using MILEZO.Shared.Production.FeedConsumption;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.FeedConsumptions
{
    public class LayerCommercialFeedConsumptionManager
        : BaseProductionDailyInputModelManager<LayerCommercialFeedConsumption>
    {
        private readonly SiloManager mSiloManager;

        public LayerCommercialFeedConsumptionManager(
            ISyncService dataSyncService,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            FarmTimeZoneHelper farmTimeZoneHelper,
            SiloManager siloManager)
            : base(dbService, dataSyncService, appSettings, farmTimeZoneHelper)
        {
            mSiloManager = siloManager;

            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";
            // This matches the resource string given to the feed-consumption API manager's base
            // constructor.
            ResourceType = "layercommercial/feedconsumptions";
        }

        public override List<IObjProperty> GetPropertyList()
        {
            var def = new FeedConsumptionObjectInfo();
            
            return new List<IObjProperty>
            {
                new IdProperty<LayerCommercialFeedConsumption>(),
                new ActivityTickProperty<LayerCommercialFeedConsumption>(mFarmTimeZoneHelper, def.ActivityTick),
                new SiloIdProperty<LayerCommercialFeedConsumption>(mSiloManager, def.SiloId),
                new FeedConsumptionTotalProperty<LayerCommercialFeedConsumption>(mAppSettings, def.TotalFeedConsumption),
                new SourceTypeProperty<LayerCommercialFeedConsumption>(),
                new LocationIdProperty<LayerCommercialFeedConsumption>(),
                new CommentProperty<LayerCommercialFeedConsumption>(def.Comment),
                new ModifiedTimeProperty<LayerCommercialFeedConsumption>(mFarmTimeZoneHelper),
                new CreatedTimeProperty<LayerCommercialFeedConsumption>(mFarmTimeZoneHelper)
            };
        }

        /// <summary>
        /// Returns every stored record whose SiloId exactly equals siloId, newest activity tick
        /// first, and a silo with no records yields an empty list. For example, ticks 100, 300 and
        /// 200 come back as 300, 200, 100.
        /// </summary>
        public List<LayerCommercialFeedConsumption> GetDataBySilo(DatabaseUnitOfWork readableDb, string siloId)
        {
            return GetAllQuery(readableDb)
                   .Where(x => x.SiloId == siloId)
                   .OrderByDescending(x => x.ActivityTick).ToList();
        }
    }
}
