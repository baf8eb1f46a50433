/*
 * Describes why a connection-state transition happens. Its reason type names an action or its
 * outcome, covering sign-in, data loading, going online or offline, sign-out and demo mode, and it
 * carries the result args.
 */
using System;

namespace MILEZO.MOB.Core.Connection.Transition
{
  public interface ITransitionReason
  {
    TransitionReasonType Type { get; }
    MilezoEventArgs TransitionResult { get; }
  }

  public enum TransitionReasonType
  {
    ActionInitConnect,
    ActionInitDataLoading,
    ActionSignIn,

    ActionSignInFail,
    ActionSignInSuccess,

    ActionUserVerified,
    ActionUserUnverified,

    ActionDataLoading,

    ActionDataLoadingFail,
    ActionDataLoadingSuccess,

    ActionOnline,

    ActionOffline,

    ActionSignOut,

    ActionSignOutSuccess,

    ActionSignOutFail,

    ActionDemoDataLoading,
    ActionDemoDataLoadingFail,
    ActionDemoDataLoadingSuccess,

    ActionDemoSignOut
  }
}
