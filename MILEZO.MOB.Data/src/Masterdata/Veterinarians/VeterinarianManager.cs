/*
 * Manages veterinarian records scoped to a farm. It supplies the property list used to edit a
 * record and wraps the inherited create, update, delete and query operations so they use the farm
 * selected in application settings. Each BySelectedFarm method reads SelectedFarm when called, so
 * changing the selection affects later calls. DeleteAllByContext removes a farm's rows from both
 * the main and the merged database.
 */
using MILEZO.MOB.Data.Countries;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Masterdata.Veterinarians.Property;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.DB;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MILEZO.MOB.Data.Masterdata.Veterinarians
{
    public class VeterinarianManager : BaseLocalChangesModelManager<Veterinarian>, IFarmContextModelManager<Veterinarian>
    {
        private readonly ApplicationSettings mAppSettings;
        private readonly FarmManager mFarmManager;
        private readonly CountryManager mCountryManager;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        public VeterinarianManager(ISyncService dataSyncService, IDatabaseService dbService,
            ApplicationSettings appSettings, FarmManager farmManager, CountryManager countryManager,
            FarmTimeZoneHelper farmTimeZoneHelper) :
            base(dataSyncService, dbService)
        {
            mAppSettings = appSettings;
            mFarmManager = farmManager;
            mCountryManager = countryManager;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
            // The plugin and resource identifiers are stored on inherited members, where the base
            // class uses them.
            PluginType = "MasterDataCore";
            UiPluginType = "MasterDataCore";
            ResourceType = "masterdata/veterinarians";
        }

        /// <summary>
        /// Creates new property instances on every call, so separate lists never share property
        /// objects. Reference properties receive the country and farm managers, and the two time
        /// properties receive the time-zone helper.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            return new List<IObjProperty>()
            {
                new IdProperty(),
                new NameProperty(),
                new StreetProperty(),
                new CityProperty(),
                new RegionProperty(),
                new PostalCodeProperty(),
                new CountryProperty(mCountryManager),
                new ContactPersonProperty(),
                new PhoneProperty(),
                new EmailProperty(),
                new FaxProperty(),
                new FarmIdProperty(mFarmManager),
                new CreatedTimeProperty(mFarmTimeZoneHelper),
                new ModifiedTimeProperty(mFarmTimeZoneHelper),
            };
        }

        public string GetFirstIdIfOnlyOneData(DatabaseUnitOfWork readableDb)
        {
            // Builds and runs the farm-filtered query twice, once to count and once to fetch. The
            // first Id is returned only when the selected farm has exactly one veterinarian. With
            // zero, or with two or more, the result is null.
            return GetDataQueryBySelectedFarm(readableDb).Count() == 1
                ? GetDataQueryBySelectedFarm(readableDb).First().Id
                : null;
        }

        public TableQuery<Veterinarian> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            // The returned query matches only rows whose FarmId equals the selected farm string,
            // and it runs only when enumerated.
            return GetAllQuery(readableDb).Where((x) => x.FarmId == mAppSettings.SelectedFarm);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb,
           string objId, List<IObjProperty> propertyList)
        {
            // This wrapper and those below pass SelectedFarm as the farm id to the inherited
            // operation, so they act on whichever farm is selected at the moment of the call.
            return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, Veterinarian model)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, model);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<Veterinarian> models)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, models);
        }

        public MasterChangeInfo UpdateBySelectedFarm(DatabaseUnitOfWork writableDb,
             string objId, List<IObjProperty> propertyList)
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

        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            // Deletes matching rows from the main and merged connections separately and returns
            // the sum. For example, 3 rows in one and 2 in the other returns 5.
            return writableDb.Db.Connection.Table<Veterinarian>().Delete((x) => x.FarmId == contextId)
                + writableDb.MergedDb.Connection.Table<Veterinarian>().Delete((x) => x.FarmId == contextId);
        }
    }
}
