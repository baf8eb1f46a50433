/*
 * Manages local duck-broiler feed-consumption records on top of
 * BaseProductionDailyInputModelManager. The constructor keeps a SiloManager for the silo property
 * and sets the plugin names and the resource type "duck/feedconsumptions", which matches the API
 * manager's resource id. GetPropertyList describes the record's fields, and GetDataBySilo reads
 * one silo's records with the newest first.
 */
using System.Collections.Generic;
using System.Linq;
using MOB.Common.DB;
using MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.FeedConsumptions.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Data.Sync;
using MILEZO.Shared.Production.FeedConsumption;

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.FeedConsumptions
{
    public class DuckBroilerFeedConsumptionManager : BaseProductionDailyInputModelManager<DuckBroilerFeedConsumption>
    {
        #region Properties

        /// <summary>
        /// In this class it is read only by the SiloIdProperty built in GetPropertyList.
        /// </summary>
        private readonly SiloManager mSiloManager;

        #endregion

        #region Constructors

        public DuckBroilerFeedConsumptionManager(ISyncService dataSyncService, IDatabaseService dbService,
            ApplicationSettings appSettings, FarmTimeZoneHelper farmTimeZoneHelper,
            SiloManager siloManager) : base(
            dbService, dataSyncService, appSettings, farmTimeZoneHelper)
        {
            mSiloManager = siloManager;

            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";
            ResourceType = "duck/feedconsumptions";
        }

        #endregion


        /// <summary>
        /// Builds a new list on each call. One FeedConsumptionObjectInfo supplies the per-field
        /// arguments, the time-based properties get the farm time-zone helper, and the total
        /// property gets the app settings.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            var info = new FeedConsumptionObjectInfo();

            return new List<IObjProperty>
            {
                new IdProperty<DuckBroilerFeedConsumption>(),
                new ActivityTickProperty<DuckBroilerFeedConsumption>(mFarmTimeZoneHelper, info.ActivityTick),
                new SiloIdProperty<DuckBroilerFeedConsumption>(mSiloManager, info.SiloId),
                new FeedConsumptionTotalProperty<DuckBroilerFeedConsumption>(mAppSettings, info.TotalFeedConsumption),
                new SourceTypeProperty<DuckBroilerFeedConsumption>(),
                new LocationIdProperty<DuckBroilerFeedConsumption>(),
                new CommentProperty<DuckBroilerFeedConsumption>(info.Comment),
                new ModifiedTimeProperty<DuckBroilerFeedConsumption>(mFarmTimeZoneHelper),
                new CreatedTimeProperty<DuckBroilerFeedConsumption>(mFarmTimeZoneHelper)
            };
        }

        #region Methods

        public List<DuckBroilerFeedConsumption> GetDataBySilo(DatabaseUnitOfWork readableDb, string siloId)
        {
            // Matches SiloId exactly and sorts by ActivityTick in descending order, so the latest
            // entry comes first. A silo with no records yields an empty list.
            return GetAllQuery(readableDb).Where(x => x.SiloId == siloId)
                 .OrderByDescending(x => x.ActivityTick) // 倒排日期
                 .ToList();
        }

        #endregion
    }
}
