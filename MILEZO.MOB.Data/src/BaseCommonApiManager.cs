/*
 * Fetches data from the API for one model type, stores the converted models in the local SQLite
 * database inside writable units of work, and queues change notifications. Callers supply the API
 * call and a converter from response to model. For paged sync, GetUpdatedDataAction fans pages out
 * to GetUpdatedDataSinglePage, which stores each page through ProcessResponseDataList and
 * ProcessResponseDataListAction; UpdateLastUpdatedTime then records the sync time. The
 * single-object paths (get by id, post, put, delete) call the API once and pass the result to
 * ProcessResponseData or ProcessDeleteResponseData. The ...Action methods turn failures into
 * MilezoEventArgs results carrying Cancelled or error info, and optional before and after
 * callbacks share the unit of work with the writes.
 */
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Error;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync.Helper;
using MILEZO.MOB.Data.Sync.Model;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Error;
using MILEZO.Shared.Core.Data;
using MOB.Common.Data;
using MOB.Common.DB;
using MOB.Common.Http;
using MOB.Common.Util;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data
{
    /// <summary>
    /// TModel must be a class with a parameterless constructor, as generic SQLite calls such as
    /// Find&lt;TModel&gt; need. TResponseData must expose the IsDeleted and IsObsolete flags that
    /// decide whether a record is removed or kept.
    /// </summary>
    public class BaseCommonApiManager<TModel, TResponseData> : BaseApiManager
        where TModel : class, IModel, new()
        where TResponseData : BaseResponseDto {
        /// <summary>
        /// Items requested per page when the caller's request leaves PageSize null.
        /// </summary>
        protected const int DEFAULT_PAGE_SIZE = 2500;

        public BaseCommonApiManager(
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier) : base(dbService, appSettings, dataChangedNotifier) {

        }

        /// <summary>
        /// Incremental download of one resource. The first page is fetched to learn the page count,
        /// the remaining pages are fetched together, each page is stored as it arrives, and the
        /// last-sync time is recorded once all pages have succeeded. Returns Success, Cancelled or
        /// error info, and it never returns the downloaded models.
        /// </summary>
        protected async Task<MilezoEventArgs> GetUpdatedDataAction<TObjParams>(string resourceId,
            string contextId, TObjParams reqParam, Func<TResponseData, TModel> toModelFunc,
            Func<HttpConfig, TObjParams, Task<ApiEventArgs<ResponseDataContainer<TResponseData>>>> apiFunc,
            Action<List<TModel>, List<TModel>, DatabaseUnitOfWork, ApiEventArgs<ResponseDataContainer<TResponseData>>> beforeDbAction = null,
            Action<List<TModel>, List<TModel>, DatabaseUnitOfWork, ApiEventArgs<ResponseDataContainer<TResponseData>>> afterDbAction = null)
            where TObjParams : GetObjsParam {
            try {
                // Key for this context and resource's sync time. The read below and the final
                // UpdateLastUpdatedTime both use it.
                var timeKey = LastUpdateTimeHelper.GetName(contextId, resourceId);

                // A null reqParam skips the stored-time lookup and is passed to apiFunc unchanged.
                if (reqParam != null) {
                    // The readable unit of work is disposed before any network call starts.
                    using (var readableDb = mDbService.CreateReadable()) {
                        var lastUpdatedTime = LastUpdateTimeHelper.GetLastUpdateTime(readableDb.Db,
                            timeKey);

                        // After an earlier sync (time above 0), the deleted filter is cleared so
                        // the server also returns records deleted since then, and they can be
                        // removed locally. On a first sync (time 0 or less), only non-deleted
                        // records are requested.
                        reqParam.IsDeleted = lastUpdatedTime > 0 ? (bool?)null : false;
                        reqParam.LastUpdated = lastUpdatedTime;

                        // Resources whose parameters support an obsolete filter get the same value
                        // for IsObsolete.
                        if (reqParam is IGetObsoleteObjsParam obsoleteParam) {
                            obsoleteParam.IsObsolete = reqParam.IsDeleted;
                        }

                        // Paging always starts at page 0, and the page count comes back in that
                        // first response.
                        reqParam.PageIndex = 0;
                        reqParam.PageSize = reqParam.PageSize ?? DEFAULT_PAGE_SIZE;
                    }
                }

                // Shared by every page call. Each page records its API result and stored-data
                // result under its own page index.
                var apiResultList = new Dictionary<int, ApiEventArgs<ResponseDataContainer<TResponseData>>>();
                var dataResultList = new Dictionary<int, MilezoEventArgs<List<TModel>>>();
                
                // The first page is awaited alone and stored before any other page starts, because
                // its response supplies the page count and the LastUpdatedTime written at the end.
                // A storing failure throws and is caught by the general catch below.
                var apiResult = await GetUpdatedDataSinglePage(resourceId, contextId, toModelFunc,
                        reqParam, apiFunc, 0, apiResultList, dataResultList, beforeDbAction, afterDbAction);

                // A failed first page returns at once. Nothing is stored and the sync time stays
                // as it was.
                if (!apiResult.IsSuccess) {
                    if (apiResult.IsCancelled) {
                        return new MilezoEventArgs<List<TModel>>(ResultState.Cancelled);
                    }

                    return new MilezoEventArgs<List<TModel>>(GetErrorInfo(apiResult));
                }

                // Missing paging values count as 0.
                var pageIndex = apiResult.Data.PageIndex ?? 0;
                var pageCount = apiResult.Data.PageCount ?? 0;

                // A page count of 0 returns Success without writing a sync time.
                if (pageCount > 0) {
                    // The array holds one slot per remaining page. Example: PageCount 3 and
                    // PageIndex 0 give an array of length 2; the loop runs i = 0 and 1, requesting
                    // pages 1 and 2 into slots 0 and 1. With PageCount 1 the array is empty,
                    // Task.WhenAll completes at once, and only the sync time is written.
                    var apiTaskList = new Task<ApiEventArgs<ResponseDataContainer<TResponseData>>>[pageCount - 1];

                    // data index start from 1
                    for (var i = pageIndex; i < pageCount - 1; i++) {
                        var nextPageIndex = i + 1;
                        // Each page gets its own clone, so the concurrent requests do not share
                        // one PageIndex. Only the first request keeps the caller's ShowTotal
                        // value.
                        var pageReqParam = reqParam.Clone() as TObjParams;
                        pageReqParam.PageIndex = nextPageIndex;
                        pageReqParam.ShowTotal = false;

                        // This call is not awaited here, so all remaining pages run concurrently.
                        // Each one stores its page in its own unit of work when its response
                        // arrives.
                        var apiTask = GetUpdatedDataSinglePage(resourceId, contextId, toModelFunc,
                            pageReqParam, apiFunc, nextPageIndex, apiResultList, dataResultList,
                            beforeDbAction, afterDbAction);

                        apiTaskList[i] = apiTask;
                    }

                    // If any page throws, for example when storing it fails, the exception
                    // surfaces here and is handled by the catches below. Pages that already
                    // committed stay stored.
                    await Task.WhenAll(apiTaskList);

                    // Every task has completed at this point, so reading Result does not block.
                    if (apiTaskList.All(t => t.Result.IsSuccess)) {
                        // The sync time is written in a separate unit of work only after every
                        // page has committed. If any page fails, the earlier pages stay stored but
                        // the old time is kept, so the next run requests the same range again.
                        using (var writableDb = mDbService.CreateWritable(true)) {
                            // Uses the LastUpdatedTime reported with the first page.
                            UpdateLastUpdatedTime(timeKey, apiResult.Data.LastUpdatedTime, writableDb);

                            var milezoResult = new MilezoEventArgs(ResultState.Success);

                            writableDb.Commit();

                            return milezoResult;
                        }
                    }
                    else {
                        // Errors come from the first unsuccessful page in page order and are
                        // converted with ToModel.
                        var failedTask = apiTaskList.FirstOrDefault(t => !t.Result.IsSuccess);

                        MilezoEventArgs milezoResult = null;

                        if (failedTask != null) {
                            milezoResult = new MilezoEventArgs(failedTask.Result.ErrData.Errors.Select(e => e.ToModel()).ToList());
                        } else {
                            milezoResult = new MilezoEventArgs(ResultState.Cancelled);
                        }

                        apiTaskList = null;

                        return milezoResult;
                    }
                } else {
                    return new MilezoEventArgs(ResultState.Success);
                }                 
            }
            catch (OperationCanceledException) {
                // Cancellation raised anywhere above, including inside a page task, becomes a
                // Cancelled result.
                return new MilezoEventArgs<List<TModel>>(ResultState.Cancelled);
            }
            catch (Exception e) {
                // The log entry is tagged with contextId, and the caller receives a generic data
                // error code.
                D.LogW("[GetUpdatedDataAction] {0}: {1}", contextId, e);

                return new MilezoEventArgs<List<TModel>>(
                    mErrorHelper.GetMobErrorInfo(DataErrorCode.ApiGetUpdatedDataActionError));
            }
        }

        /// <summary>
        /// Fetches and stores one page. The API result is added to apiResultList under index before
        /// storing, and Dictionary.Add throws if that index is already present. An unsuccessful API
        /// result is returned without touching the database, and the caller inspects it.
        /// </summary>
        protected async Task<ApiEventArgs<ResponseDataContainer<TResponseData>>>
            GetUpdatedDataSinglePage<TObjParams>(string resourceId,
            string contextId, Func<TResponseData, TModel> toModelFunc,
            TObjParams reqParam,
            Func<HttpConfig, TObjParams, Task<ApiEventArgs<ResponseDataContainer<TResponseData>>>> apiFunc, int index,
            Dictionary<int, ApiEventArgs<ResponseDataContainer<TResponseData>>> apiResultList,
            Dictionary<int, MilezoEventArgs<List<TModel>>> dataResultList,
            Action<List<TModel>, List<TModel>, DatabaseUnitOfWork, ApiEventArgs<ResponseDataContainer<TResponseData>>> beforeDbAction = null,
            Action<List<TModel>, List<TModel>, DatabaseUnitOfWork, ApiEventArgs<ResponseDataContainer<TResponseData>>> afterDbAction = null)
            where TObjParams: GetObjsParam {
            var httpConfig = GetApiConfig(true);

            ApiEventArgs<ResponseDataContainer<TResponseData>> apiResult = await apiFunc(httpConfig, reqParam);            

            apiResultList.Add(index, apiResult);

            if (apiResult.IsSuccess) {                
                // Each page writes in its own writable unit of work, so pages commit independently
                // of one another.
                using (var writableDb = mDbService.CreateWritable(true)) {
                    var dataResult = ProcessResponseDataList(resourceId, contextId, apiResult,
                        toModelFunc, writableDb, index, beforeDbAction, afterDbAction);

                    dataResultList.Add(index, dataResult);                    
                    
                    // Throwing here skips Commit, so this page's writes are not committed. The
                    // caller sees an exception instead of the successful apiResult.
                    if (!dataResult.IsSuccess) {
                        throw new InvalidOperationException(
                            string.Format("Storing page {0} of {1} failed.", index, resourceId));
                    }

                    writableDb.Commit();
                }
            }

            return apiResult;                                   
        }

        /// <summary>
        /// Runs ProcessResponseDataListAction and turns exceptions into a result. Cancellation
        /// yields a new Cancelled result; other exceptions go to
        /// HandleProcessResponseDataListError, which can replace result through ref. contextId is
        /// used only for that error handling. Nothing is committed here, because the caller owns
        /// writableDb.
        /// </summary>
        protected MilezoEventArgs<List<TModel>> ProcessResponseDataList(string resourceId, string contextId,
            ApiEventArgs<ResponseDataContainer<TResponseData>> apiResult, Func<TResponseData, TModel> toModelFunc,
            DatabaseUnitOfWork writableDb, int index,
            Action<List<TModel>, List<TModel>, DatabaseUnitOfWork, ApiEventArgs<ResponseDataContainer<TResponseData>>> beforeDbAction = null,
            Action<List<TModel>, List<TModel>, DatabaseUnitOfWork, ApiEventArgs<ResponseDataContainer<TResponseData>>> afterDbAction = null)
             {
            var result = new MilezoEventArgs<List<TModel>>();

            try {
                ProcessResponseDataListAction(resourceId, apiResult, toModelFunc,
                                        writableDb, result, index, beforeDbAction, afterDbAction);                
            }
            catch (OperationCanceledException) {
                return new MilezoEventArgs<List<TModel>>(ResultState.Cancelled);
            }
            catch (Exception e) {
                HandleProcessResponseDataListError(e, contextId, ref result);
            }

            return result;
        }

        /// <summary>
        /// Splits a page into records to remove and records to keep, writes both, then runs the
        /// after callback and the notifications in the same unit of work. It is virtual, so a
        /// subclass can override how a page is stored.
        /// </summary>
        protected virtual void ProcessResponseDataListAction(string resourceId,
            ApiEventArgs<ResponseDataContainer<TResponseData>> apiResult,
            Func<TResponseData, TModel> toModelFunc,
            DatabaseUnitOfWork writableDb, MilezoEventArgs<List<TModel>> result,
            int index,
            Action<List<TModel>, List<TModel>, DatabaseUnitOfWork, ApiEventArgs<ResponseDataContainer<TResponseData>>> beforeDbAction = null,
            Action<List<TModel>, List<TModel>, DatabaseUnitOfWork, ApiEventArgs<ResponseDataContainer<TResponseData>>> afterDbAction = null) {
            // A null result or null Data leaves result.Data unset. No items gives an empty list,
            // with no database write and no notification.
            if (apiResult != null && apiResult.Data != null) {
                if (apiResult.Data.Items != null &&
                    apiResult.Data.Items.Any()) {
                    // The two filters are exact complements, so toModelFunc converts every item
                    // exactly once. Example: items A (deleted), B (obsolete) and C (neither) give
                    // [A, B] and [C].
                    var deletedOrObsoleteModels = (from obj in apiResult.Data.Items
                                                   where obj.IsDeleted || obj.IsObsolete
                                                   select toModelFunc(obj)).ToList();

                    var neededModels = (from obj in apiResult.Data.Items
                                        where !obj.IsDeleted && !obj.IsObsolete
                                        select toModelFunc(obj)).ToList();

                    // beforeDbAction receives the same list instances that are written next, so
                    // changes it makes to them alter what is deleted and inserted.
                    if (beforeDbAction != null) {
                        beforeDbAction(deletedOrObsoleteModels,
                                        neededModels, writableDb, apiResult);
                    }
                    
                    writableDb.Db.Connection.DeleteAll(deletedOrObsoleteModels);

                    if (neededModels.Any()) {
                        // Deleting the kept models first and then inserting them replaces any
                        // existing local rows. A record changed on the server therefore overwrites
                        // its local copy rather than being inserted beside it.
                        writableDb.Db.Connection.DeleteAll(neededModels);

                        writableDb.Db.Connection.InsertAll(neededModels);
                    }

                    
                    // afterDbAction runs after the writes but before the caller commits, so its
                    // own writes join the same commit.
                    if (afterDbAction != null) {
                        afterDbAction(deletedOrObsoleteModels,
                                        neededModels, writableDb, apiResult);
                    }
                    
                    // Changes are queued before GetUpdatedDataSinglePage commits. Updates are
                    // reported for the kept models and deletes for the removed ones.
                    NotifyListDataChanged(resourceId,
                                    neededModels, deletedOrObsoleteModels);
                    
                    result.Data = neededModels;
                }
                else {
                    result.Data = new List<TModel>();
                }
            }
        }

        /// <summary>
        /// Stores lastUpdatedTicks under the key built by LastUpdateTimeHelper.GetName.
        /// InsertOrReplace overwrites any row with the same primary key. The write takes effect
        /// only when the caller commits writableDb.
        /// </summary>
        protected virtual void UpdateLastUpdatedTime(string lastUpdatedTimeName, long lastUpdatedTicks,
            DatabaseUnitOfWork writableDb) {
            var lastUpdateTime = new LastUpdateTimestamp() {
                Name = lastUpdatedTimeName,
                LastUpdateTicks = lastUpdatedTicks
            };

            writableDb.Db.Connection.InsertOrReplace(lastUpdateTime);
        }

        /// <summary>
        /// Builds one batch with an Update entry per kept model, followed by a Delete entry per
        /// removed model, and hands it to the notifier under resourceId. Empty lists give an empty
        /// batch.
        /// </summary>
        protected void NotifyListDataChanged(string resourceId, List<TModel> updatedModels, List<TModel> deletedModels) {
            var changedList = new List<DataChanged>();

            foreach (var model in updatedModels) {
                changedList.Add(new DataChanged(model, ChangesSubType.Update, null));
            }

            foreach (var model in deletedModels) {
                changedList.Add(new DataChanged(model, ChangesSubType.Delete, null));
            }

            mDataChangedNotifier.AddChanges(resourceId, changedList);
        }

        /// <summary>
        /// Fetches one object and stores it through ProcessResponseData with change type Update.
        /// The id appears only in the log message, so apiFunc itself must target the object. A
        /// failed or cancelled API result returns without any database work.
        /// </summary>
        protected virtual async Task<MilezoEventArgs<TModel>>
            GetByIdAction(string resourceId, string id, Func<TResponseData, TModel> toModelFunc, 
            Func<HttpConfig, Task<ApiEventArgs<TResponseData>>> apiFunc,
            Action<TModel, DatabaseUnitOfWork, ApiEventArgs<TResponseData>> beforeDbAction = null,
            Action<TModel, DatabaseUnitOfWork, ApiEventArgs<TResponseData>> afterDbAction = null) {
            try {
                var httpConfig = GetApiConfig(true);

                var apiResult = await apiFunc(httpConfig);

                if (!apiResult.IsSuccess) {
                    if (apiResult.IsCancelled) {
                        return new MilezoEventArgs<TModel>(ResultState.Cancelled);
                    }

                    return new MilezoEventArgs<TModel>(GetErrorInfo(apiResult));
                }

                // ProcessResponseData can still record a Delete when the returned record is
                // flagged deleted or obsolete.
                return ProcessResponseData(resourceId, apiResult, toModelFunc, mDbService, ChangesSubType.Update, beforeDbAction, afterDbAction);
            }
            catch (OperationCanceledException) {
                return new MilezoEventArgs<TModel>(ResultState.Cancelled);
            }            
            catch (Exception e) {
                D.LogW("[GetByIdAction] {0}: {1}", id, e);

                return new MilezoEventArgs<TModel>(
                    mErrorHelper.GetMobErrorInfo(DataErrorCode.ApiGetByIdActionError));
            }
        }

        /// <summary>
        /// Follows the same flow as GetByIdAction, except that a stored record is reported as
        /// Create.
        /// </summary>
        protected virtual async Task<MilezoEventArgs<TModel>>
            PostAction(string resourceId, Func<TResponseData, TModel> toModelFunc,
            Func<HttpConfig, Task<ApiEventArgs<TResponseData>>> apiFunc,
            Action<TModel, DatabaseUnitOfWork, ApiEventArgs<TResponseData>> beforeDbAction = null,
            Action<TModel, DatabaseUnitOfWork, ApiEventArgs<TResponseData>> afterDbAction = null) {
            try {
                var httpConfig = GetApiConfig(true);

                var apiResult = await apiFunc(httpConfig);

                if (!apiResult.IsSuccess) {
                    if (apiResult.IsCancelled) {
                        return new MilezoEventArgs<TModel>(ResultState.Cancelled);
                    }

                    return new MilezoEventArgs<TModel>(GetErrorInfo(apiResult));
                }

                return ProcessResponseData(resourceId, apiResult, toModelFunc, mDbService, ChangesSubType.Create, beforeDbAction, afterDbAction);
            }
            catch (OperationCanceledException) {
                return new MilezoEventArgs<TModel>(ResultState.Cancelled);
            }
            catch (Exception e) {
                D.LogW("[PostAction]: {0}", e);

                return new MilezoEventArgs<TModel>(
                    mErrorHelper.GetMobErrorInfo(DataErrorCode.ApiPostActionError));
            }
        }

        /// <summary>
        /// Follows the same flow as GetByIdAction, reporting a stored record as Update.
        /// </summary>
        protected virtual async Task<MilezoEventArgs<TModel>>
            PutAction(string resourceId, Func<TResponseData, TModel> toModelFunc,
            Func<HttpConfig, Task<ApiEventArgs<TResponseData>>> apiFunc,
            Action<TModel, DatabaseUnitOfWork, ApiEventArgs<TResponseData>> beforeDbAction = null,
            Action<TModel, DatabaseUnitOfWork, ApiEventArgs<TResponseData>> afterDbAction = null) {
            try {
                var httpConfig = GetApiConfig(true);

                var apiResult = await apiFunc(httpConfig);

                if (!apiResult.IsSuccess) {
                    if (apiResult.IsCancelled) {
                        return new MilezoEventArgs<TModel>(ResultState.Cancelled);
                    }

                    return new MilezoEventArgs<TModel>(GetErrorInfo(apiResult));
                }

                return ProcessResponseData(resourceId, apiResult, toModelFunc, mDbService, ChangesSubType.Update, beforeDbAction, afterDbAction);
            }
            catch (OperationCanceledException) {
                return new MilezoEventArgs<TModel>(ResultState.Cancelled);
            }          
            catch (Exception e) {
                D.LogW("[PutAction]: {0}", e);

                return new MilezoEventArgs<TModel>(
                    mErrorHelper.GetMobErrorInfo(DataErrorCode.ApiPutActionError));
            }
        }

        /// <summary>
        /// Calls the delete API with modifiedTime, then removes the local row whose primary key is
        /// id. The string response is only passed on to the callbacks.
        /// </summary>
        protected virtual async Task<MilezoEventArgs<TModel>>
            DeleteAction(string resourceId, string id, long? modifiedTime, Func<HttpConfig, DeleteParam, Task<ApiEventArgs<string>>> apiFunc,
            Action<TModel, DatabaseUnitOfWork, ApiEventArgs<string>> beforeDbAction = null,
            Action<TModel, DatabaseUnitOfWork, ApiEventArgs<string>> afterDbAction = null) {
            try {
                var httpConfig = GetApiConfig(true);

                // DeleteParam carries only ModifiedTime, so apiFunc must supply which object to
                // delete.
                var reqParam = new DeleteParam() {
                    ModifiedTime = modifiedTime
                };

                var apiResult = await apiFunc(httpConfig, reqParam);

                if (!apiResult.IsSuccess) {
                    if (apiResult.IsCancelled) {
                        return new MilezoEventArgs<TModel>(ResultState.Cancelled);
                    }

                    return new MilezoEventArgs<TModel>(GetErrorInfo(apiResult));
                }

                return ProcessDeleteResponseData(resourceId, id, apiResult, mDbService, beforeDbAction, afterDbAction);
            }
            catch (OperationCanceledException) {
                return new MilezoEventArgs<TModel>(ResultState.Cancelled);
            }          
            catch (Exception e) {
                D.LogW("[DeleteAction] {0}: {1}", id, e);

                return new MilezoEventArgs<TModel>(
                    mErrorHelper.GetMobErrorInfo(DataErrorCode.ApiDeleteActionError));
            }
        }

        /// <summary>
        /// Removes the local copy after a successful delete call. If no row has primary key id,
        /// nothing is written, no change is queued, nothing is committed, and result is returned
        /// with Data unset.
        /// </summary>
        protected MilezoEventArgs<TModel> ProcessDeleteResponseData(string resourceId, string id, 
            ApiEventArgs<string> apiResult, IDatabaseService dbService, 
            Action<TModel, DatabaseUnitOfWork, ApiEventArgs<string>> beforeDbAction = null,
            Action<TModel, DatabaseUnitOfWork, ApiEventArgs<string>> afterDbAction = null) {
            var result = new MilezoEventArgs<TModel>();

            try {
                if (apiResult != null) {
                    using (var writableDb = dbService.CreateWritable(true)) {                        
                        // Looks up the row by primary key, so id must match the TModel key column.
                        var model = writableDb.Db.Connection.Find<TModel>(id);

                        if (model != null) {
                            if (beforeDbAction != null) {
                                beforeDbAction(model, writableDb, apiResult);
                            }

                            writableDb.Db.Connection.Delete(model);

                            // The change is queued before Commit below.
                            mDataChangedNotifier.AddChange(resourceId,
                                            new DataChanged(model, ChangesSubType.Delete, null));

                            if (afterDbAction != null) {
                                afterDbAction(model, writableDb, apiResult);
                            }

                            result.Data = model;

                            // Commit comes last, so a throw from afterDbAction or the notifier
                            // leaves the delete uncommitted and goes to
                            // HandleProcessResponseDataError.
                            writableDb.Commit();
                        }                        
                    }
                }
            }
            catch (OperationCanceledException) {
                return new MilezoEventArgs<TModel>(ResultState.Cancelled);
            }
            catch (Exception e) {
                HandleProcessResponseDataError(e, ref result);
            }

            return result;
        }

        /// <summary>
        /// Stores one returned object. A deleted or obsolete record is removed locally and reported
        /// as Delete; otherwise it is inserted or replaced and reported with changeType.
        /// result.Data holds the model in both cases.
        /// </summary>
        protected MilezoEventArgs<TModel> ProcessResponseData(string resourceId, 
            ApiEventArgs<TResponseData> apiResult, 
            Func<TResponseData, TModel> toModelFunc, IDatabaseService dbService,
            ChangesSubType changeType,
            Action<TModel, DatabaseUnitOfWork, ApiEventArgs<TResponseData>> beforeDbAction = null,
            Action<TModel, DatabaseUnitOfWork, ApiEventArgs<TResponseData>> afterDbAction = null) {
            var result = new MilezoEventArgs<TModel>();            

            try {
                if (apiResult != null) {
                    using (var writableDb = mDbService.CreateWritable(true)) {
                        // The model is built before beforeDbAction runs, so the callback sees the
                        // object that will be written and can change it.
                        var model = toModelFunc(apiResult.Data);

                        if (beforeDbAction != null) {
                            beforeDbAction(model, writableDb, apiResult);
                        }

                        // The delete-or-keep decision reads the flags on the response, not on the
                        // converted model.
                        if (apiResult.Data.IsDeleted || apiResult.Data.IsObsolete) {
                            writableDb.Db.Connection.Delete(model);

                            mDataChangedNotifier.AddChange(resourceId,
                                            new DataChanged(model, ChangesSubType.Delete, null));
                        } else {
                            // InsertOrReplace adds the row or overwrites the one with the same
                            // primary key, so the same path serves both create and update.
                            writableDb.Db.Connection.InsertOrReplace(model);

                            mDataChangedNotifier.AddChange(resourceId,
                                            new DataChanged(model, changeType, null));
                        }
                       
                        if (afterDbAction != null) {
                            afterDbAction(model, writableDb, apiResult);
                        }

                        result.Data = model;

                        // Commit comes last. An exception from either callback, the write or the
                        // notifier skips it, and the catch passes the exception to
                        // HandleProcessResponseDataError through ref.
                        writableDb.Commit();
                    }
                }
            }
            catch (OperationCanceledException) {
                return new MilezoEventArgs<TModel>(ResultState.Cancelled);
            }
            catch (Exception e) {
                HandleProcessResponseDataError(e, ref result);
            }

            return result;
        }
    }
}
