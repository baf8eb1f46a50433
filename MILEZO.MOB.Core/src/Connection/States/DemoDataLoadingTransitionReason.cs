/*
 * Transition reason of type ActionDemoDataLoading, created without an attached result.
 */
using MILEZO.MOB.Core.Connection.Transition;

namespace MILEZO.MOB.Core.Connection.States
{
    internal class DemoDataLoadingTransitionReason : BaseTransitionReason
    {
        public DemoDataLoadingTransitionReason() : base(TransitionReasonType.ActionDemoDataLoading)
        {
        }
    }
}
