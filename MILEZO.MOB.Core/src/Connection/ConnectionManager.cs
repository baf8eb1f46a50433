/*
 * Drives the connection state machine. Connect, Disconnect, LoadData and ConnectDemo each queue a
 * task under their own key on a TaskHelper and pass the request, wrapped in a transition reason,
 * to the current BaseState. States move the manager on through TryTransitToState, which checks
 * IsAllowedTransition, and then SetState. SetState runs the old state's Exit and the new state's
 * Enter, raises ConnectionStateChanged and returns the new state's Idle result. Initialize must
 * run before any request, because it creates the task helper and the initial IdleState. An expired
 * refresh token from the auth service triggers a sign-out.
 */
using MILEZO.MOB.Core.Auth;
using MILEZO.MOB.Core.Connection.States;
using MILEZO.MOB.Core.Connection.Transition;
using MILEZO.MOB.Core.Error;
using MILEZO.MOB.Data.Settings;
using MOB.Common.Api;
using MOB.Common.Data;
using MOB.Common.Error;
using MOB.Common.TaskAction;
using MOB.Common.Util;
using SimpleInjector;
using System;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.Shared.Core.Error;
using MILEZO.MOB.Error;

namespace MILEZO.MOB.Core.Connection
{
    public class ConnectionManager
    {
        TaskHelper mTaskHelper;
        /// <summary>
        /// Null when the registered IApiAuthService is not a MILEZOAuthService, because of the as
        /// cast. Initialize and UnInitialize then skip the token-expiry subscription.
        /// </summary>
        MILEZOAuthService mAuthService;
        BaseMilezoErrorHelper mErrorHelper;

        #region Properties

        /// <summary>
        /// SimpleInjector container.
        /// </summary>
        internal Container Container { get; private set; }

        int mConnectionDetectionInterval;

        /// <summary>
        /// Time interval for connection detection in millisecond
        /// </summary> 
        public int ConnectionDetectionInterval
        {
            get => mConnectionDetectionInterval;
            set
            {
                // Only a changed value is stored and forwarded, and only to a current state that
                // implements IConnectionDetectionState. A state entered later is not updated from
                // here.
                if (mConnectionDetectionInterval != value)
                {
                    mConnectionDetectionInterval = value;
                    if (mState is IConnectionDetectionState)
                    {
                        (mState as IConnectionDetectionState).ConnectionDetectionInterval = value;
                    }
                }
            }
        }

        BaseState mState;

        /// <summary>
        /// Connection state.
        /// </summary>
        public BaseState State => mState;

        #endregion

        #region Events

        public event EventHandler<StateChangedEventArgs> ConnectionStateChanged;

        #endregion

        public ConnectionManager(Container container)
        {
            Container = container;

            var settings = Container.GetInstance<ApplicationSettings>();

            // Runs before Initialize, while mState is still null, so the setter stores the value
            // without forwarding it.
            ConnectionDetectionInterval = settings.ConnectionDetectionInterval;

            mAuthService = Container.GetInstance<IApiAuthService>() as MILEZOAuthService;
            mErrorHelper = new CoreErrorHelper();
        }

        /// <summary>
        /// Initialize.
        /// </summary>
        public void Initialize()
        {
            // Created here rather than in the constructor, so every request method below needs
            // Initialize to have run first.
            mTaskHelper = new TaskHelper(TaskScheduler.Default);
            mState = new IdleState(this);

            if (mAuthService != null)
            {
                mAuthService.RefreshTokenExpired += AuthService_RefreshTokenExpired;
            }
        }

        /// <summary>
        /// Connect.
        /// </summary>
        public Task<MilezoEventArgs> Connect(string username, string password, bool keepSignedIn)
        {
            // Each call passes a new source to the state. The lambda does not use the ct supplied
            // by the task helper.
            CancellationTokenSource cts = new CancellationTokenSource();

            var key = "ConnectionManager.Connect";
            // Cancels a Connect still pending under this key. CancelConnect uses the same key,
            // while ConnectDemo has its own key and is not affected.
            mTaskHelper.CancelRequest(key);

            return mTaskHelper.PerformTask(key, (ct) =>
            {
                return State.ConnectAsync(new InitConnectTransitionReason(username, password, keepSignedIn), cts);
            }, cts, TaskCreationOptions.DenyChildAttach);
        }

        /// <summary>
        /// Disconnect.
        /// </summary>
        public Task<MilezoEventArgs> Disconnect()
        {
            var settings = Container.GetInstance<ApplicationSettings>();
            return Disconnect(settings.IsDemo ?
                (ITransitionReason)new DemoSignOutTransitionReason() :
                (ITransitionReason)new SignOutTransitionReason());
        }

        /// <summary>
        /// Disconnect (Call from this or DataLoad cancel).
        /// </summary>
        protected Task<MilezoEventArgs> Disconnect(ITransitionReason reason)
        {
            CancellationTokenSource cts = new CancellationTokenSource();

            var key = "ConnectionManager.Disconnect";
            mTaskHelper.CancelRequest(key);

            return mTaskHelper.PerformTask(key, (ct) =>
            {
                // Catches only exceptions thrown while DisconnectAsync produces its task, and
                // turns a caught one into a ClientShutdown network error result. A fault inside
                // the returned task reaches the caller unchanged.
                try
                {
                    return State.DisconnectAsync(reason, cts);
                }
                catch (Exception e)
                {
                    D.LogW("{0}", e);
                    return Task.FromResult(new MilezoEventArgs(mErrorHelper.GetMobErrorInfo(
                        SharedCoreErrorCode.ClientShutdown,
                        MobErrorType.Network)));
                }
            }, cts, TaskCreationOptions.DenyChildAttach);
        }

        /// <summary>
        /// Load data.
        /// </summary>
        public Task<MilezoEventArgs> LoadData()
        {
            CancellationTokenSource cts = new CancellationTokenSource();

            var key = "ConnectionManager.LoadData";
            mTaskHelper.CancelRequest(key);

            return mTaskHelper.PerformTask(key, (ct) =>
            {
                try
                {
                    // If LoadDataAsync throws before returning a task, the catch forces a
                    // DisconnectingState with a sign-out reason. It skips IsAllowedTransition,
                    // does not await the move, and returns a ClientShutdown error while the
                    // disconnect is still running on the same source.
                    return State.LoadDataAsync(new DataLoadingTransitionReason(), cts);
                }
                catch (Exception e)
                {
                    // If fail to load local sync data. 
                    // Then start disconnect.
                    SetState(new DisconnectingState(mState), new SignOutTransitionReason(), cts).Forget();

                    D.LogW("{0}", e);
                    return Task.FromResult(new MilezoEventArgs(mErrorHelper.GetMobErrorInfo(
                        SharedCoreErrorCode.ClientShutdown,
                        MobErrorType.Network)));
                }

            }, cts, TaskCreationOptions.DenyChildAttach);
        }

        /// <summary>
        /// Connect.
        /// </summary>
        public Task<MilezoEventArgs> ConnectDemo()
        {
            CancellationTokenSource cts = new CancellationTokenSource();

            var key = "ConnectionManager.ConnectDemo";
            mTaskHelper.CancelRequest(key);

            return mTaskHelper.PerformTask(key, (ct) =>
            {
                var task = State.ConnectAsync(new DemoDataLoadingTransitionReason(), cts);
                // Status is read once, right after the call, so only a task already faulted when
                // it returns takes this branch. A later fault passes through in the returned task.
                if (task.Status == TaskStatus.Faulted)
                {
                    var error = mErrorHelper.GetMobErrorInfo(CoreErrorCode.DemoDataLoadingConnectionStateFailed,
                        MobErrorType.Network);

                    // As in LoadData, the move to DisconnectingState skips IsAllowedTransition and
                    // runs unawaited. Its reason carries the DemoDataLoadingConnectionStateFailed
                    // error.
                    SetState(new DisconnectingState(mState),
                        new DemoDataLoadingFailTransitionReason(new MilezoEventArgs(error)), cts).Forget();

                    D.LogW("{0}", task.Exception.Message);
                    return Task.FromResult(new MilezoEventArgs(mErrorHelper.GetMobErrorInfo(
                        SharedCoreErrorCode.ClientShutdown,
                        MobErrorType.Network)));
                }
                else
                {
                    return task;
                }
            }, cts, TaskCreationOptions.DenyChildAttach);
        }

        /// <summary>
        /// Cancel connect.
        /// </summary>
        internal void CancelConnect()
        {
            var key = "ConnectionManager.Connect";
            mTaskHelper.CancelRequest(key);
        }

        /// <summary>
        /// Cancel load data.
        /// </summary>
        internal void CancelLoadData()
        {
            // Shares its key with LoadData, so it cancels the request queued there.
            var key = "ConnectionManager.LoadData";
            mTaskHelper.CancelRequest(key);
        }

        /// <summary>
        /// UnInitialize.
        /// </summary>
        public void UnInitialize()
        {
            if (mAuthService != null)
            {
                mAuthService.RefreshTokenExpired -= AuthService_RefreshTokenExpired;
            }
        }

        internal Task<MilezoEventArgs> TryTransitToState(BaseState state, ITransitionReason reason, CancellationTokenSource cts)
        {
            BaseState currentState = State;
            // The current state, not the target, decides whether the reason is allowed. On refusal
            // the state stays unchanged and the caller gets an error result with code 0.
            if (currentState.IsAllowedTransition(reason))
            {
                D.LogD("State transition OK. {0}: {1} -> {2}", reason.Type, currentState.Name, state.Name);
                return SetState(state, reason, cts);
            }

            D.LogC("State transition NG. {0}: {1} -> {2}", reason.Type, currentState.Name, state.Name);

            return Task.FromResult(new MilezoEventArgs(new MobErrorInfo(0,
                "Cannot perform transition.", MobErrorType.Network)
            ));
        }

        internal async Task<MilezoEventArgs> SetState(BaseState state, ITransitionReason reason, CancellationTokenSource cts)
        {
            // States are compared by Name. Moving to a different instance with the same Name skips
            // Exit, Enter and the event, and returns that instance's Result.
            if (mState.Name != state.Name)
            {
                var oldState = mState;
                // The old state exits first, then mState is replaced before Enter, so code running
                // in Enter already sees the new State.
                await oldState.Exit(state, reason, cts);

                mState = state;
                await mState.Enter(state, reason, cts);

                // The event fires after Enter completes but before Idle, and the method returns
                // whatever Idle produces.
                OnStateChanged(new StateChangedEventArgs(oldState, state, reason));

                D.LogD("State: {0} -> {1}: {2}", oldState.Name, mState.Name, reason.Type);

                return await mState.Idle(cts);
            }

            D.LogC("[CONNECTION] State: {0} -> {1}: {2}", mState.Name, state.Name, reason.Type);
            return state.Result;
        }

        protected void OnStateChanged(StateChangedEventArgs e)
        {
            ConnectionStateChanged?.Invoke(this, e);
        }

        /// <summary>
        /// In demo mode the expiry is ignored. Otherwise, subscribers to RefreshTokenExpired hear
        /// of it only after the sign-out disconnect has finished, with the original sender and
        /// arguments.
        /// </summary>
        private async void AuthService_RefreshTokenExpired(object sender, MilezoEventArgs e)
        {
            var settings = Container.GetInstance<ApplicationSettings>();
            if (settings.IsDemo == false)
            {
                D.LogD("Refresh token expired - {0}", e);
                await Disconnect(new SignOutTransitionReason(e));

                RefreshTokenExpired?.Invoke(sender, e);
            }
        }

        public event EventHandler<MilezoEventArgs> RefreshTokenExpired;
    }
}
