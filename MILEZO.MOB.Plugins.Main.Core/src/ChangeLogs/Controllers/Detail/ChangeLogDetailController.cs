/*
 * Loads one sync change record (MasterChangeInfo) by id and shapes it for a detail view as a
 * ChangeLogRecordData plus a list of bound display properties. GetData reads through a readable
 * unit of work. Retry opens a writable one, resets the record to Pending with a fresh UTC
 * timestamp, signals the synchronizer and commits. Both paths go through ConvertData, then
 * GetDetailChanges, which asks the owning plugin's sync manager for a one-line summary.
 * GetPropertiesWithData then attaches initialized properties and drops the error fields when there
 * is no error code.
 */
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Controller;
using MILEZO.MOB.Data.Sync.Model;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Plugins.Main.Core.ChangeLogs.Property;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using MOB.Common.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Main.Core.ChangeLogs.Controllers.Detail
{
    public class ChangeLogDetailController: CoreController
    {
        public string Title
        {
            get
            {
                return MainStrings.ChangeLogDetail_Title;
            }
        }

        private IDatabaseService mDbService;
        private ISyncService mSynchronizer;
        private FarmTimeZoneHelper mFarmTimeZoneHelper;
        /// <summary>
        /// Used to find the plugin that owns a change, so that plugin can describe the change's
        /// details.
        /// </summary>
        private PluginHost mPluginHost;

        public ChangeLogDetailController(ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService, ISyncService synchronizer, FarmTimeZoneHelper farmTimeZoneHelper,
            PluginHost pluginHost
        ) : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mSynchronizer = synchronizer;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
            mPluginHost = pluginHost;
        }


        /// <summary>
        /// CreateResult is synchronous, so its result is wrapped in an already completed task.
        /// </summary>
        public Task<MilezoEventArgs<ModelData<ChangeLogRecordData>>> GetData(string changeId)
        {
            return PerformTask("ChangeLogDetailController.GetData", ct =>
            {
                return Task.FromResult(CreateResult(changeId));
            });
        }

        /// <summary>
        /// If no record has this id, data stays an empty ChangeLogRecordData, yet the synchronizer
        /// is still notified and the transaction still committed.
        /// </summary>
        public Task<MilezoEventArgs<ModelData<ChangeLogRecordData>>> Retry(string changeId)
        {
            return PerformTask("ChangeLogDetailController.Retry", ct =>
            {
                ChangeLogRecordData data = new ChangeLogRecordData();
                using (var dbHelper = mDbService.CreateWritable(true))
                {
                    // Looks up by primary key with Find, whereas CreateResult uses the change-id
                    // query.
                    var retryingData = dbHelper.Db.Connection.Find<MasterChangeInfo>(changeId);

                    if (retryingData != null)
                    {
                        // Marking the record Pending with UtcNow ticks as its last update is what
                        // Update persists as the retry request.
                        retryingData.Status = (int)ChangesStatus.Pending;
                        retryingData.LastUpdateTicks = DateTime.UtcNow.Ticks;
                        dbHelper.Db.Connection.Update(retryingData);

                        data = ConvertData(retryingData);
                        data.DetailData = GetDetailChanges(dbHelper, retryingData);
                    }

                    // Runs inside the using block before Commit, whether or not a record was
                    // found.
                    mSynchronizer.NotifyHasWork();
                    dbHelper.Commit();
                }

                var args = new MilezoEventArgs<ModelData<ChangeLogRecordData>>();
                if (data == null)
                {
                    var nullObjExArgs = GetNullObjectExceptionArgs();
                    args.State = nullObjExArgs.State;
                    args.ErrData = nullObjExArgs.ErrData;
                }
                else
                {
                    args.Data = new ModelData<ChangeLogRecordData>()
                    {
                        Model = data,
                        Properties = GetPropertiesWithData(data),
                    };
                }
                return Task.FromResult(args);
            });
        }

        /// <summary>
        /// If the query matches nothing, the result still holds a default empty record with its
        /// properties rather than an error.
        /// </summary>
        private MilezoEventArgs<ModelData<ChangeLogRecordData>> CreateResult(string changeId)
        {
            ChangeLogRecordData data = new ChangeLogRecordData();
            using (var dbHelper = mDbService.CreateReadable())
            {
                var query = MasterChangeInfo.GetQueryByChangeId(changeId);
                var retryingData = dbHelper.Db.Connection.Query<MasterChangeInfo>(query).FirstOrDefault();
                if (retryingData != null)
                {
                    data = ConvertData(retryingData);
                    data.DetailData = GetDetailChanges(dbHelper, retryingData);
                }
            }

            var args = new MilezoEventArgs<ModelData<ChangeLogRecordData>>();
            if (data == null)
            {
                var nullObjExArgs = GetNullObjectExceptionArgs();
                args.State = nullObjExArgs.State;
                args.ErrData = nullObjExArgs.ErrData;
            }
            else
            {
                args.Data = new ModelData<ChangeLogRecordData>()
                {
                    Model = data,
                    Properties = GetPropertiesWithData(data),
                };
            }
            return args;
        }

        /// <summary>
        /// Stored integers are cast straight to the ChangesSubType and ChangesStatus enums, and the
        /// resource type maps to a module type and name through ResourceHelper.
        /// </summary>
        private ChangeLogRecordData ConvertData(MasterChangeInfo masterChange)
        {
            ChangeLogRecordData data = new ChangeLogRecordData
            {
                Id = masterChange.Id,
                Action = (ChangesSubType)masterChange.SubType,
                Status = (ChangesStatus)masterChange.Status,
                ModuleType = MILEZO.MOB.Core.Helper.ResourceHelper.GetModuleType(masterChange.ResourceType),
                ResourceName = MILEZO.MOB.Core.Helper.ResourceHelper.GetName(masterChange.ResourceType),
                RetryCount = masterChange.RetryCount,
            };

            var errorInfo = new Shared.Core.Error.ErrorInfo(masterChange.ErrorCode, string.Empty, Shared.Core.Error.ErrorType.Error);
            // Error code 0 means no error and becomes an empty string. GetPropertiesWithData
            // treats that as the cue to drop both the error code and error message properties.
            data.ErrorCode = masterChange.ErrorCode == 0 ? string.Empty : errorInfo.GetStrErrorCode();
            data.ErrorMessage = masterChange.ErrorMessage;

            // Times stay as raw ticks; the tick properties receive the farm time zone helper.
            data.LastUpdateTime = masterChange.LastUpdateTicks;
            data.CreatedTime = masterChange.CreatedTicks;
            return data;
        }

        /// <summary>
        /// Each property is bound to obj and initialized before filtering, so removed properties
        /// were still initialized.
        /// </summary>
        public List<IObjProperty> GetPropertiesWithData(ChangeLogRecordData obj)
        {
            var props = GetPropertyList();
            foreach (var prop in props)
            {
                prop.Obj = obj;
                prop.Initialize();
            }

            /// Remove these because of lack of information
            if (string.IsNullOrEmpty(obj.ErrorCode))
            {
                // Matching is by metadata id. For example, a record with ErrorCode 0 ends up with
                // nine of the eleven properties.
                props.RemoveAll(p => p.Metadata.Id == ErrorCodeProperty.METADATA_ID);
                props.RemoveAll(p => p.Metadata.Id == ErrorMessageProperty.METADATA_ID);
            }

            return props.Cast<IObjProperty>().ToList();
        }

        /// <summary>
        /// Get details only the plugin data
        /// </summary>
        private string GetDetailChanges(DatabaseUnitOfWork readableDb, MasterChangeInfo changeInfo)
        {
            // The plugin is found by the change's PluginType, and the first bundle implementing
            // ISyncChangesProvider supplies the details. A null PluginType, an unknown plugin or
            // no such bundle yields "-".
            ISyncChangesProvider provider = null;
            if (changeInfo.PluginType != null && mPluginHost.Plugins.ContainsKey(changeInfo.PluginType))
                provider = mPluginHost.Plugins[changeInfo.PluginType].Bundles
                    .Where(b => b is ISyncChangesProvider)
                    .FirstOrDefault() as ISyncChangesProvider;
            if (provider == null)
                return "-";

            // A null SyncManager, a null list or an empty list also yields "-".
            var detailProps = provider.SyncManager?.GetDetailSyncLogProperty(readableDb, changeInfo);
            if (detailProps == null || detailProps.Count <= 0)
                return "-";

            string detailMessage = string.Empty;
            foreach (var detail in detailProps)
            {
                // Hidden properties and empty values are skipped. If every entry is skipped, the
                // result is an empty string, not "-".
                if (!detail.Metadata.Visible || detail.IsEmptyValue())
                    continue;

                // Appends "Name: value; " per property. For example, two visible entries give "A:
                // 1; B: 2; " with a trailing space.
                detailMessage = $"{detailMessage}{detail.Metadata.DisplayName}: {detail.GetDisplay()}; ";
            }
            return detailMessage;
        }

        /// <summary>
        /// Builds fresh property instances on each call, so binding them to one record never
        /// affects another call's list.
        /// </summary>
        private List<BaseObjProperty<ChangeLogRecordData>> GetPropertyList()
        {
            return new List<BaseObjProperty<ChangeLogRecordData>>()
            {
                new ChangeLogs.Property.IdProperty(),
                new ChangeLogs.Property.ActionProperty(),
                new ChangeLogs.Property.StatusProperty(),
                new ChangeLogs.Property.RetryCountProperty(),
                new ChangeLogs.Property.ModuleTypeProperty(),
                new ChangeLogs.Property.ResourceNameProperty(),
                new ChangeLogs.Property.DetailDataProperty(),
                new ChangeLogs.Property.CreatedTickProperty(mFarmTimeZoneHelper),
                new ChangeLogs.Property.LastUpdateTickProperty(mFarmTimeZoneHelper),
                new ChangeLogs.Property.ErrorCodeProperty(),
                new ChangeLogs.Property.ErrorMessageProperty(),
            };
        }
    }
}
