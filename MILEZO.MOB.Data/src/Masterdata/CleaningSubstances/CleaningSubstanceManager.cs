/*
 * Manages locally stored cleaning substances and scopes them to a farm. Each BySelectedFarm method
 * reads the farm currently selected in ApplicationSettings and forwards it as the context id to
 * the matching base Create, Update or Delete, so callers never pass the farm themselves.
 * GetPropertyList supplies the properties for the model and injects the farm and time-zone helpers
 * where a property needs them. DeleteAllByContext clears one farm's rows from both database
 * connections of a unit of work.
 */
using System.Collections.Generic;
using SQLite;
using MOB.Common.DB;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Masterdata.CleaningSubstances
{
    public class CleaningSubstanceManager : BaseLocalChangesModelManager<CleaningSubstance>, IFarmContextModelManager<CleaningSubstance>
    {
        private readonly ApplicationSettings mAppSettings;
        private readonly FarmManager mFarmManager;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        public CleaningSubstanceManager(ISyncService dataSyncService, IDatabaseService dbService, FarmManager farmManager, FarmTimeZoneHelper farmTimeZoneHelper, ApplicationSettings appSettings)
            : base(dataSyncService, dbService)
        {
            mAppSettings = appSettings;
            mFarmManager = farmManager;
            mFarmTimeZoneHelper = farmTimeZoneHelper;

            // ResourceType is the same string the API manager and the property base use for
            // cleaning substances.
            PluginType = "MasterDataCore";
            UiPluginType = "MasterDataCore";
            ResourceType = "masterdata/cleaningsubstances";
        }

        public override List<IObjProperty> GetPropertyList()
        {
            // New property instances are built on every call; FarmId gets the farm manager and the
            // two time properties get the time-zone helper.
            return new List<IObjProperty>
            {
                new Property.IdProperty(),
                new Property.NameProperty(),
                new Property.FarmIdProperty(mFarmManager),
                new Property.DescriptionProperty(),
                new Property.CreatedTimeProperty(mFarmTimeZoneHelper),
                new Property.ModifiedTimeProperty(mFarmTimeZoneHelper)
            };
        }

        public TableQuery<CleaningSubstance> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            // The selected farm is read from settings on each call rather than stored in the
            // manager, so switching farms affects later queries.
            return GetAllQuery(readableDb)
                .Where(x => x.FarmId == mAppSettings.SelectedFarm);
        }

        public Sync.Model.Table.MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public Sync.Model.Table.MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, CleaningSubstance model)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, model);
        }

        public Sync.Model.Table.MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<CleaningSubstance> models)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, models);
        }

        public Sync.Model.Table.MasterChangeInfo UpdateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return Update(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public Sync.Model.Table.MasterChangeInfo DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, string objId)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objId);
        }

        public List<Sync.Model.Table.MasterChangeInfo> DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, List<string> objIdList)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objIdList);
        }

        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            // Rows are deleted from both Db and MergedDb and the two counts are added; for
            // example, 3 matching rows in Db and 2 in MergedDb return 5.
            return writableDb.Db.Connection.Table<CleaningSubstance>().Delete(x => x.FarmId == contextId) + writableDb.MergedDb.Connection.Table<CleaningSubstance>().Delete(x => x.FarmId == contextId);
        }
    }
}
