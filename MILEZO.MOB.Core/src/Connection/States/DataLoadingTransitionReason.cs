/*
 * Transition reason of type ActionDataLoading, created without a result.
 */
using MILEZO.MOB.Core.Connection.Transition;

namespace MILEZO.MOB.Core.Connection.States
{
    internal class DataLoadingTransitionReason : BaseTransitionReason
    {
        public DataLoadingTransitionReason() : base(TransitionReasonType.ActionDataLoading)
        {
        }
    }
}
