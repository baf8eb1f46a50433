/*
 * Runs the shared create, read, update and delete flow for one kind of farm record. Each public
 * operation opens a database unit of work from mDbService and asks mManager either to read the
 * selected farm's records or to write through it, then packages the result for the caller.
 * Overview and selection lists both pass every record through the subclass's
 * ConstructOverviewData. The detail form instead takes its property list from the manager and
 * marks every property read-only when the update permission is missing. Writes run in a
 * transaction that is committed after the manager call returns, and each write method returns null
 * instead of a task when its permission check fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.ResourcesData.Controllers.Selection;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Plugins.MasterData.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.MasterData.Core
{
    /// <summary>
    /// Controller for all types of masterdata. Provides create, update and delete functionality.
    /// Derived classes must implement the title and the construction of overview data.
    /// </summary>
    /// <typeparam name="TModel">The corresponding model object to work with</typeparam>
    /// <typeparam name="TModelManager">The correct data manager to load data from the database</typeparam>
    public abstract class BaseMasterDataController<TModel, TModelManager>
        : CoreController, IMasterDataController, IObjectSelectionController
        where TModel : class, IFarmModel, new()
        where TModelManager : IFarmContextModelManager<TModel>
    {
        protected IDatabaseService mDbService;
        protected TModelManager mManager;
        protected ApplicationSettings mAppSettings;

        public abstract string Title { get; }

        /// <summary>
        /// Maps one loaded record to the id and name shown in lists. GetOverviewData and
        /// GetObjSelectionRefObjData both call it for every record, and the selection list reads Id
        /// and Name from the result, so it must not return null.
        /// </summary>
        protected abstract MasterDataOverviewData ConstructOverviewData(TModel model);

        /// <summary>
        /// All three permission flags test the same write-masterdata permission. They are virtual
        /// so a subclass can narrow one operation. The write methods and the read-only rule read
        /// them again on each call.
        /// </summary>
        public virtual bool CanCreate
        {
            get { return MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_MASTERDATA); }
        }
        public virtual bool CanUpdate
        {
            get { return MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_MASTERDATA); }
        }
        public virtual bool CanDelete
        {
            get { return MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_MASTERDATA); }
        }

        /// <summary>
        /// Extra filter values handed in by the caller; the selection lists of some controllers are
        /// filtered by them (see IMasterDataController).
        /// </summary>
        public Dictionary<string, object> PropertyExtras { get;  set; }

        /// <summary>
        /// The base controller gets the provider's medium-priority scheduler, and the three
        /// services are kept for every later call without a null check.
        /// </summary>
        protected BaseMasterDataController(IDatabaseService dbService, ITaskSchedulerProvider schedulerProvider,
            TModelManager manager, ApplicationSettings appSettings) : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mManager = manager;
            mAppSettings = appSettings;
        }

        public virtual Task<MilezoEventArgs<List<MasterDataOverviewData>>> GetOverviewData()
        {
            return PerformTask("BaseMasterDataController.GetOverviewData", ct =>
            {
                using (DatabaseUnitOfWork unitOfWork = mDbService.CreateReadable())
                {
                    // ToList runs the query while the unit of work is still open, so the loop maps
                    // loaded objects; a farm with no records yields an empty list.
                    List<TModel> models = mManager.GetDataQueryBySelectedFarm(unitOfWork).ToList();

                    var results = new List<MasterDataOverviewData>();
                    foreach (TModel model in models)
                    {
                        results.Add(ConstructOverviewData(model));
                    }

                    return PackageTaskResult(results);
                }
            });
        }

        public virtual Task<MilezoEventArgs<ModelData>> GetDetailData(string id = null)
        {
            return PerformTask("BaseMasterDataController.GetDetailData", ct =>
            {
                using (DatabaseUnitOfWork unitOfWork = mDbService.CreateReadable())
                {
                    // This rule can only switch read-only on. A property that is already read-only
                    // stays read-only, and an editable one becomes read-only when CanUpdate is
                    // false, e.g. ReadOnly false with no write permission gives true.
                    Func<IObjProperty, IObjProperty> CheckReadOnly = p =>
                    {
                        p.Metadata.ReadOnly = p.Metadata.ReadOnly || !CanUpdate;
                        return p;
                    };

                    // A null id means a new record, pre-assigned to the selected farm; otherwise
                    // First throws when no record in the query has that id.
                    TModel model = (id == null) ? new TModel { FarmId = mAppSettings.SelectedFarm } : mManager.GetDataQueryBySelectedFarm(unitOfWork).First(d => d.Id == id);

                    // Data: the manager's properties, bound to the model and initialized from it
                    ModelData data = new ModelData(model);
                    // ToList applies CheckReadOnly to every property before the list is stored on
                    // the form data.
                    data.Properties = mManager.GetPropertyListAndInit(model).Select(CheckReadOnly).ToList();

                    return base.PackageTaskResult(data);
                }
            });
        }

        public virtual Task<MilezoEventArgs<MasterChangeInfo>> CreateData(ModelData data)
        {
            // Without permission the method returns null rather than a task, so callers must check
            // for null before awaiting.
            if (CanCreate)
            {
                return PerformTask("BaseMasterDataController.CreateData", ct =>
                {
                    using (DatabaseUnitOfWork unitOfWork = mDbService.CreateWritable(inTransaction: true))
                    {
                        // The form's model must be this controller's TModel; a model of any other
                        // type makes this cast throw.
                        TModel model = (TModel)data.Model;

                        MasterChangeInfo info = mManager.CreateBySelectedFarm(unitOfWork, model);
                        // Commit follows the manager call, so when creating throws, the
                        // transaction is never committed.
                        unitOfWork.Commit();

                        return PackageTaskResult(info);
                    }
                });
            }

            return null;
        }

        /// <summary>
        /// Returns null without permission. The record the form was loaded with is updated, and
        /// only the properties marked dirty are written.
        /// </summary>
        public virtual Task<MilezoEventArgs<MasterChangeInfo>> UpdateData(ModelData data)
        {
            if (CanUpdate)
            {
                return PerformTask("BaseMasterDataController.UpdateData", ct =>
                {
                    using (DatabaseUnitOfWork unitOfWork = mDbService.CreateWritable(inTransaction: true))
                    {
                        MasterChangeInfo info = mManager.UpdateBySelectedFarm(unitOfWork, data.Model.Id, data.GetDirtyProperties());
                        unitOfWork.Commit();

                        return PackageTaskResult(info);
                    }
                });
            }

            return null;
        }

        public virtual Task<MilezoEventArgs<MasterChangeInfo>> DeleteData(string id)
        {
            if (CanDelete)
            {
                return PerformTask("BaseMasterDataController.DeleteData", ct =>
                {
                    using (DatabaseUnitOfWork unitOfWork = mDbService.CreateWritable(inTransaction: true))
                    {
                        MasterChangeInfo info = mManager.DeleteBySelectedFarm(unitOfWork, id);
                        unitOfWork.Commit();

                        return PackageTaskResult(info);
                    }
                });
            }

            return null;
        }

        public virtual Task<MilezoEventArgs<List<ObjectSelectionRefObjData>>> GetObjSelectionRefObjData()
        {
            return PerformTask("BaseMasterDataController.GetObjSelectionRefObjData", ct =>
            {
                using (DatabaseUnitOfWork unitOfWork = mDbService.CreateReadable())
                {
                    // Same query as the overview, so selection entries come in the order the query
                    // returns records.
                    List<TModel> models = mManager.GetDataQueryBySelectedFarm(unitOfWork).ToList();

                    var results = new List<ObjectSelectionRefObjData>();
                    foreach (TModel model in models)
                    {
                        // Reuses the overview mapping and keeps only its Id and Name for the
                        // selection entry.
                        MasterDataOverviewData overviewData = ConstructOverviewData(model);
                        results.Add(new ObjectSelectionRefObjData(overviewData.Id, overviewData.Name));
                    }

                    return PackageTaskResult(results);
                }
            });
        }

        /// <summary>
        /// The overview list is round-tripped through JSON, and the matching RestoreInstanceState
        /// expects a string produced here.
        /// </summary>
        public virtual string SaveInstanceState(List<MasterDataOverviewData> data)
        {
            return ObjectToJsonExtensions.Serialize(data);
        }

        public virtual void RestoreInstanceState(string value, out List<MasterDataOverviewData> data)
        {
            data = ObjectToJsonExtensions.Deserialize<List<MasterDataOverviewData>>(value);
        }

        public virtual string SaveInstanceState(ModelData data)
        {
            return ObjectToJsonExtensions.Serialize(data);
        }

        /// <summary>
        /// Rebuilds the detail form from the saved JSON with the manager's properties bound to the
        /// restored model, and the same read-only rule as GetDetailData.
        /// </summary>
        public virtual void RestoreInstanceState(string value, out ModelData data)
        {
            // The JSON is deserialized as ModelData<TModel> so the model comes back as the
            // concrete type. The saved property list is not read back; the manager builds fresh
            // properties from the restored model.
            ModelData<TModel> modelData = ObjectToJsonExtensions.Deserialize<ModelData<TModel>>(value);
            data = new ModelData(modelData.Model);
            data.Properties = mManager.GetPropertyListAndInit(modelData.Model).Select(p =>
            {
                p.Metadata.ReadOnly = p.Metadata.ReadOnly || !CanUpdate;
                return p;
            }).ToList();
        }

        /// <summary>
        /// This explicit implementation lets the selection interface's CancelAllRequests reach the
        /// base class method of the same name.
        /// </summary>
        void IObjectSelectionController.CancelAllRequests()
        {
            CancelAllRequests();
        }
    }
}
