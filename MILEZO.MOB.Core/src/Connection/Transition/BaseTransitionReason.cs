/*
 * Holds a reason's type, fixed at construction, and a settable result that states such as
 * ConnectedOfflineState read on Enter.
 */
using MOB.Common.Data;

namespace MILEZO.MOB.Core.Connection.Transition
{
    abstract class BaseTransitionReason : ITransitionReason
    {
        public TransitionReasonType Type { get; private set; }
        public MilezoEventArgs TransitionResult { get; set; }

        /// <summary>
        /// Without a previous result, the reason carries Success.
        /// </summary>
        public BaseTransitionReason(TransitionReasonType type)
            : this(type, new MilezoEventArgs(ResultState.Success))
        { }
        public BaseTransitionReason(TransitionReasonType type, MilezoEventArgs previousResult)
        {
            Type = type;
            // Stored as given, so a null previousResult stays null.
            TransitionResult = previousResult;
        }
    }
}
