/*
 * Manages local animal catcher records that keep local changes for sync, and exposes them to the
 * generic property editor. GetPropertyList builds the editable field set. The BySelectedFarm
 * methods forward to the base Create, Update and Delete using the farm currently selected in
 * ApplicationSettings. DeleteAllByContext clears one farm's rows outright. The farm, country and
 * time-zone helpers are needed only to build properties that look up farms and countries or handle
 * times.
 */
using MILEZO.MOB.Data.Countries;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Logs;
using MILEZO.MOB.Data.Masterdata.AnimalCatcher.Property;
using MILEZO.MOB.Data.Masterdata.AnimalSuppliers;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.Shared.Plugins.Main.AnimalCatcher;
using MOB.Common.DB;
using MOB.Common.Helper;
using SQLite;
using System.Collections.Generic;
using System.Linq;

namespace MILEZO.MOB.Data.Masterdata.AnimalCatcher
{
    public class AnimalCatcherManager : BaseLocalChangesModelManager<AnimalCatcher>, IFarmContextModelManager<AnimalCatcher>
    {
        /// <summary>
        /// SelectedFarm is read on every call rather than cached, so a change of the selected farm
        /// applies from the next call on.
        /// </summary>
        private readonly ApplicationSettings mAppSettings;
        private readonly FarmManager mFarmManager;
        private readonly CountryManager mCountryManager;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        public AnimalCatcherManager(ISyncService dataSyncService, IDatabaseService dbService, FarmManager farmManager, CountryManager countryManager, FarmTimeZoneHelper farmTimeZoneHelper, ApplicationSettings appSettings)
            : base(dataSyncService, dbService)
        {
            // mDbService is assigned here as well, after the base constructor has already received
            // the same service.
            mDbService = dbService;
            mAppSettings = appSettings;
            mFarmManager = farmManager;
            mCountryManager = countryManager;
            mFarmTimeZoneHelper = farmTimeZoneHelper;

            // ResourceType matches the resource path used by AnimalCatcherApiManager and
            // BaseAnimalCatcherProperty.
            PluginType = "MasterDataCore";
            UiPluginType = "MasterDataCore";
            ResourceType = "masterdata/animalcatchers";
        }

        /// <summary>
        /// Builds a new list of new property instances on every call, so separate callers never
        /// share property state or the Obj they are bound to. Callers get the properties in the
        /// order listed here.
        /// </summary>
        public override System.Collections.Generic.List<IObjProperty> GetPropertyList()
        {
            return new System.Collections.Generic.List<IObjProperty>()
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
                new ModifiedTimeProperty(mFarmTimeZoneHelper)
            };
        }

        public SQLite.TableQuery<AnimalCatcher> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            // The farm filter uses the farm selected at the moment the query is built; later
            // changes to the selection do not alter an existing query.
            return GetAllQuery(readableDb).Where(x => x.FarmId == mAppSettings.SelectedFarm);
        }

        /// <summary>
        /// The three Create overloads differ only in their input: property values for one id, one
        /// model, or a list of models.
        /// </summary>
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return this.Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, AnimalCatcher model)
        {
            return this.Create(writableDb, mAppSettings.SelectedFarm, model);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<AnimalCatcher> models)
        {
            return this.Create(writableDb, mAppSettings.SelectedFarm, models);
        }

        /// <summary>
        /// Applies the property values to the record objId within the selected farm through the
        /// base Update.
        /// </summary>
        public MasterChangeInfo UpdateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return this.Update(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public MasterChangeInfo DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, string objId)
        {
            return this.Delete(writableDb, mAppSettings.SelectedFarm, objId);
        }

        /// <summary>
        /// The list overload returns whatever change records the base Delete produces for all ids
        /// in objIdList.
        /// </summary>
        public List<MasterChangeInfo> DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, List<string> objIdList)
        {
            return this.Delete(writableDb, mAppSettings.SelectedFarm, objIdList);
        }

        /// <summary>
        /// Deletes every row whose FarmId equals contextId from both the main and the merged
        /// database, directly through their SQLite connections rather than the base Delete methods.
        /// It returns the sum of both counts; for example, 3 rows removed from Db and 2 from
        /// MergedDb return 5.
        /// </summary>
        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            return writableDb.Db.Connection.Table<AnimalCatcher>().Delete(x => x.FarmId == contextId)
                + writableDb.MergedDb.Connection.Table<AnimalCatcher>().Delete(x => x.FarmId == contextId);
        }
    }
}
