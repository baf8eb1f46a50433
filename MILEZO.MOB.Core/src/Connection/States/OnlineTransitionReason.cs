/*
 * Transition reason of type ActionOnline, created without a result.
 */
using MILEZO.MOB.Core.Connection.Transition;

namespace MILEZO.MOB.Core.Connection.States
{
    internal class OnlineTransitionReason : BaseTransitionReason
    {
        public OnlineTransitionReason() : base(TransitionReasonType.ActionOnline)
        {
        }
    }
}
