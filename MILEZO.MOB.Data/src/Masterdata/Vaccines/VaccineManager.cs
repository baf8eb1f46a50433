/*
 * Keeps local vaccine records and scopes reads and writes to the farm chosen in the application
 * settings. The *BySelectedFarm methods pass that farm as the context id into the base Create,
 * Update and Delete, which produce MasterChangeInfo entries for sync. GetPropertyList supplies one
 * descriptor per vaccine field to the generic editors. DeleteAllByContext removes one farm's
 * vaccines from both the local and the merged connection.
 */
using System.Collections.Generic;
using MILEZO.MOB.Common;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Masterdata.Vaccines.Property;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Core.Units;
using MILEZO.Shared.Plugins.Main.Vaccine;
using MILEZO.Shared.Production;
using MOB.Common.DB;
using SQLite;
using static MILEZO.MOB.Data.Resources.PropertyStrings;

namespace MILEZO.MOB.Data.Masterdata.Vaccines
{
    public class VaccineManager : BaseLocalChangesModelManager<Vaccine>, IFarmContextModelManager<Vaccine>
    {
        /// <summary>
        /// Read on each call for SelectedFarm, so a change of selected farm applies to the next
        /// call.
        /// </summary>
        private readonly ApplicationSettings mAppSettings;
        private readonly FarmManager mFarmManager;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        public VaccineManager(ISyncService dataSyncService, IDatabaseService dbService, FarmManager farmManager, FarmTimeZoneHelper farmTimeZoneHelper, ApplicationSettings appSettings) :
            base(dataSyncService, dbService)
        {
            mAppSettings = appSettings;
            mFarmManager = farmManager;
            mFarmTimeZoneHelper = farmTimeZoneHelper;

            // These identify the plugin and resource on change records; the resource string must
            // stay the same for existing vaccine changes to keep matching.
            PluginType = "MasterDataCore";
            UiPluginType = "MasterDataCore";
            ResourceType = "masterdata/vaccines";
        }

        /// <summary>
        /// A new list with new instances on every call, so each caller fills its own properties;
        /// the farm manager and the time-zone helper are passed to the properties that need them to
        /// resolve or format values.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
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

        /// <summary>
        /// Returned unexecuted so callers can refine it; only rows whose FarmId equals the selected
        /// farm match.
        /// </summary>
        public TableQuery<Vaccine> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            return GetAllQuery(readableDb).Where(x => x.FarmId == mAppSettings.SelectedFarm);
        }

        /// <summary>
        /// The selected farm becomes the context id, and the base records the new object under it.
        /// </summary>
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, Vaccine model)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, model);
        }

        /// <summary>
        /// The list overload returns one MasterChangeInfo for the whole batch, while the list
        /// delete below returns one entry per id.
        /// </summary>
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<Vaccine> models)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, models);
        }

        /// <summary>
        /// Update targets the object with objId within the selected farm and applies the values
        /// held in the filled property list.
        /// </summary>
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
        /// The return value is the total of rows removed from both connections; for example 4 in Db
        /// and 0 in MergedDb give 4.
        /// </summary>
        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            return writableDb.Db.Connection.Table<Vaccine>()
                .Delete(x => x.FarmId == contextId)
                + writableDb.MergedDb.Connection.Table<Vaccine>()
                .Delete(x => x.FarmId == contextId);
        }
    }
}
