/*
 * Waiting point reached when pre-loading finds a user whose Verified flag is not 1. Idle keeps
 * returning the result from entry, such as the DataLoadingUserUnverified error. LoadDataAsync
 * retries: a verified user goes straight to DataLoadingState, and anyone else goes back through
 * PreDataLoadingState to reload the user. DisconnectAsync cancels any pending connect and data
 * load before it moves to DisconnectingState.
 */
using MILEZO.MOB.Core.Connection.Transition;
using MILEZO.MOB.Data.Users;
using MOB.Common.Data;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Core.Connection.States
{
	internal class PreDataLoadingIdle : BaseState
	{
		public override ConnectionStateType Name => ConnectionStateType.PreDataLoadingIdle;

		public PreDataLoadingIdle(BaseState oldState) : base(oldState.Connection)
		{
		}

		internal override Task Enter(BaseState oldState, ITransitionReason reason, CancellationTokenSource cts)
		{
			// Cache result for any possibility when user switches state from this to Data Loading
			Result = reason.TransitionResult;
			return Task.CompletedTask;
		}

		internal override Task Exit(BaseState newState, ITransitionReason reason, CancellationTokenSource cts)
		{
			return Task.CompletedTask;
		}

		internal override Task<MilezoEventArgs> Idle(CancellationTokenSource cts)
		{
			return Task.FromResult(Result);
		}

		internal override Task<MilezoEventArgs> ConnectAsync(ITransitionReason reason, CancellationTokenSource cts)
		{
			return Task.FromResult(new MilezoEventArgs(ResultState.Ok));
		}

		internal override Task<MilezoEventArgs> DisconnectAsync(ITransitionReason reason, CancellationTokenSource cts)
		{
			// Both cancellations run before the transition, so connect and load work is stopped
			// before the teardown in DisconnectingState.Exit.
			Connection.CancelConnect();
			Connection.CancelLoadData();
			// For lazy update of Result when app relauching
			Result = new MilezoEventArgs(ResultState.Ok);
			return TryTransitToState(new DisconnectingState(this), reason, cts);
		}

		internal override Task<MilezoEventArgs> LoadDataAsync(ITransitionReason reason, CancellationTokenSource cts)
		{
			var user = Connection.Container.GetInstance<MILEZOUserManager>().GetCurrentUser();
			// Verified must be exactly 1. A null user, or any other value such as 0, sends the
			// session back to PreDataLoadingState, whose Enter loads user data again.
			if (user != null && user.Verified == 1)
			{
				// For lazy update of Result when app relauching
				Result = new MilezoEventArgs(ResultState.Ok);
				return TryTransitToState(new DataLoadingState(this), new UserVerifiedTransitionReason(), cts);
			}

			// For lazy update of Result when app relauching
			Result = new MilezoEventArgs(ResultState.Ok);
			return TryTransitToState(new PreDataLoadingState(this), new DataLoadingTransitionReason(), cts);
		}

		/// <summary>
		/// Admits sign-out, user-verified and data-loading reasons, which match what
		/// DisconnectAsync and LoadDataAsync can send.
		/// </summary>
		internal override bool IsAllowedTransition(ITransitionReason reason)
		{
			switch (reason.Type)
			{
				case TransitionReasonType.ActionSignOut:
				case TransitionReasonType.ActionUserVerified:
				case TransitionReasonType.ActionDataLoading:
					return true;
				default:
					return false;
			}
		}
	}

	/// <summary>
	/// Carries the error result; PreDataLoadingState sends it both to PreDataLoadingIdle and to
	/// DisconnectingState.
	/// </summary>
	internal class UserUnverifiedTransitionReason : BaseTransitionReason
	{
		public UserUnverifiedTransitionReason(MilezoEventArgs result) : base(TransitionReasonType.ActionUserUnverified, result)
		{

		}
	}
}
