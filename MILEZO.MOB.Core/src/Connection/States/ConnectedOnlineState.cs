/*
 * Connection state for a signed-in, online session. Entering it subscribes to and starts a
 * connection detector, then starts the sync service and data-change notifier taken from the
 * container; leaving it stops all three and unsubscribes. While the state is current, Idle hands
 * back the result stored at entry. A disconnect request moves to DisconnectingState, and a
 * detector report of lost connectivity moves to ConnectedOfflineState. Enter must run before Exit,
 * because Exit removes the handler that Enter added.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Core.Connection.Transition;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Types;
using MOB.Common.Data;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Core.Connection.States
{
    internal class ConnectedOnlineState : BaseState, IConnectionDetectionState
    {
        /// <summary>
        /// Created once in the constructor and reused. Enter subscribes to it and starts it; Exit
        /// stops it and unsubscribes.
        /// </summary>
        ConnectionDetector                             mConnectionDetector;
        int                                            mConnectionDetectionInterval;

        public int ConnectionDetectionInterval { 
            get => mConnectionDetectionInterval;
            // A changed interval is pushed straight to the running detector. The null check covers
            // the constructor, which sets this property before the detector exists.
            set
            {
                if(mConnectionDetectionInterval != value)
                {
                    mConnectionDetectionInterval = value;
                    if(mConnectionDetector != null)
                        mConnectionDetector.ConnectionDetectionInterval = mConnectionDetectionInterval;
                }
            }
        }

        public override ConnectionStateType Name => ConnectionStateType.ConnectedOnline;

        public ConnectedOnlineState(BaseState oldState) : base(oldState.Connection)
        {
            // This must come before the detector is built. The setter sees a null detector here,
            // and the stored value then seeds the detector's constructor.
            ConnectionDetectionInterval = Connection.ConnectionDetectionInterval;
            mConnectionDetector = new ConnectionDetector(Connection.Container.GetInstance<TypeApiManager>(), Connection.Container.GetInstance<ITaskSchedulerProvider>(), ConnectionDetectionInterval);
        }

        internal override Task Enter(BaseState oldState, ITransitionReason reason, CancellationTokenSource cts)
        {
            mConnectionDetector.ConnectionStateChanged += ConnectionDetector_ConnectionStateChanged;
            mConnectionDetector.Start();
            var dataChangedNotifier = Connection.Container.GetInstance<IDataChangedNotifier>();
            var syncService = Connection.Container.GetInstance<ISyncService>();
            syncService.Start();
            dataChangedNotifier.Start();
            // Keeps the incoming reason's result so that Idle can return it for as long as this
            // state is current.
            Result = reason.TransitionResult;

            return MobTaskExtensions.CompletedTask;
        }

        internal override Task Exit(BaseState newState, ITransitionReason reason, CancellationTokenSource cts)
        {
            var dataChangedNotifier = Connection.Container.GetInstance<IDataChangedNotifier>();
            // Undoes what Enter set up. Removing the handler means a later connectivity report
            // cannot start a transition from a state that has already been left.
            dataChangedNotifier.Stop();
            mConnectionDetector.Stop();
            mConnectionDetector.ConnectionStateChanged -= ConnectionDetector_ConnectionStateChanged;
            var syncService = Connection.Container.GetInstance<ISyncService>();
            syncService.Stop();

            return MobTaskExtensions.CompletedTask;
        }

        internal override Task<MilezoEventArgs> LoadDataAsync(ITransitionReason reason, CancellationTokenSource cts)
        {
            return Task.FromResult(new MilezoEventArgs(ResultState.Null));
        }

        internal override Task<MilezoEventArgs> Idle(CancellationTokenSource cts)
        {
            return Task.FromResult(Result);
        }

        internal override Task<MilezoEventArgs> ConnectAsync(ITransitionReason reason, CancellationTokenSource cts)
        {
            return Task.FromResult(new MilezoEventArgs(ResultState.Null));
        }

        internal override Task<MilezoEventArgs> DisconnectAsync(ITransitionReason reason, CancellationTokenSource cts)
        {
            // Clears the stored result, then hands the caller's own reason to DisconnectingState.
            Result = new MilezoEventArgs(ResultState.Null);
            var disconnectingState = new DisconnectingState(this);
            return TryTransitToState(disconnectingState, reason, cts);
        }

        internal override bool IsAllowedTransition(ITransitionReason reason)
        {
            // Offline and sign-out reasons are accepted; any other reason returns false.
            switch (reason.Type)
            {
                case TransitionReasonType.ActionOffline:
                case TransitionReasonType.ActionSignOut:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Reacts only when connectivity is lost; a report of true does nothing. A new token source
        /// is created because no caller supplies one to this event handler.
        /// </summary>
        async void ConnectionDetector_ConnectionStateChanged(bool isConnected)
        {
            if (!isConnected)
            {
                var cts = new CancellationTokenSource();
                Result = new MilezoEventArgs(ResultState.Null);
                await TryTransitToState(new ConnectedOfflineState(this), new OfflineTransitionReason(), cts);
            }
        }
    }
}
