/*
 * Stores and edits PowerService rows locally, with the currently selected farm as the default
 * context. The BySelectedFarm methods read ApplicationSettings.SelectedFarm at call time and
 * forward it to the inherited Create, Update and Delete methods. GetPropertyList builds the
 * property objects that describe and edit each field. DeleteAllByContext removes a farm's rows
 * directly from both the main and merged databases.
 */
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Countries;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Masterdata.PowerServices.Property;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.Masterdata.PowerServices
{
	public class PowerServiceManager : BaseLocalChangesModelManager<PowerService>, IFarmContextModelManager<PowerService>
	{
		/// <summary>
		/// SelectedFarm is read on every call rather than cached, so each call acts on whatever
		/// farm is selected at that moment.
		/// </summary>
		private readonly ApplicationSettings mAppSettings;

		private readonly FarmManager mFarmManager;
		private readonly CountryManager mCountryManager;
		private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

		public PowerServiceManager(
			ISyncService dataSyncService, IDatabaseService dbService, FarmManager farmManager,
			CountryManager countryManager, FarmTimeZoneHelper farmTimeZoneHelper, ApplicationSettings appSettings) : base(dataSyncService, dbService)
		{
			mDbService = dbService;
			mAppSettings = appSettings;
			mFarmManager = farmManager;
			mCountryManager = countryManager;
			mFarmTimeZoneHelper = farmTimeZoneHelper;
            // ResourceType uses the same "masterdata/powerservices" string as
            // PowerServiceApiManager and BasePowerServiceProperty.ResourceId.
            PluginType = "MasterDataCore";
			UiPluginType = "MasterDataCore";
            ResourceType = "masterdata/powerservices";
		}

        /// <summary>
        /// Builds new property instances on every call, so callers never share bound state. FarmId,
        /// Country and the two time properties get the injected managers or helper they need. The
        /// Id, FarmId and CreatedTime properties hide themselves by setting Visible to false.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            return new List<IObjProperty>
            {
                new IdProperty(),

                new NameProperty(),

                new FarmIdProperty(mFarmManager),
                new StreetProperty(),
                new CityProperty(),
                new RegionProperty(),
                new PostalCodeProperty(),
                new CountryProperty(mCountryManager),
                new ContactPersonProperty(),
                new PhoneProperty(),
                new FaxProperty(),
                new EmailProperty(),
                
                new CreatedTimeProperty(mFarmTimeZoneHelper),
                new ModifiedTimeProperty(mFarmTimeZoneHelper),
            };
        }

		/// <summary>
		/// Narrows GetAllQuery to rows whose FarmId equals the selected farm. The result is still a
		/// deferred TableQuery that callers can filter further.
		/// </summary>
		public SQLite.TableQuery<PowerService> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
		{
			return GetAllQuery(readableDb)
				.Where(x => x.FarmId == mAppSettings.SelectedFarm);
		}

		/// <summary>
		/// Each BySelectedFarm overload only supplies SelectedFarm as the farm argument to the
		/// matching inherited method.
		/// </summary>
		public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
		{
			return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
		}

		public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, PowerService model)
		{
            return Create(writableDb, mAppSettings.SelectedFarm, model);
		}

		public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<PowerService> models)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, models);
        }

		public MasterChangeInfo UpdateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
		{
			return Update(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
		}

		public MasterChangeInfo DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, string objId)
		{
			return Delete(writableDb, mAppSettings.SelectedFarm, objId);
		}

        /// <summary>
        /// Returns one MasterChangeInfo per id, from the inherited list overload of Delete.
        /// </summary>
        public List<MasterChangeInfo> DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, List<string> objIdList)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objIdList);
        }

        /// <summary>
        /// Deletes straight through the connections and returns only the row count, with no
        /// MasterChangeInfo. For example, 3 matching rows in Db and 2 in MergedDb return 5.
        /// </summary>
        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            return
               writableDb.Db.Connection.Table<PowerService>().Delete(x => x.FarmId == contextId) +
               writableDb.MergedDb.Connection.Table<PowerService>().Delete(x => x.FarmId == contextId);
        }
    }
}
