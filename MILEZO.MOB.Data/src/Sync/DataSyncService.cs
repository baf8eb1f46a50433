/*
 * Runs two-way sync between the local database and plugin sync controllers. A get side
 * periodically downloads changed resources, and a set side uploads queued local change records.
 * Both sides share one AsyncAutoResetEvent, so a download pass for the selected farm and each
 * single upload take turns, and Pause holds that same handle to block both. DataSyncService wires
 * them together: Initialize builds the resource-to-plugin map and forwards the get side's events,
 * Start launches the set side and then the get side, and Stop cancels both. The get side
 * reschedules itself from ApplicationSettings.SynchronizationInterval and LastSyncGetTime, while
 * the set side runs on Start and again on NotifyHasWork.
 */
using MOB.Common;
using MOB.Common.DB;
using MOB.Common.Error;
using MOB.Common.LocalEvents;
using MOB.Common.TaskAction;
using MOB.Common.Util;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Common;
using System.Linq;
using MILEZO.MOB.Data.Sync.Model;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.Data;
using MILEZO.MOB.Data.Sync.Controller;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Error;
using MILEZO.MOB.Data.ChangedResources;
using MILEZO.MOB.Data.Farms;
using MILEZO.Shared.Core;

namespace MILEZO.MOB.Data.Sync
{
    public partial class DataSyncService : ISyncService
    {
        /// <summary>
        /// Download loop. Start schedules a pass, and each pass waits on the shared handle, fetches
        /// and applies changed resources, then schedules the next pass. Stop and ResumeWaiting
        /// cancel the current source to end a pending idle wait.
        /// </summary>
        public class DataGetSynchronizer
        {
            /// <summary>
            /// Raised only when the status really changes, on whichever thread called SetStatus.
            /// </summary>
            public event EventHandler<SyncEventArgs> StatusChanged;
            /// <summary>
            /// Raised at most once per GetChangesFromServer call: when a farms or organizations
            /// refresh returned true, or when no farm is selected after the farms request.
            /// </summary>
            public event EventHandler<EventArgs> SelectedFarmChanged;

            public SyncStatus Status { get; private set; }

            /// <summary>
            /// Shared with the set synchronizer and with Pause, so whoever holds it has exclusive
            /// use of the sync exchange.
            /// </summary>
            private readonly AsyncAutoResetEvent mGetSetWaitHandle;
            private readonly IDatabaseService mDbService;
            private readonly ApplicationSettings mAppSettings;
            private readonly TaskHelper mTaskHelper;
            private readonly DataErrorHelper mErrorHelper;
            /// <summary>
            /// mIsStarted is true between Start and Stop. mIsRunning is set when a pass is queued
            /// and cleared in the pass's finally block; while it is true, ResumeWaiting does
            /// nothing.
            /// </summary>
            private volatile bool mIsStarted;
            private volatile bool mIsRunning;
            /// <summary>
            /// Replaced by ResumeWaiting and set to null by Stop, both under mStartStopLock.
            /// </summary>
            private CancellationTokenSource mCts;
            /// <summary>
            /// Set by Start. While it is still null, RequestUpdatedData answers every resource with
            /// SyncControllerNotFound.
            /// </summary>
            private Dictionary<string, ISyncChangesProvider> mResourceIdPluginMap;
            private ChangedResourceController mChangedResourceController;

            private readonly object mStartStopLock = new object();

            public DataGetSynchronizer(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService,
                AsyncAutoResetEvent waitHandle, ApplicationSettings appSettings, ChangedResourceController changeResourceController)
            {
                mDbService = dbService;
                // Passes are queued on the provider's low-priority scheduler.
                mTaskHelper = new TaskHelper(schedulerProvider.LowPriorityScheduler);
                mGetSetWaitHandle = waitHandle;
                mAppSettings = appSettings;
                mChangedResourceController = changeResourceController;
                mErrorHelper = new DataErrorHelper();
            }

            /// <summary>
            /// A second call while started is ignored. The map is kept by reference, and the plugin
            /// list is handed to ChangedResourceController. The first pass waits for whatever
            /// remains of the interval since LastSyncGetTime.
            /// </summary>
            public void Start(List<ISyncChangesProvider> syncPlugins, Dictionary<string, ISyncChangesProvider> resourceIdPluginMap)
            {
                lock (mStartStopLock)
                {
                    if (!mIsStarted)
                    {
                        D.LogV("[SYNC-GET] Starting");

                        mResourceIdPluginMap = resourceIdPluginMap;
                        mChangedResourceController.Plugins = syncPlugins;
                        mIsStarted = true;
                        // A new source is needed on each start because Stop disposes the previous
                        // one.
                        mCts = new CancellationTokenSource();
                        SetStatus(SyncStatus.Started);
                        StartGetThread(mCts);

                        D.LogV("[SYNC-GET] Started");
                    }
                }
            }

            public void Stop()
            {
                lock (mStartStopLock)
                {
                    if (mIsStarted)
                    {
                        D.LogV("[SYNC-GET] Stopping");

                        if (mCts != null)
                        {
                            // Cancelling ends an idle Task.Delay quietly and makes a running pass
                            // throw at its next ThrowIfCancellationRequested.
                            mCts.Cancel();
                            mCts.Dispose();
                            mCts = null;
                        }

                        mTaskHelper.CancelAllRequests();
                        // Stopped is reported before mIsStarted clears. A delayed StartGetThread
                        // that reaches its lock after this sees mIsStarted false and starts
                        // nothing.
                        SetStatus(SyncStatus.Stopped);
                        mIsStarted = false;

                        D.LogV("[SYNC-GET] Stopped");
                    }
                }
            }

            /// <summary>
            /// Cuts short the idle wait between passes. It does nothing before Start or while a
            /// pass is running, so a running pass is never replaced midway.
            /// </summary>
            public void ResumeWaiting(bool immediate)
            {
                lock (mStartStopLock)
                {
                    if (mIsStarted && !mIsRunning)
                    {
                        D.LogV("[SYNC-GET] Resuming");

                        if (mCts != null)
                        {
                            // Cancelling the old source ends its pending Task.Delay, and that
                            // StartGetThread call returns without starting a pass.
                            mCts.Cancel();
                            mCts.Dispose();
                            mCts = null;
                        }

                        mCts = new CancellationTokenSource();
                        // Immediate uses delay 0, which skips the Idle status and the wait.
                        // Otherwise the delay is recomputed from LastSyncGetTime, so a resume does
                        // not restart the full interval.
                        if (immediate)
                        {
                            StartGetThread(0, mCts).Forget();
                        }
                        else
                        {
                            StartGetThread(mCts);
                        }

                        D.LogV("[SYNC-GET] Resumed");
                    }
                }
            }

            /// <summary>
            /// The delay is the interval minus the time since the last successful pass. Example:
            /// with an interval of 60000 ms and the last pass 45 s ago, lapsed is 45000 and remain
            /// is 15000, so the synchronizer idles for 15 s. If the last pass was 90 s ago, remain
            /// is -30000, which is not positive, so the pass starts at once. The int cast truncates
            /// the fraction.
            /// </summary>
            private void StartGetThread(CancellationTokenSource cts)
            {
                var lapsed = DateTimeOffset.Now - mAppSettings.LastSyncGetTime;
                var remain = mAppSettings.SynchronizationInterval - lapsed.TotalMilliseconds;
                StartGetThread((int)remain, cts).Forget();
            }

            /// <summary>
            /// Waits for the delay, then queues a pass. A cancelled or failing delay returns
            /// without queuing, so a stopped or resumed wait leaves no pass behind.
            /// </summary>
            private async Task StartGetThread(int delay, CancellationTokenSource cts)
            {
                if (delay > 0)
                {
                    SetStatus(SyncStatus.Idle);

                    try
                    {
                        D.LogV("[SYNC-GET] Idle for {0}ms", delay);
                        // cts can be null when a finished pass schedules the next one with mCts
                        // after Stop has cleared it.
                        if (cts == null || cts.IsCancellationRequested)
                        {
                            return;
                        }
                        await Task.Delay(delay, cts.Token);
                    }
                    catch (TaskCanceledException)
                    {
                        return;
                    }
                    catch (Exception)
                    {
                        // This also covers the ObjectDisposedException thrown when Token is read
                        // after Stop or ResumeWaiting disposed the source.
                        return;
                    }
                }

                // The checks are repeated under the lock, so a Stop or ResumeWaiting that ran
                // during the delay takes precedence.
                lock (mStartStopLock)
                {
                    if (mIsStarted && !cts.IsCancellationRequested)
                    {
                        mIsRunning = true;
                        // Any earlier request named DataGetSynchronizer is cancelled before the
                        // new one is queued as LongRunning.
                        mTaskHelper.CancelRequest("DataGetSynchronizer");
                        mTaskHelper.PerformTask<MilezoEventArgs>("DataGetSynchronizer", SyncGetAction, cts, TaskCreationOptions.LongRunning).Forget();
                    }
                }
            }

            /// <summary>
            /// One download pass. It returns an empty result, and cancellation surfaces as an
            /// exception from ThrowIfCancellationRequested.
            /// </summary>
            private async Task<MilezoEventArgs> SyncGetAction(CancellationToken ct)
            {
                D.LogV("[SYNC-GET] Action Started");

                bool isWaited = false;
                try
                {
                    // Blocks while an upload is running or the service is paused. isWaited records
                    // ownership, so the finally block releases the handle only if this pass still
                    // holds it.
                    await mGetSetWaitHandle.WaitAsync();
                    isWaited = true;
                    ct.ThrowIfCancellationRequested();

                    SetStatus(SyncStatus.DownloadingStart);

                    List<ChangedResourceItem> changedResourcesList;
                    using (var readableDb = mDbService.CreateReadable())
                    {
                        // Request parameters here cover only the currently selected farm; other
                        // farms follow in SyncOtherFarms.
                        changedResourcesList = mChangedResourceController.GetRequestParam(readableDb, mAppSettings.SelectedFarm);
                    }
                    MilezoEventArgs<List<ChangedResourceItem>> changedResourceResult
                        = await mChangedResourceController.GetUpdatedResources(changedResourcesList, ct);
                    ct.ThrowIfCancellationRequested();
                    // Changes are applied locally only when the changed-resources request
                    // succeeded.
                    if (changedResourceResult.State == ResultState.Success)
                    {
                        await GetChangesFromServer(changedResourceResult.Data, ct);
                    }

                    // The handle is released before other farms are synced and settings are
                    // written, so uploads can run during the rest of the pass.
                    mGetSetWaitHandle.Set();
                    isWaited = false;

                    // On Success, other farms are synced, LastSyncGetTime is saved, and then the
                    // next pass is scheduled a full interval away. On Error, only the rescheduling
                    // happens, so LastSyncGetTime keeps its old value.
                    if (changedResourceResult.State == ResultState.Success)
                    {
                        ct.ThrowIfCancellationRequested();
                        await SyncOtherFarms(ct);

                        using (var writableDb = mDbService.CreateWritable())
                        {
                            mAppSettings.LastSyncGetTime = DateTimeOffset.Now; 
                            mAppSettings.Update(writableDb.Db);
                            writableDb.Commit();
                        }

                        SetStatus(SyncStatus.DownloadingEnd);
                        StartGetThread(mAppSettings.SynchronizationInterval, mCts).Forget();
                    }
                    else if (changedResourceResult.State == ResultState.Error)
                    {
                        SetStatus(SyncStatus.DownloadingEnd);
                        StartGetThread(mAppSettings.SynchronizationInterval, mCts).Forget();
                    }
                }
                finally
                {
                    // The finally block also runs on cancellation or any exception. Clearing
                    // mIsRunning lets ResumeWaiting act again.
                    if (isWaited)
                    {
                        mGetSetWaitHandle.Set();
                        isWaited = false;
                    }
                    mIsRunning = false;

                    D.LogV("[SYNC-GET] Action Stopped");
                }

                return new MilezoEventArgs();
            }

            /// <summary>
            /// Works in two phases. First, inside one write transaction, each resource flagged
            /// NeedRefreshData is refreshed through its plugin's SyncManager; resources with no
            /// plugin are skipped. Second, each resource is requested from the server one at a time
            /// through RequestUpdatedData. If either phase flagged a possible farm reselect,
            /// SelectedFarmChanged is raised once at the end.
            /// </summary>
            private async Task GetChangesFromServer(List<ChangedResourceItem> changedResourcesList, CancellationToken ct)
            {
                bool potentialFarmReselect = false;

                using (var writableDb = mDbService.CreateWritable())
                {
                    foreach (var resource in changedResourcesList)
                    {
                        if (mResourceIdPluginMap.ContainsKey(resource.Name))
                        {
                            var provider = mResourceIdPluginMap[resource.Name];
                            if (resource.NeedRefreshData)
                            {
                                bool result = provider.SyncManager.RefreshResourceData(writableDb, resource.ContextId, resource.Name);
                                // A true result from refreshing organizations or farms flags a
                                // reselect, and |= keeps any earlier true.
                                switch (resource.Name)
                                {
                                    case "organizations":
                                    case "farms":
                                        potentialFarmReselect |= result;
                                        break;
                                }
                            }
                        }
                    }

                    // One commit covers all refreshes, before any server request starts.
                    writableDb.Commit();
                }

                var emptyGuidString = Guid.Empty.ToString();
                Dictionary<ChangedResourceItem, MilezoEventArgs> results = new Dictionary<ChangedResourceItem, MilezoEventArgs>();
                foreach (var resource in changedResourcesList)
                {
                    // Cancellation is checked between resources, so a cancelled pass stops before
                    // the next request.
                    ct.ThrowIfCancellationRequested();
                    var result = await RequestUpdatedData(resource.ContextId, resource.Name, ct);
                    results.Add(resource, result);

                    // After the farms request, a selected farm that is null, empty or equal to
                    // Guid.Empty's string form also flags a reselect.
                    if (resource.Name == "farms")
                    {
                        if (String.IsNullOrEmpty(mAppSettings.SelectedFarm) || emptyGuidString.Equals(mAppSettings.SelectedFarm))
                        {
                            potentialFarmReselect = true;
                        }
                    }
                }
                if (potentialFarmReselect)
                {
                    OnSelectedFarmChanged();
                }
            }

            /// <summary>
            /// The service's RequestUpdatedData forwards here for on-demand requests. If the map is
            /// unset or lacks the resource, the result is an error with SyncControllerNotFound. If
            /// the plugin supplies no controller, the result is NotSupported. Otherwise the
            /// controller's own result is returned.
            /// </summary>
            public async Task<MilezoEventArgs> RequestUpdatedData(string contextId, string resourceId, CancellationToken token)
            {
                MilezoEventArgs result = null;
                if (mResourceIdPluginMap != null && mResourceIdPluginMap.ContainsKey(resourceId))
                {
                    D.LogV("[SYNC-GET] Get started: {0}", resourceId);

                    var controller = mResourceIdPluginMap[resourceId].SyncManager?.GetSyncController(resourceId);
                    if (controller != null)
                    {
                        result = await controller.SyncChangesFromServer(contextId, token);
                    }
                    else
                    {
                        D.LogD("Plugin Sync do not support: {0}", resourceId);
                        result = new MilezoEventArgs(ResultState.NotSupported);
                    }

                    D.LogV("[SYNC-GET] Get stopped: {0}", resourceId);
                }
                else
                {
                    result = new MilezoEventArgs();
                    result.AddError(mErrorHelper.GetMobErrorInfo(DataErrorCode.SyncControllerNotFound));
                    D.LogW("[SYNC-GET] No plugin to handle resource: {0}", resourceId);
                }

                return result;
            }

            /// <summary>
            /// Repeats the changed-resources fetch and apply for each farm from GetOrderedFarms, in
            /// order, without holding the shared handle. A failed changed-resources request for one
            /// farm only skips that farm.
            /// </summary>
            private async Task SyncOtherFarms(CancellationToken ct)
            {
                List<Farm> farms;
                using (var readableDb = mDbService.CreateReadable())
                {
                    farms = GetOrderedFarms(readableDb);
                }

                D.LogV("[SYNC-GET] Started: Sync other farms. Count: {0}", farms.Count);

                foreach(var farm in farms)
                {
                    // Checked between farms, so cancellation stops before the next farm's request.
                    ct.ThrowIfCancellationRequested();

                    List<ChangedResourceItem> changedResourcesList;
                    using (var readableDb = mDbService.CreateReadable())
                    {
                        changedResourcesList = mChangedResourceController.GetRequestParam(readableDb, farm.Id);
                    }
                    MilezoEventArgs<List<ChangedResourceItem>> changedResourceResult
                        = await mChangedResourceController.GetUpdatedResources(changedResourcesList, ct);
                    ct.ThrowIfCancellationRequested();
                    if (changedResourceResult.State == ResultState.Success)
                    {
                        await GetChangesFromServer(changedResourceResult.Data, ct);
                    }
                }

                D.LogV("[SYNC-GET] Stopped: Sync other farms");
            }

            /// <summary>
            /// Returns the farms of the selected organization other than the selected farm. The
            /// most recently selected come first, ties go to the newest CreatedTime, and at most
            /// AppConstants.MAX_SYNC_FARM are returned.
            /// </summary>
            private List<Farm> GetOrderedFarms(DatabaseUnitOfWork readableDb)
            {
                return readableDb.Db.Connection.Table<Farm>()
                    .Where(x => x.OrgId == mAppSettings.SelectedOrganization && x.Id != mAppSettings.SelectedFarm)
                    .OrderByDescending(f => f.LastSelectedTime)
                    .ThenByDescending(f => f.CreatedTime).Take(AppConstants.MAX_SYNC_FARM).ToList();
            }

            /// <summary>
            /// Raises StatusChanged only on a real change, so repeated Idle or DownloadingEnd calls
            /// produce a single event.
            /// </summary>
            private void SetStatus(SyncStatus syncStatus)
            {
                if (Status != syncStatus)
                {
                    Status = syncStatus;
                    StatusChanged?.Invoke(this, new SyncEventArgs(syncStatus));
                }
            }

            protected void OnSelectedFarmChanged()
            {
                SelectedFarmChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public partial class DataSetSynchronizer
        {
            /// <summary>
            /// Upload side. Each change record is sent while holding the same handle that the get
            /// side and Pause wait on.
            /// </summary>
            private readonly AsyncAutoResetEvent mGetSetWaitHandle;
            private readonly IDatabaseService mDbService;
            private readonly TaskHelper mTaskHelper;
            private readonly DataErrorHelper mErrorHelper;
            /// <summary>
            /// mIsRunning is set whenever an upload task is queued, and NotifyHasWork queues a new
            /// one only while it is false.
            /// </summary>
            private volatile bool mIsStarted;
            private volatile bool mIsRunning;
            private CancellationTokenSource mCts;
            private List<ISyncChangesProvider> mSyncPlugins;

            private readonly object mStartStopLock = new object();
            /// <summary>
            /// Taken inside mStartStopLock by NotifyHasWork to guard the mIsRunning check.
            /// </summary>
            private readonly object mRunningLock = new object();

            public DataSetSynchronizer(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, AsyncAutoResetEvent waitHandle)
            {
                mDbService = dbService;
                mTaskHelper = new TaskHelper(schedulerProvider.LowPriorityScheduler);
                mErrorHelper = new DataErrorHelper();
                mGetSetWaitHandle = waitHandle;
            }

            /// <summary>
            /// Queues the first upload task at once. A call while already started is ignored.
            /// </summary>
            public void Start(List<ISyncChangesProvider> syncPlugins)
            {
                lock (mStartStopLock)
                {
                    if (!mIsStarted)
                    {
                        D.LogV("[SYNC-SET] Starting");

                        mSyncPlugins = syncPlugins;
                        mIsStarted = true;
                        mCts = new CancellationTokenSource();                        
                        StartSetThread(mCts);

                        D.LogV("[SYNC-SET] Started");
                    }
                }
            }

            /// <summary>
            /// Unlike the get side, no status is reported on stop.
            /// </summary>
            public void Stop()
            {
                lock (mStartStopLock)
                {
                    if (mIsStarted)
                    {
                        D.LogV("[SYNC-SET] Stopping");

                        if (mCts != null)
                        {
                            mCts.Cancel();
                            mCts.Dispose();
                            mCts = null;
                        }

                        mTaskHelper.CancelAllRequests();
                        mIsStarted = false;

                        D.LogV("[SYNC-SET] Stopped");
                    }
                }
            }

            /// <summary>
            /// Queues an upload task only when started and none is marked running; otherwise
            /// nothing happens.
            /// </summary>
            public void NotifyHasWork()
            {
                lock (mStartStopLock)
                {
                    if (mIsStarted)
                    {
                        lock (mRunningLock)
                        {
                            if (!mIsRunning)
                            {
                                StartSetThread(mCts);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Callers hold mStartStopLock. Any earlier request named DataSetSynchronizer is
            /// cancelled before the new one is queued as LongRunning with the given source.
            /// </summary>
            private void StartSetThread(CancellationTokenSource cts)
            {
                mIsRunning = true;
                mTaskHelper.CancelRequest("DataSetSynchronizer");
                mTaskHelper.PerformTask<MilezoEventArgs>("DataSetSynchronizer", SyncSetAction, cts, TaskCreationOptions.LongRunning).Forget();
            }

            /// <summary>
            /// Sends one master change with its details. The shared handle is awaited first and
            /// released in finally on every path, including the early returns.
            /// </summary>
            private async Task SyncChangesToServer(MasterChangeInfo changesInfo, List<DetailChangeInfo> detailChangesInfo, CancellationToken ct)
            {
                D.LogD("[SYNC-SET] Send Changes Started");

                try
                {
                    await mGetSetWaitHandle.WaitAsync();

                    // The plugin is matched by Name against the record's PluginType. With no
                    // match, the method returns and the record is left unchanged.
                    var providerPlugin = mSyncPlugins.FirstOrDefault(p => p.Name == changesInfo.PluginType);
                    if (providerPlugin == null)
                    {
                        return;
                    }

                    var syncController = providerPlugin.SyncManager?.GetSyncController(changesInfo.ResourceType);
                    // With no controller for the resource type, Cancelled is set only on the
                    // passed object; this path returns before any database write.
                    if (syncController == null)
                    {
                        changesInfo.Status = (int)ChangesStatus.Cancelled;
                        D.LogD("Plugin Sync do not support: {0}", changesInfo.ResourceType);
                        return;
                    }

                    MilezoEventArgs result;
                    try
                    {
                        // Any exception from the controller becomes a SyncUnexpectedError result,
                        // so HandleOnSyncResult treats it like a reported error.
                        result = await syncController.SyncChangesToServer(changesInfo, detailChangesInfo, ct);
                    }
                    catch (Exception ex)
                    {
                        D.LogC("SyncChangesController Exception: " + ex);
                        result = new MilezoEventArgs(mErrorHelper.GetMobErrorInfo(DataErrorCode.SyncUnexpectedError));
                    }

                    // Status handling, PostSyncChangesAction and the commit share one transaction.
                    using (var writableDb = mDbService.CreateWritable())
                    {

                        var updatedChangeInfo = HandleOnSyncResult(result, changesInfo);
 
                        // Failed and Cancelled rows are updated. Success deletes the master row
                        // and every detail row with its ChangeId. Pending and Unknown write
                        // nothing here.
                        switch ((ChangesStatus)updatedChangeInfo.Status)
                        {
                            case ChangesStatus.Failed:
                            case ChangesStatus.Cancelled:
                                writableDb.Db.Connection.Update(updatedChangeInfo);
                                D.LogD("[SYNC-SET] Send Changes: Status = {0}", updatedChangeInfo.Status);
                                break;

                            case ChangesStatus.Success:
                                D.LogD("[SYNC-SET] Send Changes: Status = {0}", updatedChangeInfo.Status);
                                writableDb.Db.Connection.Delete(updatedChangeInfo);
                                writableDb.Db.Connection.Table<DetailChangeInfo>().Delete(x => x.ChangeId == updatedChangeInfo.Id);
                                D.LogD("[SYNC-SET] All success changes are deleted");
                                break;

                            case ChangesStatus.Pending:
                                D.LogD("[SYNC-SET] Send Changes: Changes still pending");
                                break;

                            case ChangesStatus.Unknown:
                            default:
                                D.LogW("[SYNC-SET] Send Changes: No result");
                                break;
                        }

                        // Runs for every status, inside the transaction, before the commit.
                        syncController.PostSyncChangesAction(writableDb, updatedChangeInfo, detailChangesInfo);
                        writableDb.Commit();
                    }
                }
                finally
                {
                    mGetSetWaitHandle.Set();
                    D.LogD("[SYNC-SET] Send Changes: Stopped");
                }
            }

            /// <summary>
            /// Maps a sync result onto the change record in place and returns that same object.
            /// Every call stamps LastExecuteTicks. On Error, RetryCount is incremented, ErrorCode
            /// and ErrorMessage are copied, and Status is then chosen below. Success clears the
            /// error fields. Any other state, such as NotSupported, sets Status to Pending.
            /// </summary>
            protected MasterChangeInfo HandleOnSyncResult(MilezoEventArgs args, MasterChangeInfo changesInfo)
            {
                changesInfo.LastExecuteTicks = DateTimeOffset.Now.Ticks;

                if (args.State == ResultState.Error)
                {
                    changesInfo.RetryCount += 1;
                    changesInfo.ErrorCode = args.ErrData.Code;
                    changesInfo.ErrorMessage = args.ErrData.Message;
					changesInfo.Status = (int)ChangesStatus.Failed;

                    // DataErrorHelper derives the platform, plugin and error number each from the
                    // same code.
                    var platform = mErrorHelper.GetPlatformType(args.ErrData.Code);
                    var plugin = mErrorHelper.GetPlugin(args.ErrData.Code);
                    var error = mErrorHelper.GetError(args.ErrData.Code);
					// Only mobile-platform errors with plugin 0 (the API layer) and these error numbers go back to
					// Pending for a retry. Every other failure is final until handled elsewhere.
					if (platform == PlatformType.Mobile && plugin == 0)
					{
					   // Example: a Mobile platform code with plugin 0 and error 25 ends with
					   // RetryCount one higher and Status Pending, while the same platform and
					   // plugin with error 5 stays Failed.
					   switch (error)
					   {
						   case 4:
						   case 25:
						   case 10:
						   case 26:
							   D.LogD("Sync Error (Network): Retry. {0} - {1} - {2}\r\n{3}", platform, plugin, error, changesInfo);
							   changesInfo.Status = (int)ChangesStatus.Pending;
							   break;
						   default:
							   changesInfo.Status = (int)ChangesStatus.Failed;
							   break;
					   }
					}
					else
					{
						changesInfo.Status = (int)ChangesStatus.Failed;
					}
                }
				else if (args.State == ResultState.Success)
				{
					changesInfo.Status = (int)ChangesStatus.Success;
					changesInfo.ErrorCode = 0;
					changesInfo.ErrorMessage = string.Empty;
				}
                else
                {
                    changesInfo.Status = (int)ChangesStatus.Pending;
                }

                return changesInfo;
            }
        }

        /// <summary>
        /// Created once in the constructor and shared by both synchronizers, Pause and Resume.
        /// </summary>
        private readonly AsyncAutoResetEvent mGetSetWaitHandle;
        private readonly DataGetSynchronizer mGetSynchronizer;
        private readonly DataSetSynchronizer mSetSynchronizer;
        public event EventHandler<SyncEventArgs> StatusChanged;
        public event EventHandler<EventArgs> SelectedFarmChanged;
        /// <summary>
        /// Reflects only the get side's status.
        /// </summary>
        public SyncStatus GetStatus => mGetSynchronizer.Status;

        private readonly object mStartStopLock = new object();
        private readonly object mInitializedLock = new object();
        /// <summary>
        /// mIsStarted, mIsPause and mNeedToStartAfterResume are written under mStartStopLock. A
        /// Start during a pause sets mNeedToStartAfterResume so that Resume can run it.
        /// </summary>
        private volatile bool mIsStarted;
        private volatile bool mIsInitialized;
        private List<ISyncChangesProvider> mSyncChangesProviders;
        private Dictionary<string, ISyncChangesProvider> mResourceIdPluginMap;
        private volatile bool mIsPause;
        private volatile bool mNeedToStartAfterResume;
        /// <summary>
        /// Holds the task from the WaitAsync issued by Pause; Resume chains the handle release onto
        /// it.
        /// </summary>
        private Task mPauseWaitTask;

        /// <summary>
        /// Both synchronizers get the same wait handle and scheduler provider.
        /// ChangedResourceController is resolved from the container.
        /// </summary>
        public DataSyncService(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService
            , ApplicationSettings appSettings, SimpleInjector.Container container)
        {
            mGetSetWaitHandle = new AsyncAutoResetEvent();
            mGetSynchronizer = new DataGetSynchronizer(schedulerProvider, dbService, mGetSetWaitHandle, appSettings, container.GetInstance<ChangedResourceController>());
            mSetSynchronizer = new DataSetSynchronizer(schedulerProvider, dbService, mGetSetWaitHandle);
        }

        /// <summary>
        /// Runs only once until Uninitialize. InitSyncPlugins runs before the flag is set, so if it
        /// throws, the service stays uninitialized.
        /// </summary>
        public void Initialize(List<ISyncChangesProvider> syncChangesProvider)
        {
            lock (mInitializedLock)
            {
                if (!mIsInitialized)
                {
                    InitSyncPlugins(syncChangesProvider);
                    mGetSynchronizer.StatusChanged += HandleOnGetStatusChanged;
                    mGetSynchronizer.SelectedFarmChanged += HandleSelectedFarmChanged;
                    mIsInitialized = true;
                }
            }
        }

        public void Uninitialize()
        {
            lock (mInitializedLock)
            {
                // Refused while paused or started, so Resume and Stop must come first.
                if (!mIsPause && !mIsStarted && mIsInitialized)
                {
                    mIsInitialized = false;
                    mGetSynchronizer.StatusChanged -= HandleOnGetStatusChanged;
                    mGetSynchronizer.SelectedFarmChanged -= HandleSelectedFarmChanged;
                    UninitSyncPlugins();
                }
            }
        }

        /// <summary>
        /// Locks are taken in the order mInitializedLock then mStartStopLock, the same order as
        /// Pause and Resume. Start does nothing when uninitialized or already started.
        /// </summary>
        public void Start()
        {
            lock (mInitializedLock)
            {
                if (mIsInitialized)
                {
                    lock (mStartStopLock)
                    {
                        if (!mIsStarted)
                        {
                            // During a pause the start is deferred to Resume rather than dropped.
                            if (mIsPause)
                            {
                                mNeedToStartAfterResume = true;
                                return;
                            }

                            D.LogV("[SYNC] Starting");
                            // With no providers the service stays stopped, and mIsStarted is not
                            // set, so a later Start tries again.
                            if (mSyncChangesProviders.Count == 0)
                            {
                                D.LogW("[SYNC] No plugin");
                                return;
                            }

                            // The handle is initialized first, and then the set side starts before
                            // the get side.
                            mGetSetWaitHandle.Initialize();
                            mSetSynchronizer.Start(mSyncChangesProviders);
                            mGetSynchronizer.Start(mSyncChangesProviders, mResourceIdPluginMap);
                            mIsStarted = true;

                            D.LogV("[SYNC] Started");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Takes only mStartStopLock. Clearing mNeedToStartAfterResume means a Stop during a pause
        /// also cancels a deferred Start.
        /// </summary>
        public void Stop()
        {
            lock (mStartStopLock)
            {
                if (mIsStarted)
                {
                    D.LogV("[SYNC] Stopping");

                    mGetSetWaitHandle.Uninitialize();
                    mSetSynchronizer.Stop();
                    mGetSynchronizer.Stop();
                    mIsStarted = false;
                    mNeedToStartAfterResume = false;

                    D.LogV("[SYNC] Stopped");
                }
            }
        }

        /// <summary>
        /// The get side ignores this before Start or while a pass is running.
        /// </summary>
        public void ResumeGetWaiting(bool immediate)
        {
            mGetSynchronizer.ResumeWaiting(immediate);
        }

        public Task<MilezoEventArgs> RequestUpdatedData(string contextId, string resourceId, CancellationToken token)
        {
            return mGetSynchronizer.RequestUpdatedData(contextId, resourceId, token);
        }

        public void NotifyHasWork()
        {
            mSetSynchronizer.NotifyHasWork();
        }

        /// <summary>
        /// Builds the resource-to-plugin map from each plugin's GetSupportedResourceIds, skipping
        /// plugins with no SyncManager or no ids. Dictionary.Add throws ArgumentException if two
        /// plugins report the same resource id.
        /// </summary>
        private void InitSyncPlugins(List<ISyncChangesProvider> syncChangesProviders)
        {
            // The caller's list is kept by reference and later handed to both synchronizers.
            mSyncChangesProviders = syncChangesProviders;
            mResourceIdPluginMap = new Dictionary<string, ISyncChangesProvider>();
            foreach (var plugin in syncChangesProviders)
            {
                var resourceIds = plugin.SyncManager?.GetSupportedResourceIds();
                if (resourceIds != null)
                {
                    foreach (var resourceId in resourceIds)
                    {
                        mResourceIdPluginMap.Add(resourceId, plugin);
                    }
                }
            }
        }

        private void UninitSyncPlugins()
        {
            if (mSyncChangesProviders != null)
            {
                // Clear empties the caller's list instance, not only this reference.
                mSyncChangesProviders.Clear();
                mSyncChangesProviders = null;
                mResourceIdPluginMap.Clear();
                mResourceIdPluginMap = null;
            }
        }

        /// <summary>
        /// Forwards the event with the inner synchronizer as sender.
        /// </summary>
        private void HandleOnGetStatusChanged(object sender, SyncEventArgs arg)
        {
            StatusChanged?.Invoke(sender, arg);
        }

        private void HandleSelectedFarmChanged(object sender, EventArgs e)
        {
            SelectedFarmChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Completes once the shared handle is acquired, meaning no get pass or upload holds it,
        /// and keeps the handle so neither side can proceed. It returns at once if uninitialized or
        /// already paused. The await sits outside the locks, so waiting never blocks Start, Stop or
        /// Resume.
        /// </summary>
        public async Task Pause()
        {
            Task waitTask = null;
            lock (mInitializedLock)
            {
                if (mIsInitialized)
                {
                    lock (mStartStopLock)
                    {
                        if (!mIsPause)
                        {
                            mIsPause = true;
                            waitTask = mPauseWaitTask = mGetSetWaitHandle.WaitAsync();
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                else
                {
                    return;
                }
            }
            await waitTask;
        }

        public void Resume()
        {
            lock (mInitializedLock)
            lock (mStartStopLock)
            {
                if (mIsPause)
                {
                    // The handle taken by Pause is released once Pause holds it, before any deferred
                    // Start when it is already held. Start takes both locks again, which works
                    // because C# locks are reentrant on the same thread.
                    mPauseWaitTask.ContinueWith(t => mGetSetWaitHandle.Set(),
                        TaskContinuationOptions.OnlyOnRanToCompletion | TaskContinuationOptions.ExecuteSynchronously);
                    // The flag clears before the deferred Start, because Start would otherwise see
                    // the pause and defer itself again.
                    mIsPause = false;
                    if (mNeedToStartAfterResume)
                    {
                        mNeedToStartAfterResume = false;
                        Start();
                    }
                }
            }
        }
    }
}
