/*
 * Runs demo loading in two stages that share one results dictionary and one task dictionary. Enter
 * starts the main demo loader and waits for its tasks; on success it starts the plugin demo
 * loaders without waiting for them, and on failure it adds a marker result. Idle must run after
 * Enter: it waits for every task, then goes to DemoOnlineState or DisconnectingState depending on
 * whether any result is Error or NotReady. DisconnectAsync cancels the pending connect and loading
 * and moves to DisconnectingState straight away.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Core.Connection.Transition;
using MILEZO.MOB.Core.DataLoader;
using MILEZO.MOB.Core.Error;
using MOB.Common.Data;
using MOB.Common.Error;
using MOB.Common.Util;

namespace MILEZO.MOB.Core.Connection.States
{
    /// <summary>
    /// Demo counterpart of DataLoadingState: the main demo data loads first, then plugin demo
    /// loaders run only if it succeeded.
    /// </summary>
    internal class DemoDataLoadingState : BaseState
    {
        /// <summary>
        /// Idle never looks this key up; it only counts the states of all results.
        /// </summary>
        const string KEY_NOT_CONTINUE = "Not Continue";
        CoreErrorHelper mErrorHelper;
        /// <summary>
        /// Named tasks returned by the loaders; Add throws on a repeated name, so Enter must run
        /// only once per instance.
        /// </summary>
        Dictionary<string, Task> mExecutingTasks;
        /// <summary>
        /// Passed to every loader, which adds its results here; Idle reads all of them together.
        /// </summary>
        Dictionary<string, MilezoEventArgs> mExecutingResults;

        public override ConnectionStateType Name => ConnectionStateType.DemoDataLoading;

        public DemoDataLoadingState(BaseState oldState) : this(oldState.Connection)
        {
        }

        internal DemoDataLoadingState(ConnectionManager connection) : base(connection)
        {
            mErrorHelper = new CoreErrorHelper();
            mExecutingTasks = new Dictionary<string, Task>();
            mExecutingResults = new Dictionary<string, MilezoEventArgs>();
        }

        internal override async Task Enter(BaseState oldState, ITransitionReason reason, CancellationTokenSource cts)
        {
            // The success path in Idle passes this Result on unchanged, so the incoming transition
            // result reaches DemoOnlineState.
            Result = reason.TransitionResult;

            var mainLoader = Connection.Container.GetInstance<MainDemoDataLoader>();
            var taskGens = await mainLoader.Load(mExecutingResults, true, cts);
            foreach (var value in taskGens)
            {
                D.LogD("Load {0}", value.Key);
                mExecutingTasks.Add(value.Key, value.Value);
            }

            // Plugin demo data depends on the main demo data, so all main tasks must finish before
            // the results are checked.
            await Task.WhenAll(mExecutingTasks.Values);
            // A single Error or NotReady result from the main stage stops the plugin stage, so no
            // plugin demo loader is started.
            if (mExecutingResults.Values.Count(r => r.State == ResultState.Error || r.State == ResultState.NotReady) > 0)
            {
                var errorInfo = mErrorHelper.GetMobErrorInfo(CoreErrorCode.DemoDataLoadingConnectionStateFailed, MobErrorType.Critical);
                mExecutingResults.Add(KEY_NOT_CONTINUE, new MilezoEventArgs(errorInfo));
            }
            else
            {
                var pluginHost = Connection.Container.GetInstance<PluginHost>();
                foreach (var plugin in pluginHost.Plugins)
                {
                    foreach (var bundleObj in plugin.Value.Bundles)
                    {
                        // Only bundles marked IDemoDataLoader take part in demo loading.
                        if (bundleObj is IDemoDataLoader bundle)
                        {
                            // Each plugin loader is awaited only until it hands back its tasks, so
                            // loaders start one after another while their tasks may run at the
                            // same time.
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
            Connection.CancelConnect();
            Connection.CancelLoadData();
            Result = new MilezoEventArgs(ResultState.Null);
            // Unlike DataLoadingState, this leaves the state at once and forwards the caller's
            // reason, so the next state sees that reason rather than a new one.
            var disconnectingState = new DisconnectingState(this);
            return TryTransitToState(disconnectingState, reason, cts);
        }

        internal override Task<MilezoEventArgs> LoadDataAsync(ITransitionReason reason, CancellationTokenSource cts)
        {
            return Task.FromResult(new MilezoEventArgs(ResultState.Null));
        }

        /// <summary>
        /// All executing tasks, including the plugin tasks, are awaited here so that every result
        /// is counted in this check.
        /// </summary>
        internal override async Task<MilezoEventArgs> Idle(CancellationTokenSource cts)
        {
            Task<MilezoEventArgs> transitToState = null;
            // Tasks from the main stage have already finished, so this wait in effect covers only
            // the plugin tasks.
            await Task.WhenAll(mExecutingTasks.Values);
            // Any Error or NotReady result, including the Not Continue marker, ends the demo
            // attempt with one critical error.
            if (mExecutingResults.Values.Count(r => r.State == ResultState.Error || r.State == ResultState.NotReady) <= 0)
            {
                var demoOnlineState = new DemoOnlineState(this);
                transitToState = TryTransitToState(demoOnlineState, new DemoDataLoadingSuccessTransitionReason(Result), cts);
            }
            else
            {
                // The failing results themselves are not passed on; one critical error takes their
                // place.
                var errorInfo = mErrorHelper.GetMobErrorInfo(CoreErrorCode.DemoDataLoadingConnectionStateFailed, MobErrorType.Critical);
                var disconnectingState = new DisconnectingState(this);
                transitToState = TryTransitToState(disconnectingState, new DemoDataLoadingFailTransitionReason(new MilezoEventArgs(errorInfo)), cts);
            }
            var result = await transitToState;
            return result;
        }

        internal override bool IsAllowedTransition(ITransitionReason reason)
        {
            switch (reason.Type)
            {
                // Only demo reasons are accepted here, so the ordinary sign-out reasons used by
                // the non-demo states are refused.
                case TransitionReasonType.ActionDemoDataLoadingFail:
                case TransitionReasonType.ActionDemoDataLoadingSuccess:
                case TransitionReasonType.ActionDemoSignOut:
                    return true;
                default:
                    return false;
            }
        }
    }
}
