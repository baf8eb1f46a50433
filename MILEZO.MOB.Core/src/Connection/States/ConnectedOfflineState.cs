/*
 * Keeps the connection in its offline state. The constructor copies the manager's interval and
 * builds a ConnectionDetector from container services. Enter subscribes to the detector and starts
 * it, and Exit stops it. A successful ping asks the manager to move to ConnectedOnlineState, and a
 * disconnect asks for DisconnectingState. Both requests go through the manager's
 * TryTransitToState, which first checks IsAllowedTransition here. Connect and load data requests
 * finish with Success and leave the state as it is.
 */
using MILEZO.MOB.Core.Connection.Transition;
using MOB.Common.TaskAction;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Types;
using MOB.Common.Data;

namespace MILEZO.MOB.Core.Connection.States
{
    /// <summary>
    /// While offline, runs a ConnectionDetector and moves to online on the first successful ping.
    /// </summary>
    internal class ConnectedOfflineState : BaseState, IConnectionDetectionState
    {
        ConnectionDetector mConnectionDetector;

        int mConnectionDetectionInterval;
        /// <summary>
        /// ConnectionManager sets this through IConnectionDetectionState. The value reaches the
        /// detector only once it exists, so the call in the constructor just stores it.
        /// </summary>
        public int ConnectionDetectionInterval
        {
            get => mConnectionDetectionInterval;
            set
            {
                if (mConnectionDetectionInterval != value)
                {
                    mConnectionDetectionInterval = value;
                    if (mConnectionDetector != null)
                    {
                        mConnectionDetector.ConnectionDetectionInterval = mConnectionDetectionInterval;
                    }
                }
            }
        }

        public override ConnectionStateType Name => ConnectionStateType.ConnectedOffline;

        public ConnectedOfflineState(BaseState oldState) :
            base(oldState.Connection)
        {
            // Copies the manager's interval before the detector is built so both start equal.
            ConnectionDetectionInterval = Connection.ConnectionDetectionInterval;

            // Each state instance gets its own detector, and it does not run until Enter.
            mConnectionDetector = new ConnectionDetector(
                Connection.Container.GetInstance<TypeApiManager>(),
                Connection.Container.GetInstance<ITaskSchedulerProvider>(),
                ConnectionDetectionInterval
            );
        }

        internal override Task Enter(BaseState oldState, ITransitionReason reason, CancellationTokenSource cts)
        {
            // Subscribes before Start so the first ping's result already reaches the handler.
            mConnectionDetector.ConnectionStateChanged += ConnectionDetector_ConnectionStateChanged;

            mConnectionDetector.Start();
            // Keeps the incoming reason's result so Idle returns it.
            Result = reason.TransitionResult;

            return MobTaskExtensions.CompletedTask;
        }

        internal override Task Exit(BaseState newState, ITransitionReason reason, CancellationTokenSource cts)
        {
            mConnectionDetector.Stop();
            // Unsubscribed after Stop so late results from the loop are not handled.
            mConnectionDetector.ConnectionStateChanged -= ConnectionDetector_ConnectionStateChanged;
            return MobTaskExtensions.CompletedTask;
        }

        internal override Task<MilezoEventArgs> LoadDataAsync(ITransitionReason reason, CancellationTokenSource cts)
        {
            // Returns Success at once without a transition.
            return Task.FromResult(new MilezoEventArgs(ResultState.Success));
        }

        internal override Task<MilezoEventArgs> Idle(CancellationTokenSource cts)
        {
            return Task.FromResult(Result);
        }

        internal override Task<MilezoEventArgs> ConnectAsync(ITransitionReason reason, CancellationTokenSource cts)
        {
            return Task.FromResult(new MilezoEventArgs(ResultState.Success));
        }

        internal override Task<MilezoEventArgs> DisconnectAsync(ITransitionReason reason, CancellationTokenSource cts)
        {
            // Set before the transition. If the manager refuses it, the caller gets the refusal
            // result instead.
            Result = new MilezoEventArgs(ResultState.Success);
            return TryTransitToState(new DisconnectingState(this), reason, cts);
        }

        /// <summary>
        /// Only going online or signing out may leave this state.
        /// </summary>
        internal override bool IsAllowedTransition(ITransitionReason reason)
        {
            // Any other type returns false, and the manager then answers with the code 0 result.
            switch (reason.Type)
            {
                case TransitionReasonType.ActionOnline:
                case TransitionReasonType.ActionSignOut:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Async void: an exception from the transition is not returned to the detector's loop.
        /// </summary>
        async void ConnectionDetector_ConnectionStateChanged(bool isConnected)
        {
            // Failed pings keep the state; only success triggers a transition.
            if (isConnected)
            {
                // A fresh source, not linked to the detector's, so stopping the detector in Exit
                // does not cancel this transition.
                var cts = new CancellationTokenSource();
                Result = new MilezoEventArgs(ResultState.Success);
                await TryTransitToState(new ConnectedOnlineState(this), new OnlineTransitionReason(), cts);
            }
        }
    }
}
