/*
 * Stores medicaments locally on top of the local-changes base, with most operations tied to the
 * farm currently selected in application settings. The BySelectedFarm methods read SelectedFarm at
 * each call and pass it as the context id to the base Create, Update, Delete and query methods, so
 * a change of selection takes effect at once. GetPropertyList supplies the accessors for generic
 * editing, and DeleteAllByContext clears one farm's rows from both the main and the merged
 * database.
 */
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Masterdata.Medicaments.Property;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.DB;
using SQLite;
using System.Collections.Generic;

namespace MILEZO.MOB.Data.Masterdata.Medicaments
{
    public class MedicamentManager : BaseLocalChangesModelManager<Medicament>, IFarmContextModelManager<Medicament>
    {
        /// <summary>
        /// Only SelectedFarm is read from these settings; it is never cached, so each call uses the
        /// selection current at that moment.
        /// </summary>
        private readonly ApplicationSettings mAppSettings;
        /// <summary>
        /// Handed to FarmIdProperty so that property can work with farm records.
        /// </summary>
        private readonly FarmManager mFarmManager;
        /// <summary>
        /// Shared by the created and modified time properties built in GetPropertyList.
        /// </summary>
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        // Declare the constructor.
        public MedicamentManager(ISyncService dataSyncService, IDatabaseService dbService,
            FarmManager farmManager, FarmTimeZoneHelper farmTimeZoneHelper, ApplicationSettings appSettings) : base(
            dataSyncService, dbService)
        {
            mAppSettings = appSettings;
            mFarmManager = farmManager;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
            PluginType = "MasterDataCore";
            UiPluginType = "MasterDataCore";
            // Same resource string as the API manager and BaseMedicamentProperty, which keeps
            // local storage and sync referring to one resource.
            ResourceType = "masterdata/medicaments";
        }

        // Dynamically get the list of properties/property accessors
        public override List<IObjProperty> GetPropertyList()
        {
            // Builds new instances on every call, so each caller gets accessors of its own to bind
            // to a medicament.
            return new List<IObjProperty>
            {
                new IdProperty(),
                new NameProperty(),
                new FarmIdProperty(mFarmManager),
                new DescriptionProperty(),
                new DosageProperty(),
                new DosageUnitProperty(),
                new WaitingTimeProperty(),
                new TreatmentDaysProperty(),
                new CreatedTimeProperty(mFarmTimeZoneHelper),
                new ModifiedTimeProperty(mFarmTimeZoneHelper)
            };
        }

        public TableQuery<Medicament> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            // Narrows the base all-rows query to rows whose FarmId equals the selected farm.
            return GetAllQuery(readableDb).Where(x => x.FarmId == mAppSettings.SelectedFarm);
        }

        /// <summary>
        /// Like the other Create overloads, this one only adds the selected farm as the context.
        /// </summary>
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId,
            List<IObjProperty> propertyList)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, Medicament model)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, model);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<Medicament> models)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, models);
        }

        public MasterChangeInfo UpdateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId,
            List<IObjProperty> propertyList)
        {
            return Update(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public MasterChangeInfo DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, string objId)
        {
            // The list overload below returns one change record per id.
            return Delete(writableDb, mAppSettings.SelectedFarm, objId);
        }

        public List<MasterChangeInfo> DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, List<string> objIdList)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objIdList);
        }

        /// <summary>
        /// Ignores the selected farm and deletes by the given id. It returns the summed count from
        /// both databases, so 3 rows in Db and 2 in MergedDb give 5.
        /// </summary>
        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            var changes = writableDb.Db.Connection.Table<Medicament>().Delete(x => x.FarmId == contextId);
            // The merged database is cleared too, so no copy of the farm's medicaments is left
            // there.
            changes += writableDb.MergedDb.Connection.Table<Medicament>().Delete(x => x.FarmId == contextId);
            return changes;
        }
    }
}
