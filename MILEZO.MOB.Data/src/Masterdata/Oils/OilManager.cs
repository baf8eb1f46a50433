/*
 * Manages locally stored oils, each tied to a farm. The base class supplies the generic create,
 * update, delete and query operations. This class sets the plugin and resource identifiers, builds
 * a property list of id, name, farm, description and the two timestamps, and ties each operation
 * to a farm. Each BySelectedFarm method reads the selected farm from the settings on every call,
 * so a change of selection applies to the next call. DeleteAllByContext clears one farm's oils
 * from both the main and the merged database.
 */
using System.Collections.Generic;
using MOB.Common.DB;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using SQLite;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Settings;
using System.Linq;
using MILEZO.MOB.Data.Masterdata.Oils.Property;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Masterdata.Oils
{
    public class OilManager : BaseLocalChangesModelManager<Oil>, IFarmContextModelManager<Oil>
    {
        private readonly ApplicationSettings mAppSettings;
        private readonly FarmManager mFarmManager;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        public OilManager(ISyncService dataSyncService,IDatabaseService dbService,
                           FarmManager farmManager,
                           FarmTimeZoneHelper farmTimeZoneHelper,
                           ApplicationSettings appSettings)
		:base(dataSyncService,dbService)
        {
           
            mAppSettings = appSettings;
            mFarmManager = farmManager;
            mFarmTimeZoneHelper = farmTimeZoneHelper;

            // Identifiers held on the base class for this entity type; they are set once here and
            // not changed elsewhere in this class.
            PluginType = "MasterDataCore";
			UiPluginType = "MasterDataCore";
			ResourceType = "masterdata/oils";
		}

		/// <summary>
		/// Returns new property instances on every call; the farm property receives the farm
		/// manager, and both time properties receive the time-zone helper.
		/// </summary>
		public override List<IObjProperty> GetPropertyList()
		{
			return new List<IObjProperty>
			{
				new IdProperty(),
				new NameProperty(),
				new FarmIdProperty(mFarmManager),
				new DescriptionProperty(),	
				new CreatedTimeProperty(mFarmTimeZoneHelper),
                new ModifiedTimeProperty(mFarmTimeZoneHelper),

			};
		}

		/// <summary>
		/// Narrows the base query to oils whose FarmId equals the selected farm.
		/// </summary>
		public TableQuery<Oil> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
		{
			return GetAllQuery(readableDb).Where(x => x.FarmId == mAppSettings.SelectedFarm);
		}

		public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
		{
			return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
		}

		public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, Oil model)
		{
			return Create(writableDb, mAppSettings.SelectedFarm, model);
		}
		public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<Oil> models)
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
		/// Sums the rows deleted from the main and the merged tables: 4 in one and 1 in the other
		/// return 5.
		/// </summary>
		public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
		{
			return writableDb.Db.Connection.Table<Oil>().Delete(x => x.FarmId == contextId)+
			writableDb.MergedDb.Connection.Table<Oil>().Delete(x => x.FarmId == contextId);
		}
	}
}
