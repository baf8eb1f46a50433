/*
 * Manages locally stored turkey feed consumption records as daily inputs. The constructor tags the
 * manager with plugin names and the sync resource type, and keeps a SiloManager that the silo
 * property needs. GetPropertyList declares which fields the generic property machinery handles.
 * GetDataBySilo reads one silo's history.
 */
using System.Collections.Generic;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.FeedConsumptions.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Helper;
using MOB.Common.DB;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web;
using MILEZO.MOB.Data.Silos;
using System.Linq;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.FeedConsumptions
{
    public class TurkeyBroilerFeedConsumptionManager : BaseProductionDailyInputModelManager<TurkeyBroilerFeedConsumption>
    {
        private readonly SiloManager mSiloManager;

        /// <summary>
        /// The SiloManager is kept here because GetPropertyList passes it to SiloIdProperty.
        /// </summary>
        public TurkeyBroilerFeedConsumptionManager(ISyncService dataSyncService, IDatabaseService dbService, ApplicationSettings appSettings, FarmTimeZoneHelper farmTimeZoneHelper, SiloManager siloManager) :base(dbService, dataSyncService, appSettings, farmTimeZoneHelper)
        {
            mSiloManager = siloManager;
            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";
            ResourceType = "turkey/feedconsumptions";
        }

        /// <summary>
        /// Builds a new list on every call. TurkeyFeedConsumptionObjectInfo supplies per-field
        /// metadata to the properties that take it, and the time-related ones get the farm time
        /// zone helper.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            var objInfo = new TurkeyFeedConsumptionObjectInfo();

            var propertyList = new List<IObjProperty>
            {
                new IdProperty<TurkeyBroilerFeedConsumption>(),
                new ActivityTickProperty<TurkeyBroilerFeedConsumption>(mFarmTimeZoneHelper,objInfo.ActivityTick),
                new SiloIdProperty<TurkeyBroilerFeedConsumption>(mSiloManager,objInfo.SiloId),
                new FeedConsumptionTotalProperty<TurkeyBroilerFeedConsumption>(mAppSettings, objInfo.TotalFeedConsumption),
                new SourceTypeProperty<TurkeyBroilerFeedConsumption>(),
                new LocationIdProperty<TurkeyBroilerFeedConsumption>(), 
                new CommentProperty<TurkeyBroilerFeedConsumption>(objInfo.Comment),     
                new ModifiedTimeProperty<TurkeyBroilerFeedConsumption>(mFarmTimeZoneHelper),
                new CreatedTimeProperty<TurkeyBroilerFeedConsumption>(mFarmTimeZoneHelper),
            };

            return propertyList;
        }

        public List<TurkeyBroilerFeedConsumption> GetDataBySilo(DatabaseUnitOfWork readableDb, string siloId)
        {
            // Returns the records for the given silo, newest ActivityTick first. A silo id with no
            // records gives an empty list.
            return GetAllQuery(readableDb).Where(x => x.SiloId == siloId).OrderByDescending(x=>x.ActivityTick).ToList();
        }
    }
}
