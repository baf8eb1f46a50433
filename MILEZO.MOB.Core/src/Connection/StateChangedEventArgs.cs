/*
 * Event data that ConnectionManager.SetState raises after a state change. It holds the state that
 * was left, the state now current, and the transition reason that caused the change. Only the
 * constructor sets these three values.
 */
using MILEZO.MOB.Core.Connection.States;
using MILEZO.MOB.Core.Connection.Transition;
using System;

namespace MILEZO.MOB.Core.Connection
{
    public class StateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Old state.
        /// </summary>
        public BaseState OldState { get; private set; }

        /// <summary>
        /// New state.
        /// </summary>
        public BaseState NewState { get; private set; }

        /// <summary>
        /// Transition resaon.
        /// </summary>
        public ITransitionReason Reason { get; private set; }

        public StateChangedEventArgs(BaseState oldState, BaseState newState, ITransitionReason reason)
        {
            OldState = oldState;
            NewState = newState;
            Reason = reason;
        }
    }
}
