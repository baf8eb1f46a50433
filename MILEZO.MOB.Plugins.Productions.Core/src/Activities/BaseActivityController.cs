/*
 * Base for controllers that create, update and delete one farm model type, with work queued on the
 * medium-priority scheduler. Each operation runs inside PerformTask and opens a writable unit of
 * work. Create and update first run the overridable Validate, then call the manager's
 * selected-farm method and commit. A validation error is packaged as the task result, and the
 * manager is not called.
 */
using MOB.Common.TaskAction;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Model;
using MOB.Common.DB;
using MOB.Common.Error;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Productions.Core.Activities
{
    public abstract class BaseActivityController<TData, TDataManager> : CoreController
        where TData : class, IFarmModel, new()
        where TDataManager : IFarmContextModelManager<TData>
    {
        protected readonly IDatabaseService mDbService;
        protected readonly TDataManager mManager;

        /// <summary>
        /// Only the provider's medium-priority scheduler goes to the base; the database service and
        /// manager are kept for every operation.
        /// </summary>
        protected BaseActivityController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, TDataManager manager)
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mManager = manager;
        }

        public virtual Task<MilezoEventArgs> CreateData(ModelData<TData> data)
        {
            return PerformTask<MilezoEventArgs>("BaseActivityController.CreateData", (ct) =>
            {
                using (var writableDb = mDbService.CreateWritable(true))
                {
                    // Validation runs against the same unit that will be committed, so overrides
                    // can check rows that the following create would conflict with.
                    var validationError = Validate(writableDb, data);
                    if (validationError != null)
                    {
                        return PackageTaskError(validationError);
                    }

                    mManager.CreateBySelectedFarm(writableDb, data.Model);
                    writableDb.Commit();

                    return Task.FromResult(new MilezoEventArgs());
                }
            });
        }

        public virtual Task<MilezoEventArgs> UpdateData(ModelData<TData> data)
        {
            return PerformTask<MilezoEventArgs>("BaseActivityController.UpdateData", (ct) =>
            {
                using (var writableDb = mDbService.CreateWritable(true))
                {
                    var validationError = Validate(writableDb, data);
                    if (validationError != null)
                    {
                        // The unit is rolled back before the error is returned, so the update ends
                        // without committing anything.
                        writableDb.Rollback();
                        return PackageTaskError(validationError);
                    }

                    // Only the properties that the model data reports as dirty are written,
                    // addressed by the model's Id.
                    mManager.UpdateBySelectedFarm(writableDb, data.Model.Id, data.GetDirtyProperties());
                    writableDb.Commit();

                    return Task.FromResult(new MilezoEventArgs());
                }
            });
        }

        public virtual Task<MilezoEventArgs> DeleteData(string id)
        {
            return PerformTask<MilezoEventArgs>("BaseActivityController.DeleteData", (ct) =>
            {
                using (var writableDb = mDbService.CreateWritable(true))
                {
                    // Deletion skips Validate entirely; the id goes straight to the manager before
                    // the commit.
                    mManager.DeleteBySelectedFarm(writableDb, id);
                    writableDb.Commit();

                    return Task.FromResult(new MilezoEventArgs());
                }
            });
        }

        /// <summary>
        /// By default the model data validates itself; overrides can query the open unit, which is
        /// writable when called from CreateData or UpdateData.
        /// </summary>
        protected virtual MobErrorInfo Validate(DatabaseUnitOfWork readableDb, ModelData<TData> data)
        {
            return data.Validate();
        }
    }
}
