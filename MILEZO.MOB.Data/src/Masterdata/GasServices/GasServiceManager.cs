/*
 * Manages locally stored gas service records with local change tracking, and scopes reads,
 * creates, updates and deletes to the farm selected in the application settings. Each
 * selected-farm method reads SelectedFarm when it is called and passes it to the base manager's
 * farm-aware Create, Update or Delete. The property list defines the fields that can be edited and
 * shown, and the farm, country and time-zone helpers are injected into the properties that need
 * them. DeleteAllByContext bypasses change tracking and removes one farm's rows directly from both
 * connections.
 */
using MILEZO.MOB.Data.Countries;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Masterdata.GasServices.Property;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.DB;
using SQLite;
using System.Collections.Generic;
using System.Linq;

namespace MILEZO.MOB.Data.Masterdata.GasServices
{
    public class GasServiceManager
        : BaseLocalChangesModelManager<GasService>,
            IFarmContextModelManager<GasService>
    {
      /// <summary>
      /// Supplies SelectedFarm, which is read on every call, so a change of farm takes effect
      /// without rebuilding the manager.
      /// </summary>
      private readonly ApplicationSettings mAppSettings;
      private readonly FarmManager mFarmManager;
      private readonly CountryManager mCountryManager;
      private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

      #region Property-Methods

      public GasServiceManager(ISyncService dataSyncService, IDatabaseService dbService,
         FarmManager farmManager, CountryManager countryManager,
         FarmTimeZoneHelper farmTimeZoneHelper, ApplicationSettings appSettings)
        : base(dataSyncService, dbService)
      {
        mDbService = dbService;
        mAppSettings = appSettings;
        mFarmManager = farmManager;
        mCountryManager = countryManager;
        mFarmTimeZoneHelper = farmTimeZoneHelper;

        // These identifiers tie the manager to the master-data plugin and to the gasservices
        // resource path.
        PluginType = "MasterDataCore";
        UiPluginType = "MasterDataCore";
        ResourceType = "masterdata/gasservices";
      }

      /// <summary>
      /// Creates new property instances on each call, so every caller gets its own objects to bind
      /// and edit. The list is returned in the order shown.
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

      #endregion

      #region Read/Select

      public TableQuery<GasService> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
      {
        // Returns a query that has not yet run, narrowed to rows of the selected farm, which
        // callers can refine further.
        return GetAllQuery(readableDb).Where(x => x.FarmId == mAppSettings.SelectedFarm);
      }

      #endregion

      #region Insert

      /// <summary>
      /// Each overload below differs from its base method only in taking the farm argument from
      /// SelectedFarm.
      /// </summary>
      public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId,
          List<IObjProperty> propertyList)
      {
        return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
      }

      public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, GasService model)
      {
        return Create(writableDb, mAppSettings.SelectedFarm, model);
      }

      public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<GasService> models)
      {
        return Create(writableDb, mAppSettings.SelectedFarm, models);
      }

      #endregion

      #region Update

      public MasterChangeInfo UpdateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId,
        List<IObjProperty> propertyList)
      {
        return Update(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
      }

      #endregion

      #region Delete

      public MasterChangeInfo DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, string objId)
      {
        return Delete(writableDb, mAppSettings.SelectedFarm, objId);
      }

      public List<MasterChangeInfo> DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, List<string> objIdList)
      {
        return Delete(writableDb, mAppSettings.SelectedFarm, objIdList);
      }

      public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
      {
        // Deletes the farm's rows from both the local and the merged database and returns the
        // total. For example, 3 local rows and 5 merged rows give 8.
        return
          writableDb.Db.Connection.Table<GasService>().Delete(x => x.FarmId == contextId) +
          writableDb.MergedDb.Connection.Table<GasService>().Delete(x => x.FarmId == contextId);
      }

      #endregion
    }
}
