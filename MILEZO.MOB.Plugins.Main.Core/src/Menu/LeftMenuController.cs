/*
 * Collects menu entries from every loaded plugin and keeps subscribers informed of the sync state
 * through SyncStatusUpdated. Initialize subscribes to the sync service, reads its status and
 * starts the refresh timer, and Uninitialize undoes both; mIsInit guards both methods, so a
 * repeated call does nothing. Status changes and timer ticks each raise SyncStatusUpdated with the
 * status and the text built by GetSyncStatusMessage. Timer creation, disposal and the timer
 * callback all run under mLock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Main.Core.Menu
{
    /// <summary>
    /// Builds the side menu from plugin entries and reports sync status; a one-second timer
    /// refreshes the "last sync" text only while the sync service is Idle.
    /// </summary>
    public class LeftMenuController : CoreController
    {
        private readonly ApplicationSettings mAppSettings;
        private readonly ISyncService mDataSyncService;
        private readonly PluginHost mPluginHost;
        /// <summary>
        /// Guards mTimer and the subscription; TimerCallback checks mTimer and mIsInit while
        /// holding it.
        /// </summary>
        private object mLock = new object();

        /// <summary>
        /// True between Initialize and Uninitialize; while it is false the timer callback returns
        /// without raising the event.
        /// </summary>
        private bool mIsInit;
        private Timer mTimer;

        /// <summary>
        /// Last known status, read by the message, timer and query methods; set from the service on
        /// init and from each StatusChanged event.
        /// </summary>
        private SyncStatus mSyncStatus;

        /// <summary>
        /// Sync ステータスが更新された時に発生するイベント
        /// </summary>
        public event Action<SyncStatus, string> SyncStatusUpdated;

        public bool ShowSyncMenu
        {
            // The sync menu is hidden in demo mode.
            get { return !mAppSettings.IsDemo; }
        }

        public LeftMenuController(ITaskSchedulerProvider schedulerProvider, ApplicationSettings appSettings,
            ISyncService dataSyncService, PluginHost pluginHost)
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            mAppSettings = appSettings;
            mDataSyncService = dataSyncService;
            mPluginHost = pluginHost;
        }

        public void Initialize()
        {
            if (!mIsInit)
            {
                // mIsInit becomes true only after InitSync has finished.
                InitSync();
                mIsInit = true;
            }
        }

        public void Uninitialize()
        {
            if (mIsInit)
            {
                UninitSync();
                mIsInit = false;
            }
        }

        // メニューエントリ一覧を取得する
        public Task<MilezoEventArgs<List<PluginEntryType>>> GetData()
        {
            return PerformTask<MilezoEventArgs<List<PluginEntryType>>>(nameof(LeftMenuController) + "." + nameof(GetData), ct =>
            {
                var result = new List<PluginEntryType>();

                foreach (var plugin in mPluginHost.Plugins)
                {
                    // Plugins that return null are skipped; all other entries are merged and
                    // sorted by the default ordering of PluginEntryType.
                    var entries = plugin.Value.GetMenuEntries();
                    if (entries != null)
                    {
                        result.AddRange(entries);
                    }
                }

                result = result
                    .OrderBy(i => i)
                    .ToList();

                return PackageTaskResult(result);
            });
        }

        private void InitSync()
        {
            lock (mLock)
            {
                mDataSyncService.StatusChanged += HandleSyncStatusChanged;
                // Status is read after subscribing and before StartTimer, which needs it to decide
                // whether to create a timer.
                mSyncStatus = mDataSyncService.GetStatus;
                StartTimer();
            }
        }

        private void UninitSync()
        {
            lock (mLock)
            {
                mDataSyncService.StatusChanged -= HandleSyncStatusChanged;
                StopTimer();
            }
        }

        public void StartSyncNow()
        {
            mDataSyncService.ResumeGetWaiting(true);
        }

        private void HandleSyncStatusChanged(object sender, SyncEventArgs arg)
        {
            // Status is stored before the timer restart because StartTimer reads it; after the
            // restart a timer exists only if the new status is Idle.
            mSyncStatus = arg.Status;

            StartOrStopTimer();
            OnSyncStatusUpdated();
        }

        protected void OnSyncStatusUpdated()
        {
            // Runs on the caller's thread: the thread that raises StatusChanged for status
            // changes, or a thread pool thread for timer ticks.
            SyncStatusUpdated?.Invoke(mSyncStatus, GetSyncStatusMessage());
        }

        private void TimerCallback(object state)
        {
            lock (mLock)
            {
                var timer = mTimer;
                // A tick that arrives after StopTimer or Uninitialize finds mTimer null or mIsInit
                // false and returns without raising the event.
                if (timer == null || !mIsInit)
                {
                    return;
                }

                // Time since the last successful get picks the repeat interval: one hour once past
                // a day, one minute once past a minute, else one second.
                var diff = DateTimeOffset.Now - mAppSettings.LastSyncGetTime;
                if (diff.TotalDays >= 1.0)
                {
                    // １日以上前の場合は１時間に１回
                    var onceMSec = 1000 * 60 * 60;
                    // Example: 25 h 10 min elapsed leaves 600000 ms as the remainder, giving
                    // 3000000 ms, the time to the next whole hour since the last get.
                    var random = diff.TotalMilliseconds%onceMSec;
                    var dueTime = onceMSec - (int)random;
                    timer.Change(1000, dueTime); // １秒後に通知、次の通知はランダムで調整する
                }
                else if (diff.TotalMinutes >= 1.0)
                {
                    // １分以上前の場合は１分に１回
                    var onceMSec = 1000 * 60;
                    // Example: 3 min 25.4 s elapsed gives 205400 % 60000 = 25400 and 34600 ms, the
                    // time to the next whole minute.
                    var random = diff.TotalMilliseconds%onceMSec;
                    var dueTime = onceMSec - (int)random;
                    timer.Change(1000, dueTime); // １秒後に通知、次の通知はランダムで調整する
                }
                else
                {
                    // １秒に１回
                    var onceMSec = 1000;
                    timer.Change(1000, onceMSec); // １秒後に通知、次の通知はランダムで調整する
                }
            }

            // The event is raised outside the lock, so handlers never run while mLock is held.
            OnSyncStatusUpdated();
        }

        public bool IsSyncRunning()
        {
            // Idle also counts as running; only Stopped returns false.
            return mSyncStatus != SyncStatus.Stopped;
        }

        public SyncStatus GetSyncStatus()
        {
            return mSyncStatus;
        }

        public string GetSyncStatusMessage()
        {
            var syncStatusMsg = String.Empty;

            switch (mSyncStatus)
            {
                case SyncStatus.Stopped:
                    syncStatusMsg = MainStrings.LeftMenu_Sync_Stopped;
                    break;
                case SyncStatus.Started:
                    syncStatusMsg = MainStrings.LeftMenu_Sync_Started;
                    break;
                case SyncStatus.DownloadingStart:
                case SyncStatus.DownloadingEnd:
                    syncStatusMsg = MainStrings.LeftMenu_Sync_Downloading;
                    break;
                case SyncStatus.Idle:
                // Idle and any status not listed show the elapsed time since the last
                // successful get.
                default:
                    syncStatusMsg = String.Format(MainStrings.LeftMenu_Sync_LastSync, GetLastSyncDuration());
                    break;
            }
            
            return syncStatusMsg;
        }

        private string GetLastSyncDuration()
        {
            // Uses the largest whole unit, rounded down: 2.7 days gives 2 in the days text, 59 min
            // 59 s gives 59 in the minutes text, and anything under a minute uses seconds.
            var syncDiff = DateTimeOffset.Now - mAppSettings.LastSyncGetTime;

            var lastSync = String.Empty;
            if (syncDiff.TotalDays >= 1.0)
            {
                lastSync = string.Format(MainStrings.LeftMenu_Sync_XDaysAgo, Math.Floor(syncDiff.TotalDays));
            }
            else if (syncDiff.TotalHours >= 1.0)
            {
                lastSync = string.Format(MainStrings.LeftMenu_Sync_XHoursAgo, Math.Floor(syncDiff.TotalHours));
            }
            else if (syncDiff.TotalMinutes >= 1.0)
            {
                lastSync = string.Format(MainStrings.LeftMenu_Sync_XMinutesAgo, Math.Floor(syncDiff.TotalMinutes));
            }
            else
            {
                lastSync = string.Format(MainStrings.LeftMenu_Sync_XSecondsAgo, Math.Floor(syncDiff.TotalSeconds));
            }
            return lastSync;
        }

        private void StartOrStopTimer()
        {
            lock (mLock)
            {
                if (mIsInit)
                {
                    // Restarting instead of changing the timer lets StartTimer decide from the
                    // current status whether a timer should exist at all; before Initialize
                    // nothing happens.
                    StopTimer();
                    StartTimer();
                }
            }
        }

        private void StartTimer()
        {
            try
            {
                if (mSyncStatus == SyncStatus.Idle)
                {
                    // A timer exists only while Idle; other statuses show fixed text, so no
                    // refresh is needed.
                    mTimer = new Timer(TimerCallback, null, 1000, 1000);
                }
            }
            catch (ObjectDisposedException e)
            {
            }
            catch (AggregateException e)
            {
            }
        }

        private void StopTimer()
        {
            try
            {
                if (mTimer != null)
                {
                    // The field is cleared after disposal, and that null tells TimerCallback and
                    // later calls that no timer is running.
                    mTimer.Dispose();
                    mTimer = null;
                }
            }
            catch (ObjectDisposedException e)
            {
            }
            catch (AggregateException e)
            {
            }
        }
    }
}
