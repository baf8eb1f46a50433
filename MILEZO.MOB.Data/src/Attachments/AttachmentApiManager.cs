/*
 * Connects the attachment web API to the local database and the device picture folder. Fetches by
 * farm or by one owning object convert each record with ToModel, set LocalFilePath from the
 * picture folder and the attachment id, then delete and update local rows through the model
 * manager. The object fetch requests page 0 first, then requests every remaining page at once and
 * waits for all of them. GetFile saves downloaded content under the attachment id in that same
 * folder, and Post uploads a temporary file with a guessed MIME type.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Helper;
using MOB.Common;
using MOB.Common.DB;
using MOB.Common.Data;
using MOB.Common.Http;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Attachments;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Api;
using MILEZO.MOB.Data.Sync.Model;
using MILEZO.MOB.Data.Error;
using MILEZO.MOB.Common;
using MOB.Common.Util;
using MOB.Common.Error;
using MILEZO.MOB.Error;
using MILEZO.MOB.Helper;

namespace MILEZO.MOB.Data.Attachments
{
    /// <summary>
    /// Specializes the shared API manager for Attachment models built from AttachmentResponseData,
    /// so base actions receive ToModel as their converter.
    /// </summary>
    public class AttachmentApiManager : BaseCommonApiManager<Attachment, AttachmentResponseData>
    {
        /// <summary>
        /// Used for every HTTP call; each call also gets a config from GetApiConfig and the
        /// caller's cancellation token.
        /// </summary>
        private readonly AttachmentApi mApi;
        /// <summary>
        /// Supplies PublicPictureFolder, where downloaded files are written and local paths point.
        /// </summary>
        private readonly IInputOutputHelper mIoHelper;
        /// <summary>
        /// Applies deletions and updates to local attachment rows inside the writable unit of work.
        /// </summary>
        private readonly AttachmentManager mModelManager;

        /// <summary>
        /// Resource key passed to every base action and used when raising change notifications.
        /// </summary>
        public string ResourceId { get; }

        public AttachmentApiManager(AttachmentApi api, AttachmentManager modelManager, IDatabaseService dbService,
            ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier, IInputOutputHelper ioHelper) : base(dbService, appSettings, dataChangedNotifier)
        {
            ResourceId = "attachments";

            mModelManager = modelManager;
            mApi = api;
            mIoHelper = ioHelper;
        }

        /// <summary>
        /// Requests attachment changes for a whole farm; a null Objectid means the request is not
        /// narrowed to one object.
        /// </summary>
        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var reqParam = new AttachmentGetObjsParam
            {
                FarmId = farmId,
                Objectid = null
            };

            // The first callback sets local paths on updated models and the second writes them,
            // both receiving the same deleted and updated lists.
            return GetUpdatedDataAction(ResourceId, farmId, reqParam,
                ToModel,
                (config, param) => mApi.Get(param, config, ct),
                (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    // The path comes from the id alone, so "abc" becomes
                    // "{PublicPictureFolder}/abc" whether or not the file has been downloaded yet.
                    foreach (var m in updatedModels)
                        m.LocalFilePath = GetLocalFilePath(m);
                },
                (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    // Deletions are applied before updates within the same writable database.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }

        /// <summary>
        /// Does its own paging, first page then the rest in parallel, instead of delegating to
        /// GetUpdatedDataAction, and passes objectId where the farm-wide fetch passes farmId.
        /// </summary>
        public async Task<MilezoEventArgs> GetUpdatedDataByObjectId(string objectId, CancellationToken ct)
        {
            // These three delegates are shared by every page request, so each page sets paths and
            // writes rows the same way.
            var apiFunc = new Func<HttpConfig, AttachmentGetObjsParam, Task<ApiEventArgs<ResponseDataContainer<AttachmentResponseData>>>>(
                (config, param) => mApi.Get(param, config, ct));
            var beforeDbAction = new Action<List<Attachment>, List<Attachment>, DatabaseUnitOfWork, ApiEventArgs<ResponseDataContainer<AttachmentResponseData>>>(
                (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    foreach (var m in updatedModels)
                        m.LocalFilePath = GetLocalFilePath(m);
                });
            var afterDbAction = new Action<List<Attachment>, List<Attachment>, DatabaseUnitOfWork, ApiEventArgs<ResponseDataContainer<AttachmentResponseData>>>(
                (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });

            // Filters by objectId only and asks for records that are not deleted.
            var reqParam = new AttachmentGetObjsParam
            {
                FarmId = null,
                Objectid = objectId,
                IsDeleted = false
            };

            try
            {
                if (reqParam != null)
                {
                    // When the parameter type supports obsolete filtering, IsObsolete copies
                    // IsDeleted, so it is false here.
                    if (reqParam is IGetObsoleteObjsParam p) p.IsObsolete = reqParam.IsDeleted;
                    // Paging always starts at page 0; a PageSize left unset falls back to
                    // DEFAULT_PAGE_SIZE.
                    reqParam.PageIndex = 0;
                    reqParam.PageSize = reqParam.PageSize == null ? DEFAULT_PAGE_SIZE : reqParam.PageSize;
                }

                // Both dictionaries are keyed by page index and handed to every page call, so
                // concurrent pages share them.
                var apiResultList = new Dictionary<int, ApiEventArgs<ResponseDataContainer<AttachmentResponseData>>>();
                var dataResultList = new Dictionary<int, MilezoEventArgs<List<Attachment>>>();

                // Firstly, we need to get the first page
                var apiResult = await GetUpdatedDataSinglePage(ResourceId, objectId,
                    ToModel, reqParam, apiFunc, 0,
                    apiResultList, dataResultList,
                    beforeDbAction, afterDbAction);
                // If the first page fails, no other page is requested; cancellation and errors are
                // reported separately.
                if (!apiResult.IsSuccess)
                {
                    if (apiResult.IsCancelled)
                        return new MilezoEventArgs<List<Attachment>>(ResultState.Cancelled);
                    return new MilezoEventArgs<List<Attachment>>(GetErrorInfo(apiResult));
                }

                // Continue getting data from following pages asynchronously
                var pageIdx = apiResult.Data.PageIndex == null ? 0 : (int)apiResult.Data.PageIndex;
                // Missing PageIndex or PageCount count as 0, and a count of 0 ends the fetch with
                // success after the first page.
                var pageCount = apiResult.Data.PageCount == null ? 0 : (int)apiResult.Data.PageCount;
                if (pageCount > 0)
                {
                    // With PageCount 4 and PageIndex 0 the array holds 3 tasks, and the loop fills
                    // slots 0 to 2 with requests for pages 1 to 3.
                    var tasks = new Task<ApiEventArgs<ResponseDataContainer<AttachmentResponseData>>>[pageCount - 1];
                    for (var i = pageIdx; i < pageCount - 1; i++)
                    {
                        // The page number is copied per iteration so each request keeps its own
                        // value.
                        var j = i + 1;
                        // Each concurrent request gets its own cloned parameter; sharing reqParam
                        // would let every request see the last PageIndex written.
                        var reqP = reqParam.Clone() as AttachmentGetObjsParam;
                        reqP.PageIndex = j;
                        var curTask = GetUpdatedDataSinglePage(ResourceId, objectId, ToModel, reqP, apiFunc, j,
                            apiResultList, dataResultList,
                            beforeDbAction, afterDbAction);
                        tasks[i] = curTask;
                    }

                    // Every page runs to completion before results are checked, so a failing page
                    // does not stop the others.
                    await Task.WhenAll(tasks);
                    if (tasks.All(t => t.Result.IsSuccess))
                        return new MilezoEventArgs(ResultState.Success);

                    // Only the errors of the first failing page, in array order, are returned.
                    var errTask = tasks.FirstOrDefault(t => t.Result.IsSuccess == false);
                    if (errTask != null)
                        return new MilezoEventArgs(errTask.Result.ErrData.Errors.Select(e => e.ToModel()).ToList());
                    return new MilezoEventArgs(ResultState.Cancelled);
                }

                return new MilezoEventArgs(ResultState.Success);
            }
            catch (OperationCanceledException)
            {
                // Cancellation thrown anywhere above is reported as a Cancelled result, not as an
                // error.
                return new MilezoEventArgs<List<Attachment>>(ResultState.Cancelled);
            }
            catch (Exception e)
            {
                D.LogW("[GetUpdatedDataAction] {0}: {1}", objectId, e.ToString());
                return new MilezoEventArgs<List<Attachment>>(mErrorHelper.GetMobErrorInfo<DataErrorCode>(DataErrorCode.ApiGetUpdatedDataActionError,
                    MobErrorType.System));
            }
        }

        /// <summary>
        /// Fetches and stores one attachment; the write step receives only the id, while the model
        /// gets its local path beforehand.
        /// </summary>
        public Task<MilezoEventArgs<Attachment>> GetById(string id, CancellationToken ct)
        {
            return GetByIdAction(ResourceId, id,
                ToModel,
                config => mApi.GetById(id, config, ct),
                (model, writableDb, apiResult) => { model.LocalFilePath = GetLocalFilePath(model); },
                (model, writableDb, apiResult) => mModelManager.UpdateLocalData(writableDb, id));
        }

        /// <summary>
        /// Downloads the content at WebPath and saves it as a file named by the attachment id; the
        /// returned Data is the request model itself.
        /// </summary>
        public async Task<MilezoEventArgs<Attachment>> GetFile(Attachment reqData, CancellationToken ct)
        {
            try
            {
                var config = GetApiConfig(false);
                var apiResult = await mApi.GetFile(reqData.WebPath, config, ct);
                if (!apiResult.IsSuccess)
                {
                    if (apiResult.IsCancelled) return new MilezoEventArgs<Attachment>(ResultState.Cancelled);
                    return new MilezoEventArgs<Attachment>(GetErrorInfo(apiResult));
                }

                var result = new MilezoEventArgs<Attachment>();
                result.Data = reqData;
                using (var httpStream = await apiResult.Data.ReadAsStreamAsync())
                {
                    // Using the id as the file name keeps the saved file at the location that
                    // GetLocalFilePath reports.
                    var fileName = reqData.Id;
                    // The storage folder is prepared before the path is built and the file is
                    // created.
                    StorageHelper.PrepareAttachmentStorage(mIoHelper);

                    var filePath = Path.Combine(mIoHelper.PublicPictureFolder, fileName);
                    // File.Create replaces any existing file of the same name, and the copy uses a
                    // 128-byte buffer and honours the token.
                    using (var fileStream = File.Create(filePath))
                        await httpStream.CopyToAsync(fileStream, 128, ct);
                    // A change notification is raised only if the token was not cancelled after
                    // the copy.
                    if (ct.IsCancellationRequested == false)
                        mDataChangedNotifier.AddChange(ResourceId, new DataChanged(reqData, ChangesSubType.Update, null));

                    return result;
                }
            }
            catch (OperationCanceledException)
            {
                return new MilezoEventArgs<Attachment>(ResultState.Cancelled);
            }
            catch (Exception e)
            {
                D.LogW("[GetFile]: {0}", e.ToString());
                return new MilezoEventArgs<Attachment>(mErrorHelper.GetMobErrorInfo<DataErrorCode>(DataErrorCode.ApiGetByIdActionError,
                    MobErrorType.System));
            }
        }

        /// <summary>
        /// Uploads the file at TemporaryFilePath together with the converted attachment metadata,
        /// then processes the response as a created record.
        /// </summary>
        public async Task<MilezoEventArgs<Attachment>> Post(Attachment reqData, CancellationToken ct)
        {
            try
            {
                // The metadata conversion runs before the file is opened; an Id that is not a GUID
                // throws and ends in the ApiPostActionError result.
                var reqApiData = reqData.ToApiModel();
                var config = GetApiConfig(true);

                // The file stream stays open until the upload call returns, because the stream
                // content reads from it.
                using (var stream = File.OpenRead(reqData.TemporaryFilePath))
                {
                    var fileContent = new StreamContent(stream);
                    // A MIME type is guessed only when the path has an extension; otherwise no
                    // Content-Type header is set on the file part.
                    if (!string.IsNullOrEmpty(Path.GetExtension(reqData.TemporaryFilePath).ToLower()))
                    {
                        var mimeType = HeyRed.Mime.MimeGuesser.GuessMimeType(reqData.TemporaryFilePath);
                        if (mimeType != null)
                            fileContent.Headers.ContentType = new MediaTypeHeaderValue(mimeType);
                    }

                    // Only the file name part of the temporary path is sent with the upload.
                    var apiResult = await mApi.Post(fileContent, Path.GetFileName(reqData.TemporaryFilePath), reqApiData, config, ct);
                    if (!apiResult.IsSuccess)
                    {
                        if (apiResult.IsCancelled) return new MilezoEventArgs<Attachment>(ResultState.Cancelled);
                        return new MilezoEventArgs<Attachment>(GetErrorInfo(apiResult));
                    }

                    // The created record is converted and given its local path before
                    // ProcessResponseData handles it with the Create change type.
                    return ProcessResponseData(ResourceId, apiResult, ToModel, mDbService, ChangesSubType.Create,
                        (model, dbAccessParam, apiResultParam) => { model.LocalFilePath = GetLocalFilePath(model); });
                }
            }
            catch (Exception e)
            {
                D.LogW("[Post]: {0}", e.ToString());
                return new MilezoEventArgs<Attachment>(mErrorHelper.GetMobErrorInfo<DataErrorCode>(DataErrorCode.ApiPostActionError,
                    MobErrorType.System));
            }
        }

        /// <summary>
        /// The id and the optional modified time go to DeleteAction, which builds the request
        /// parameter passed to the API delete.
        /// </summary>
        public Task<MilezoEventArgs<Attachment>> Delete(string id, long? modifiedTime, CancellationToken ct)
        {
            return DeleteAction(ResourceId, id, modifiedTime,
                (config, reqParam) => mApi.Delete(id, reqParam, config, ct));
        }

        private string GetLocalFilePath(Attachment model)
        {
            var filePath = $"{mIoHelper.PublicPictureFolder}/{model.Id}";
            return filePath;
        }

        #region Convert helpers

        /// <summary>
        /// Instance wrapper that lets the extension conversion be passed as a method group to the
        /// base actions.
        /// </summary>
        protected Attachment ToModel(AttachmentResponseData responseData)
        {
            return responseData.ToModel();
        }

        #endregion
    }
}
