/*
 * Manages locally stored animal suppliers for the current farm. Most helpers read the selected
 * farm id from ApplicationSettings and pass it into the base Create, Update and Delete methods,
 * which return change info. GetPropertyList supplies the editable and display property wrappers,
 * handing each the farm, country or time zone service it needs. DeleteAllByContext clears one
 * farm's suppliers from both the main and the merged database.
 */
using System.Collections.Generic;
using System.Linq;
using MOB.Common.DB;
using SQLite;
using MILEZO.MOB.Api;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Masterdata.AnimalSuppliers.Property;
using MILEZO.MOB.Data.Countries;

namespace MILEZO.MOB.Data.Masterdata.AnimalSuppliers
{
    public class AnimalSupplierManager : BaseLocalChangesModelManager<AnimalSupplier>, IFarmContextModelManager<AnimalSupplier>
	{
		private readonly ApplicationSettings mAppSettings;
		private readonly FarmManager mFarmManager;
		private readonly CountryManager mCountryManager;
		private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

		public AnimalSupplierManager(ISyncService dataSyncService, IDatabaseService dbService, FarmManager farmManager, CountryManager countryManager, FarmTimeZoneHelper farmTimeZoneHelper, ApplicationSettings appSettings)
			: base(dataSyncService, dbService)
		{
			// mDbService is not declared here; it is the inherited field, set to the same service
			// that is passed to the base constructor.
			mDbService = dbService;
			mAppSettings = appSettings;
			mFarmManager = farmManager;
			mCountryManager = countryManager;
			mFarmTimeZoneHelper = farmTimeZoneHelper;


			PluginType = "MasterDataCore";
			UiPluginType = "MasterDataCore";
			// This matches the resource id used by the API manager and by
			// BaseAnimalSupplierProperty.
			ResourceType = "masterdata/animalsuppliers";
		}

		/// <summary>
		/// A new list of 15 wrappers is built on each call, so callers never share property
		/// instances. Order in the list is the order callers receive.
		/// </summary>
		public override List<IObjProperty> GetPropertyList()
			{
				var list = new List<IObjProperty>()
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
					new VvvoNumberProperty(),
					new CreatedTimeProperty(mFarmTimeZoneHelper),
					new ModifiedTimeProperty(mFarmTimeZoneHelper)
				};

				return list;
			}

		/// <summary>
		/// Narrows the base query to rows whose FarmId equals the selected farm in application
		/// settings.
		/// </summary>
		public TableQuery<AnimalSupplier> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
		{
			return GetAllQuery(readableDb)
				.Where(x => x.FarmId == mAppSettings.SelectedFarm);
		}

		public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
		{
			return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
		}

		public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, AnimalSupplier model)
		{
			return Create(writableDb, mAppSettings.SelectedFarm, model);
		}

		public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<AnimalSupplier> models)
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
		/// Returns one change info per id in objIdList.
		/// </summary>
		public List<MasterChangeInfo> DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, List<string> objIdList)
		{
			return Delete(writableDb, mAppSettings.SelectedFarm, objIdList);
		}

		/// <summary>
		/// Runs a separate delete against the main and the merged connection and adds the two
		/// counts. For example, 3 matching rows in Db and 2 in MergedDb return 5; a farm with no
		/// suppliers returns 0.
		/// </summary>
		public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
		{
			int deleteCount = writableDb.Db.Connection.Table<AnimalSupplier>().Delete(x => x.FarmId == contextId);
			deleteCount += writableDb.MergedDb.Connection.Table<AnimalSupplier>().Delete(x => x.FarmId == contextId);

			return deleteCount;
		}

	}
}
