/*
 * Resting state between sessions: it caches the result it was entered with and returns it from
 * Idle, so the last outcome, such as a sign-out error, can still be read. LoadDataAsync moves on
 * to InitializeState only when a user is already signed in. ConnectAsync always moves there,
 * passing the caller's reason through unchanged. Exit does nothing, and DisconnectAsync reports Ok
 * without changing state. The file also holds the failure and sign-out-success reasons that other
 * states use to come back here or to disconnect.
 */
using MILEZO.MOB.Core.Connection.Transition;
using MILEZO.MOB.Data.Users;
using MOB.Common.Data;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Core.Connection.States
{
	internal class IdleState : BaseState
	{
		public override ConnectionStateType Name => ConnectionStateType.Idle;

		/// <summary>
		/// Builds the state straight from a ConnectionManager with no previous state; the other
		/// constructor reuses the old state's connection.
		/// </summary>
		internal IdleState(ConnectionManager connection) : base(connection)
		{
		}

		public IdleState(BaseState oldState) : base(oldState.Connection)
		{
		}

		internal override Task Enter(BaseState oldState, ITransitionReason reason, CancellationTokenSource cts)
		{
			// Cache result for any possibility when user switches state from Idle, Offline to Disconnect
			Result = reason.TransitionResult;
			return Task.CompletedTask;
		}

		internal override Task Exit(BaseState newState, ITransitionReason reason, CancellationTokenSource cts)
		{
			return Task.CompletedTask;
		}

		internal override Task<MilezoEventArgs> LoadDataAsync(ITransitionReason reason, CancellationTokenSource cts)
		{
			var userManager = Connection.Container.GetInstance<MILEZOUserManager>();
			// With a signed-in user, Result is reset to Ok and initialization starts with
			// ActionInitDataLoading. Otherwise the call just reports Ok and the state stays idle.
			if (userManager.IsSignIn)
			{
				// For lazy update of Result when app relauching
				Result = new MilezoEventArgs(ResultState.Ok);
				return TryTransitToState(new InitializeState(this), new InitDataLoadingTransitionReason(), cts);
			}

			return Task.FromResult(new MilezoEventArgs(ResultState.Ok));
		}

		internal override Task<MilezoEventArgs> Idle(CancellationTokenSource cts)
		{
			// Returns the cached result and makes no transition.
			return Task.FromResult(Result);
		}

		internal override Task<MilezoEventArgs> ConnectAsync(ITransitionReason reason, CancellationTokenSource cts)
		{
			// For lazy update of Result when app relauching
			Result = new MilezoEventArgs(ResultState.Ok);
			// The caller's reason is passed on as it is, so InitializeState.Enter can keep an
			// InitConnectTransitionReason and its sign-in credentials.
			return TryTransitToState(new InitializeState(this), reason, cts);
		}

		internal override Task<MilezoEventArgs> DisconnectAsync(ITransitionReason reason, CancellationTokenSource cts)
		{
			return Task.FromResult(new MilezoEventArgs(ResultState.Ok));
		}

		/// <summary>
		/// Admits the reasons that LoadDataAsync and ConnectAsync send, plus the data-loading and
		/// demo-loading reasons.
		/// </summary>
		internal override bool IsAllowedTransition(ITransitionReason reason)
		{
			switch (reason.Type)
			{
				case TransitionReasonType.ActionInitConnect:
				case TransitionReasonType.ActionInitDataLoading:
				case TransitionReasonType.ActionDataLoading:
				case TransitionReasonType.ActionDemoDataLoading:
					return true;
				default:
					return false;
			}
		}
	}

	/// <summary>
	/// Each reason type below only pairs its TransitionReasonType with the result that caused it.
	/// </summary>
	internal class SignInFailTransitionReason : BaseTransitionReason
	{
		public SignInFailTransitionReason(MilezoEventArgs result) : base(TransitionReasonType.ActionSignInFail, result)
		{

		}
	}

	internal class DataLoadingFailTransitionReason : BaseTransitionReason
	{
		public DataLoadingFailTransitionReason(MilezoEventArgs result) : base(TransitionReasonType.ActionDataLoadingFail, result)
		{

		}
	}

	internal class DemoDataLoadingFailTransitionReason : BaseTransitionReason
	{
		public DemoDataLoadingFailTransitionReason(MilezoEventArgs result) : base(TransitionReasonType.ActionDemoDataLoadingFail, result)
		{

		}
	}

	internal class SignOutSuccessTransitionReason : BaseTransitionReason
	{
		public SignOutSuccessTransitionReason(MilezoEventArgs result) : base(TransitionReasonType.ActionSignOutSuccess, result)
		{

		}
	}
}
