/*
 * Transition reason of type ActionDemoSignOut, the only reason DemoOnlineState allows.
 */
using MILEZO.MOB.Core.Connection.Transition;

namespace MILEZO.MOB.Core.Connection.States
{
    internal class DemoSignOutTransitionReason : BaseTransitionReason
    {
        public DemoSignOutTransitionReason() : base(TransitionReasonType.ActionDemoSignOut)
        {
        }
    }
}
