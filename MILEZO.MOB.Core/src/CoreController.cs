/*
 * Base for controllers that run named asynchronous work through a TaskHelper bound to the
 * scheduler given at construction, and wrap results or errors in MilezoEventArgs as
 * already-completed tasks. Derived controllers call PerformTask so that a new request replaces any
 * pending one of the same name. The Package helpers let the task bodies return synchronously built
 * results.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using MOB.Common.Data;
using MOB.Common.Error;
using MOB.Common.TaskAction;

using MILEZO.MOB.Core.Error;

namespace MILEZO.MOB.Core
{
    public class CoreController
    {
        #region Member Variables
        /// <summary>
        /// Created once in the constructor and shared by every PerformTask call, so the task names
        /// are the keys that decide which requests cancel each other.
        /// </summary>
        protected TaskHelper mTaskHelper;
        #endregion

        #region Constructors
        public CoreController(TaskScheduler scheduler)
        {
            mTaskHelper = new TaskHelper(scheduler);
        }
        #endregion

        #region Functions
        protected Task<TResult> PerformTask<TResult>(string taskName, 
                Func<CancellationToken, Task<TResult>> func, 
                CancellationTokenSource cts = null, 
                TaskCreationOptions creationOptions = TaskCreationOptions.AttachedToParent) where TResult : ITaskResult, new()
        {
            // Cancelling by name first means two calls with the same taskName never both stay
            // pending: the newer request supersedes the older one.
            mTaskHelper.CancelRequest(taskName);
            return mTaskHelper.PerformTask<TResult>(taskName, func, cts, creationOptions);
        }

        /// <summary>
        /// Wraps data in an already-completed task, so a task body that has its result at hand can
        /// return it without awaiting anything.
        /// </summary>
        protected Task<MilezoEventArgs<TData>> PackageTaskResult<TData>(TData data)
        {
            return Task.FromResult(new MilezoEventArgs<TData>() { Data = data });
        }

        protected Task<MilezoEventArgs<TData>> PackageTaskError<TData>(MobErrorInfo errInfo)
        {
            return Task.FromResult(new MilezoEventArgs<TData>(errInfo));
        }

        protected Task<MilezoEventArgs> PackageTaskError(MobErrorInfo errInfo)
        {
            return Task.FromResult(new MilezoEventArgs(errInfo));
        }

        /// <summary>
        /// Builds the standard null-object error, with Warning severity, as a typed failed result.
        /// </summary>
        protected Task<MilezoEventArgs<TData>> PackageTaskNullObjError<TData>()
        {
            MobErrorInfo errInfo = new CoreErrorHelper().GetMobErrorInfo(CoreErrorCode.NullObjectExceptionError, MobErrorType.Warning);
            return PackageTaskError<TData>(errInfo);
        }

        /// <summary>
        /// Cancels every request started through this controller's helper, whatever its name.
        /// </summary>
        public void CancelAllRequests()
        {
            mTaskHelper.CancelAllRequests();
        }

        /// <summary>
        /// Only awaits a delay, 2500 ms unless told otherwise; nothing else happens.
        /// </summary>
        protected async Task MockBusy(int miliseconds = 2500)
        {
            await Task.Delay(miliseconds);
        }

        protected MilezoEventArgs GetNullObjectExceptionArgs()
        {
            int errCode = Convert.ToInt32(CoreErrorCode.NullObjectExceptionError);
            MobErrorInfo errInfo = new CoreErrorHelper().GetMobErrorInfo(errCode, MobErrorType.Warning);
            MobErrorData errData = new MobErrorData(errInfo);
            // Same null-object warning as PackageTaskNullObjError, but returned directly with
            // State set to Error instead of wrapped in a task.
            return new MilezoEventArgs() { State = ResultState.Error, ErrData = errData };
        }        
        #endregion
    }
}
