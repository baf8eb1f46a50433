/*
 * Transition reason of type ActionDemoDataLoadingSuccess that carries a result for the state it
 * leads to.
 */
using MILEZO.MOB.Core.Connection.Transition;
using MOB.Common.Data;

namespace MILEZO.MOB.Core.Connection.States
{
    internal class DemoDataLoadingSuccessTransitionReason : BaseTransitionReason
    {
        public DemoDataLoadingSuccessTransitionReason(MilezoEventArgs result) : base(TransitionReasonType.ActionDemoDataLoadingSuccess, result)
        {
        }

    }
}
