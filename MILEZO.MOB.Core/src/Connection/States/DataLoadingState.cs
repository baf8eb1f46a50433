/*
 * Connection state that loads data in two phases. Enter starts the organization loaders and waits
 * for them. Only when none reported Error or NotReady does it initialise permission data and start
 * the farm loaders and every non-demo IDataLoader bundle from loaded plugins, without waiting for
 * this second batch. Idle waits for all recorded tasks, stamps the sync time, chooses the next
 * state from the collected outcomes, writes the settings, and then awaits the chosen transition.
 * Loaders write their outcomes into the shared results dictionary, and the task dictionary holds
 * the work to await.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Core.DataLoader;
using MILEZO.MOB.Core.Connection.Transition;
using MILEZO.MOB.Core.Error;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Settings;
using MOB.Common.Data;
using MOB.Common.DB;
using MOB.Common.Error;
using MOB.Common.Util;

namespace MILEZO.MOB.Core.Connection.States
{
    internal class DataLoadingState : BaseState
    {
        /// <summary>
        /// Marker key added when organization loading fails, so Idle can tell that the load stopped
        /// after the first phase.
        /// </summary>
        const string KEY_NOT_CONTINUE = "Not Continue";
        CoreErrorHelper mErrorHelper;
        /// <summary>
        /// Keys come from the loaders; Add throws if two loaders return the same key.
        /// </summary>
        Dictionary<string, Task> mExecutingTasks;
        /// <summary>
        /// Passed to every loader, which records its outcomes here; Idle decides the next state
        /// from these values.
        /// </summary>
        Dictionary<string, MilezoEventArgs> mExecutingResults;

        public override ConnectionStateType Name => ConnectionStateType.DataLoading;

        public DataLoadingState(BaseState oldState) : this(oldState.Connection)
        {
        }

        internal DataLoadingState(ConnectionManager connection) : base(connection)
        {
            mErrorHelper = new CoreErrorHelper();
            mExecutingTasks = new Dictionary<string, Task>();
            mExecutingResults = new Dictionary<string, MilezoEventArgs>();
        }

        internal override async Task Enter(BaseState oldState, ITransitionReason reason, CancellationTokenSource cts)
        {
            Result = reason.TransitionResult;
            var orgLoadTasks = await this.Connection.Container.GetInstance<OrganizationDataLoader>().Load(mExecutingResults, true, cts);
            foreach (var value in orgLoadTasks)
            {
                D.LogD("Load {0}", value.Key);
                mExecutingTasks.Add(value.Key, value.Value);
            }

            await Task.WhenAll(mExecutingTasks.Values);
            // Any Error or NotReady outcome from organization loading blocks the farm and plugin
            // phase entirely.
            if (mExecutingResults.Values.Count(r => r.State == ResultState.Error || r.State == ResultState.NotReady) > 0)
            {
                MobErrorInfo errorInfo = mErrorHelper.GetMobErrorInfo(CoreErrorCode.DataLoadingConnectionStateNotContinue, MobErrorType.Critical);
                // Idle routes to DisconnectingState either through an Error result or through this
                // marker key, never to ConnectedOfflineState.
                mExecutingResults.Add(KEY_NOT_CONTINUE, new MilezoEventArgs(errorInfo));
            }
            else
            {
                // Runs only after organization data has loaded without failures, and before the
                // farm loaders start.
                MilezoPermissionUtil.InitializePermissionData();

                var taskGens = await this.Connection.Container.GetInstance<FarmDataLoader>().Load(mExecutingResults, true, cts);
                foreach (var value in taskGens)
                {
                    D.LogD("Load {0}", value.Key);
                    mExecutingTasks.Add(value.Key, value.Value);
                }

                var pluginHost = Connection.Container.GetInstance<PluginHost>();
                foreach (var plugin in pluginHost.Plugins)
                {
                    foreach (var bundleObj in plugin.Value.Bundles)
                    {
                        var bundle = bundleObj as IDataLoader;
                        // Demo loaders are skipped even though they implement IDataLoader, and
                        // bundles that are not data loaders are ignored.
                        if (bundle != null && !(bundleObj is IDemoDataLoader))
                        {
                            // Each bundle's Load call is awaited in turn, but the tasks it returns
                            // are only collected here; Idle awaits them.
                            var asyncData = await bundle.Load(mExecutingResults, true, cts);
                            foreach (var value in asyncData)
                            {
                                D.LogD("Load {0}", value.Key);
                                mExecutingTasks.Add(value.Key, value.Value);
                            }
                        }
                    }
                }
            }

        }

        internal override Task Exit(BaseState newState, ITransitionReason reason, CancellationTokenSource cts)
        {
            return MobTaskExtensions.CompletedTask;
        }

        internal override Task<MilezoEventArgs> ConnectAsync(ITransitionReason reason, CancellationTokenSource cts)
        {
            return Task.FromResult(new MilezoEventArgs(ResultState.Null));
        }

        internal override Task<MilezoEventArgs> DisconnectAsync(ITransitionReason reason, CancellationTokenSource cts)
        {
            // Cancels both the pending connect and the data load, leaves the state unchanged, and
            // returns a cleared result.
            Connection.CancelConnect();
            Connection.CancelLoadData();
            Result = new MilezoEventArgs(ResultState.Null);
            return Task.FromResult(Result);
        }

        internal override Task<MilezoEventArgs> LoadDataAsync(ITransitionReason reason, CancellationTokenSource cts)
        {
            return Task.FromResult(new MilezoEventArgs(ResultState.Null));
        }

        internal override async Task<MilezoEventArgs> Idle(CancellationTokenSource cts)
        {
            // Waits for the second-phase tasks that Enter collected without awaiting; the
            // first-phase tasks are already complete.
            await Task.WhenAll(mExecutingTasks.Values);
            var results = mExecutingResults.Values;
            bool isSucceed = results.Count(r => r.State == ResultState.Error || r.State == ResultState.NotReady) == 0;
            var databaseService = Connection.Container.GetInstance<IDatabaseService>();
            var essentialSetting = Connection.Container.GetInstance<ApplicationSettings>();
            // The sync time is stamped whatever the outcome, and it is saved with the settings
            // below.
            essentialSetting.LastSyncGetTime = System.DateTimeOffset.Now;

            MilezoEventArgs result = null;
            Task<MilezoEventArgs> transitToState = null;
            // There are three outcomes. No failures leads to ConnectedOfflineState with a success
            // reason. An Error result or the marker leads to DisconnectingState. NotReady results
            // without the marker still lead offline, for example after a plugin reports NotReady,
            // but with a fail reason.
            if (isSucceed)
            {
                essentialSetting.EssentialDataLoaded = true;
                Result = new MilezoEventArgs(ResultState.Null);
                // The transition is started here but only awaited after the settings have been
                // written below.
                transitToState = TryTransitToState(new ConnectedOfflineState(this), new DataLoadingSuccessTransitionReason(Result), cts);
            }
            else
            {
                var failedResult = results.FirstOrDefault(r => r.State == ResultState.Error);
                if (failedResult != null)
                {
                    Result = failedResult;
                    var disconnectingState = new DisconnectingState(this);
                    transitToState = TryTransitToState(disconnectingState, new DataLoadingFailTransitionReason(Result), cts);
                }
                else if (mExecutingResults.ContainsKey(KEY_NOT_CONTINUE))
                {
                    Result = results.FirstOrDefault(r => r.State == ResultState.NotReady);
                    var disconnectingState = new DisconnectingState(this);
                    transitToState = TryTransitToState(disconnectingState, new DataLoadingFailTransitionReason(Result), cts);
                }
                else
                {
                    essentialSetting.EssentialDataLoaded = true;
                    Result = new MilezoEventArgs(ResultState.Null);
                    transitToState = TryTransitToState(new ConnectedOfflineState(this), new DataLoadingFailTransitionReason(Result), cts);
                }
            }

            // LastSyncGetTime and EssentialDataLoaded are written and committed in one writable
            // unit of work before the transition result is awaited.
            using (var unitOfWork = databaseService.CreateWritable(true))
            {
                essentialSetting.Update(unitOfWork.Db);
                unitOfWork.Commit();
            };

            result = await transitToState;
            return result;
        }

        internal override bool IsAllowedTransition(ITransitionReason reason)
        {
            switch (reason.Type)
            {
                case TransitionReasonType.ActionDataLoadingFail:
                case TransitionReasonType.ActionDataLoadingSuccess:
                case TransitionReasonType.ActionSignOut:
                    return true;
                default:
                    return false;
            }
        }
    }
}
