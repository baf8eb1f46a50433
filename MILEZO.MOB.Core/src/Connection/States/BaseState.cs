using MILEZO.MOB.Core.Connection.Transition;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Core.Connection.States
{
    /// <summary>
    /// One connection state; ConnectionManager calls Exit on the old, Enter on the new, then Idle.
    /// </summary>
    public abstract class BaseState
    {
        /// <summary>
        /// State name.
        /// </summary>
        public abstract ConnectionStateType Name { get; }

        /// <summary>
        /// Result returned when a transition targets a state of the same name.
        /// </summary>
        public MilezoEventArgs Result { get; protected set; }

        /// <summary>
        /// Connection manager.
        /// </summary>
        internal ConnectionManager Connection { get; private set; }

        public BaseState(ConnectionManager connection)
        {
            this.Connection = connection;
        }

        /// <summary>
        /// Called once as soon as enter this state.
        /// </summary>
        internal abstract Task Enter(BaseState oldState, ITransitionReason reason, CancellationTokenSource cts);

        /// <summary>
        /// Called once as soon as exit this state.
        /// </summary>
        internal abstract Task Exit(BaseState newState, ITransitionReason reason, CancellationTokenSource cts);

        /// <summary>
        /// Main function for handling state.
        /// </summary>
        internal abstract Task<MilezoEventArgs> Idle(CancellationTokenSource cts);

        internal abstract Task<MilezoEventArgs> ConnectAsync(ITransitionReason reason, CancellationTokenSource cts);

        /// <summary>
        /// Disconnect at current state.
        /// </summary>
        internal abstract Task<MilezoEventArgs> DisconnectAsync(ITransitionReason reason, CancellationTokenSource cts);

        /// <summary>
        /// Load data at current state.
        /// </summary>
        internal abstract Task<MilezoEventArgs> LoadDataAsync(ITransitionReason reason, CancellationTokenSource cts);

        /// <summary>
        /// Is allow transition by reason.
        /// </summary>
        internal abstract bool IsAllowedTransition(ITransitionReason reason);

        protected Task<MilezoEventArgs> TryTransitToState(BaseState state, ITransitionReason reason, CancellationTokenSource cts)
        {
            return Connection.TryTransitToState(state, reason, cts);
        }
    }
}
