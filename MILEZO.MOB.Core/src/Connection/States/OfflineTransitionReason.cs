/*
 * Transition reason of type ActionOffline. It passes that type to the base constructor and carries
 * no other data.
 */
using MILEZO.MOB.Core.Connection.Transition;

namespace MILEZO.MOB.Core.Connection.States
{
    internal class OfflineTransitionReason : BaseTransitionReason
    {
        public OfflineTransitionReason()
            : base(TransitionReasonType.ActionOffline)
        { }
    }
}
