/*
 * Manages locally stored oil suppliers, each tied to a farm. The base class supplies the generic
 * create, update, delete and query operations. This class sets the plugin and resource
 * identifiers, builds the editable property list, and ties each operation to a farm. Each
 * BySelectedFarm method reads the selected farm from the application settings on every call and
 * passes it to the base as the farm context. DeleteAllByContext clears one farm's suppliers from
 * both the main and the merged database.
 */
using System.Collections.Generic;
using MOB.Common.DB;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Masterdata.OilSuppliers.Property;
using SQLite;
using MILEZO.MOB.Data.Countries;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Farms;
using System.Linq;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Masterdata.OilSuppliers
{
	public class OilSupplierManager : BaseLocalChangesModelManager<OilSupplier>, IFarmContextModelManager<OilSupplier>
	{
		private readonly ApplicationSettings mAppSettings;
		private readonly FarmManager mFarmManager;
		private readonly CountryManager mCountryManager;
		private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

		public OilSupplierManager(ISyncService dataSyncService, IDatabaseService dbService,
	 FarmManager farmManager,
	 CountryManager countryManager,
	 FarmTimeZoneHelper farmTimeZoneHelper,
	 ApplicationSettings appSettings)
	 : base(dataSyncService, dbService)
		{
			mDbService = dbService;
			mAppSettings = appSettings;
            mFarmManager = farmManager;
            this.mCountryManager = countryManager;
            this.mFarmTimeZoneHelper = farmTimeZoneHelper;

			// Identifiers held on the base class for this entity type; they are set once here and
			// never changed elsewhere in this class.
			PluginType = "MasterDataCore";
			UiPluginType = "MasterDataCore";
			ResourceType = "masterdata/oilsuppliers";
		}
		/// <summary>
		/// Builds a new list of new property objects on every call, so callers never share property
		/// instances; the farm, country and time properties receive the managers and helper they
		/// need.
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
		/// Narrows the base query to rows whose FarmId equals the selected farm; rows of other
		/// farms stay in the table but are not returned.
		/// </summary>
		public TableQuery<OilSupplier> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
		{
			return GetAllQuery(readableDb).Where(x => x.FarmId == mAppSettings.SelectedFarm);
		}
		public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
		{
			return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
		}
		public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, OilSupplier model)
		{
			return Create(writableDb, mAppSettings.SelectedFarm, model);
		}
		public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<OilSupplier> models)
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
		public List<MasterChangeInfo> DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, List<string> objIdList)
		{
			return Delete(writableDb, mAppSettings.SelectedFarm, objIdList);
		}
		/// <summary>
		/// Deletes by FarmId through both the main and the merged connection and returns the total
		/// removed: 3 rows in the main and 2 in the merged database return 5.
		/// </summary>
		public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
		{
			return writableDb.Db.Connection.Table<OilSupplier>().Delete(x => x.FarmId == contextId) +
			writableDb.MergedDb.Connection.Table<OilSupplier>().Delete(x => x.FarmId == contextId);

		}
	}
}
