/*
 * Transition reason of type ActionUserVerified, created without an attached result.
 */
using MILEZO.MOB.Core.Connection.Transition;

namespace MILEZO.MOB.Core.Connection.States
{
    internal class UserVerifiedTransitionReason : BaseTransitionReason
    {
        public UserVerifiedTransitionReason() : base(TransitionReasonType.ActionUserVerified)
        {
        }
    }
}
