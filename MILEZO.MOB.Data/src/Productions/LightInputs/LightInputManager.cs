/*
 * Stores lighting input records in the local database and lets callers work on them per farm. The
 * constructor ties the store to the "production/lightinputs" resource and its plugin types.
 * GetPropertyList describes each record's fields from LightObjectInfo metadata. The query and
 * create, update and delete wrappers read the farm id from the app settings on every call.
 * DeleteAllByContext instead takes an explicit farm id and clears both the main and the merged
 * databases.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.Shared.Plugins.ProductionMgmt.Web;
using MOB.Common.DB;
using System.Collections.Generic;
using SQLite;
using System.Linq;
using MILEZO.MOB.Data.Productions.LightInputs.Properties;

namespace MILEZO.MOB.Data.Productions.LightInputs
{
    /// <summary>
    /// Local store for lighting inputs, scoped to the farm currently selected in the app settings.
    /// </summary>
    public class LightInputManager : BaseLocalChangesModelManager<LightInput>, IFarmContextModelManager<LightInput>
    {
        /// <summary>
        /// Kept instead of a cached farm id, so each farm-bound call sees the current SelectedFarm.
        /// </summary>
        private readonly ApplicationSettings mAppSettings;
        /// <summary>
        /// Used only by the created and modified time properties in GetPropertyList.
        /// </summary>
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        public LightInputManager(
            ISyncService dataSyncService,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            FarmTimeZoneHelper farmTimeZoneHelper) : base(dataSyncService, dbService)
        {
            this.mAppSettings = appSettings;
            this.mFarmTimeZoneHelper = farmTimeZoneHelper;
            this.PluginType = "ProductionsCore";
            this.UiPluginType = "ProductionsCore";
            // Same string as the resource path the API manager passes to its base constructor, so
            // local changes and sync refer to one resource.
            this.ResourceType = "production/lightinputs";
        }

        public override List<IObjProperty> GetPropertyList()
        {
            // A new metadata instance is built on each call, so every call returns new property
            // objects.
            var objMetadata = new LightObjectInfo();
            // The list order is the order the properties are returned to callers.
            return new List<IObjProperty>()
            {
                new IdProperty<LightInput>(),
                new LocationIdProperty(objMetadata.LocationId),
                new MoveInIdProperty(objMetadata.MoveInId),
                new BatchDayProperty(objMetadata.Batchday),
                new StartTimeProperty(objMetadata.StartTime),
                new EndTimeProperty(objMetadata.EndTime),
                new IntensityProperty(objMetadata.Intensity),
                new CreatedTimeProperty<LightInput>(mFarmTimeZoneHelper),
                new ModifiedTimeProperty<LightInput>(mFarmTimeZoneHelper),
            };
        }

        /// <summary>
        /// The filter uses SelectedFarm when the query runs, so a later farm switch changes the
        /// results.
        /// </summary>
        public SQLite.TableQuery<LightInput> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            // TableQuery is deferred, so sqlite-net translates and runs this filter only when the
            // query is enumerated.
            return GetAllQuery(readableDb)
                .Where(x => x.FarmId == mAppSettings.SelectedFarm);
        }
        /// <summary>
        /// These wrappers all bind the operation to SelectedFarm, so callers can't target another
        /// farm by mistake.
        /// </summary>
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, LightInput model)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, model);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<LightInput> models)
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
        /// The list overload forwards all ids under the same farm in one base call.
        /// </summary>
        public List<MasterChangeInfo> DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, List<string> objIdList)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objIdList);
        }

        /// <summary>
        /// Removes rows from both the main and the merged database. The result is the sum, for
        /// example 3 + 2 = 5.
        /// </summary>
        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            // The sum counts rows, not distinct records, so a record present in both databases
            // adds two.
            return writableDb.Db.Connection.Table<LightInput>().Delete(x => x.FarmId == contextId) +
                  writableDb.MergedDb.Connection.Table<LightInput>().Delete(x => x.FarmId == contextId);
        }
    }
}
