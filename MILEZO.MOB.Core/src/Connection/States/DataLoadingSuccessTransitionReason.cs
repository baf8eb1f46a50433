/*
 * Transition reason of type ActionDataLoadingSuccess that carries a result; DataLoadingState uses
 * it after loading without failures.
 */
using MILEZO.MOB.Core.Connection.Transition;
using MOB.Common.Data;

namespace MILEZO.MOB.Core.Connection.States
{
    internal class DataLoadingSuccessTransitionReason : BaseTransitionReason
    {
        public DataLoadingSuccessTransitionReason(MilezoEventArgs result) : base(TransitionReasonType.ActionDataLoadingSuccess, result)
        {
        }

    }
}
