/*
 * Manages locally stored batch reminders on top of a base class that tracks local changes for
 * sync. Most create, update and delete methods forward to the base versions with the farm
 * currently selected in application settings, so callers need not pass a farm id. The query
 * helpers return SQLite table queries that callers can refine further or run later.
 * GetPropertyList supplies the property objects used to read and write reminder fields
 * generically.
 */
using System.Collections.Generic;
using MILEZO.MOB.Data.Model;
using MOB.Common.DB;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Controller;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Plugins.BroilerMgmt.BatchReminder;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.BatchReminders.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.MOB.Data.Sync.Model.Table;

namespace MILEZO.MOB.Data.BatchReminders
{
    public class BatchReminderManager : BaseLocalChangesModelManager<BatchReminder>, IFarmContextModelManager<BatchReminder>
    {
        private readonly ApplicationSettings mAppSettings;

        /// <summary>
        /// The resource type batchreminders matches the id passed by BatchReminderApiManager; both
        /// plugin type names are set to BatchCore.
        /// </summary>
        public BatchReminderManager(IDatabaseService dbService, ISyncService dataSyncService, ApplicationSettings appSettings) :
            base(dataSyncService, dbService)
        {
            this.mAppSettings = appSettings;
            this.PluginType = "BatchCore";
            this.UiPluginType = "BatchCore";
            this.ResourceType = "batchreminders";
        }

        public override List<IObjProperty> GetPropertyList()
        {
            // Lists four properties: id, batch day, location and description. The id and location
            // properties are marked not visible in their own metadata.
            var props = new List<IObjProperty>()
            {
                new IdProperty(),
                new BatchDayProperty(),
                new LocationIdProperty(),
                new DescriptionProperty()
            };
            return props;
        }

        public SQLite.TableQuery<BatchReminder> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            // Filters by the selected farm, unlike the location queries below, which add no farm
            // condition of their own.
            return GetAllQuery(readableDb)
                 .Where(x => x.FarmId == mAppSettings.SelectedFarm);
        }
        public SQLite.TableQuery<BatchReminder> GetBatchRemindersByLocation(DatabaseUnitOfWork readableDb, string locationId)
        {
            return GetAllQuery(readableDb).Where(x => x.LocationId == locationId);
        }
        public SQLite.TableQuery<BatchReminder> GetBatchRemindersByDayAndLocation(DatabaseUnitOfWork readableDb, int batchDay, string locationId)
        {
            // Both conditions must hold; for example, batchDay 7 with location L returns only the
            // reminders for day 7 at L.
            return GetAllQuery(readableDb).Where(x => x.LocationId == locationId && x.BatchDay == batchDay);
        }

        /// <summary>
        /// These overloads differ only in the form of their input: a property list with an id, a
        /// single model, or a list of models.
        /// </summary>
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, BatchReminder model)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, model);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<BatchReminder> models)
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
        /// Deletes the given farm's rows from both the main and the merged database connections and
        /// returns the sum of rows removed, so 3 plus 2 gives 5. It works on the connections
        /// directly rather than through the base change-tracking methods.
        /// </summary>
        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            var retVal = writableDb.Db.Connection.Table<BatchReminder>().Delete(x => x.FarmId == contextId);
            retVal += writableDb.MergedDb.Connection.Table<BatchReminder>().Delete(x => x.FarmId == contextId);
            return retVal;
        }

    }
}
