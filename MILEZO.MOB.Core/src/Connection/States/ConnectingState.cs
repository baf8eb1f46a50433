/*
 * Connection state that performs the sign-in step. Enter calls the auth service when the reason
 * carries credentials and the registered service is a MILEZOAuthService, and records the outcome
 * under a step name. Idle reads the recorded outcomes and picks the next state:
 * PreDataLoadingState when none failed, otherwise DisconnectingState. Enter must finish before
 * Idle, since Idle only reads what Enter stored. ConnectAsync and LoadDataAsync do nothing here.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Core.Auth;
using MILEZO.MOB.Core.Connection.Transition;
using MOB.Common.Api;
using MOB.Common.Data;

namespace MILEZO.MOB.Core.Connection.States
{
    internal class ConnectingState : BaseState
    {
        /// <summary>
        /// Outcomes of the steps run in Enter, keyed by step name. Add throws on a duplicate key,
        /// so each name can be recorded only once per instance.
        /// </summary>
        Dictionary<string, MilezoEventArgs>               mExecutingResults;

        public override ConnectionStateType Name => ConnectionStateType.Connecting;

        public ConnectingState(BaseState oldState) : base(oldState.Connection)
        {
            mExecutingResults = new Dictionary<string, MilezoEventArgs>();
        }

        internal override async Task Enter(BaseState oldState, ITransitionReason reason, CancellationTokenSource cts)
        {
            // If the registered auth service is not MILEZOAuthService, no sign-in is attempted
            // and mExecutingResults stays empty.
            var authService = Connection.Container.GetInstance<IApiAuthService>() as MILEZOAuthService;
            // Set before any sign-in, so Result holds the reason's result even when no sign-in
            // runs.
            Result = reason.TransitionResult;
            if (reason is SignInTransitionReason signInReason)
            {
                if (authService != null)
                {
                    var signInResult = await authService.SignIn(signInReason.Username, signInReason.Password, cts.Token);
                    mExecutingResults.Add("SignIn", signInResult);
                }
            }
        }

        internal override Task Exit(BaseState newState, ITransitionReason reason, CancellationTokenSource cts)
        {
            return MobTaskExtensions.CompletedTask;
        }

        internal override async Task<MilezoEventArgs> Idle(CancellationTokenSource cts)
        {
            var results = mExecutingResults.Values;
            // Success means no Error or NotReady outcome. An empty dictionary counts as success,
            // so a reason without credentials goes straight on to PreDataLoadingState.
            bool isAllSuccess = results.Count(r => r.State == ResultState.Error || r.State == ResultState.NotReady) == 0;
            MilezoEventArgs nextStateResult = null;
            if (isAllSuccess)
            {
                Result = new MilezoEventArgs(ResultState.Null);
                var preDataLoadingState = new PreDataLoadingState(this);
                nextStateResult = await TryTransitToState(preDataLoadingState, new SignInSuccessTransitionReason(Result), cts);
            }
            else
            {
                // Error takes precedence over NotReady. With one of each, the Error result is used
                // with a sign-out reason; for example, results of {SignIn: NotReady} alone lead to
                // a sign-in-fail reason.
                var failedResult = results.FirstOrDefault(r => r.State == ResultState.Error);
                if (failedResult != null)
                {
                    Result = failedResult;
                    var disconnectingState = new DisconnectingState(this);
                    nextStateResult = await TryTransitToState(disconnectingState, new SignOutTransitionReason(Result), cts);
                }
                else
                {
                    Result = results.FirstOrDefault(r => r.State == ResultState.NotReady);
                    var disconnectingState = new DisconnectingState(this);
                    nextStateResult = await TryTransitToState(disconnectingState, new SignInFailTransitionReason(Result), cts);
                }
            }
            return nextStateResult;
        }

        internal override Task<MilezoEventArgs> ConnectAsync(ITransitionReason reason, CancellationTokenSource cts)
        {
            return Task.FromResult(new MilezoEventArgs(ResultState.Null));
        }

        internal override Task<MilezoEventArgs> DisconnectAsync(ITransitionReason reason, CancellationTokenSource cts)
        {
            // No transition happens here. The pending connect is cancelled through the connection
            // manager, and a cleared result is returned at once.
            Connection.CancelConnect();
            Result = new MilezoEventArgs(ResultState.Null);
            return Task.FromResult(Result);
        }

        internal override Task<MilezoEventArgs> LoadDataAsync(ITransitionReason reason, CancellationTokenSource cts)
        {
            return Task.FromResult(new MilezoEventArgs(ResultState.Null));
        }

        internal override bool IsAllowedTransition(ITransitionReason reason)
        {
            switch (reason.Type)
            {
                case TransitionReasonType.ActionSignInSuccess:
                case TransitionReasonType.ActionSignInFail:
                case TransitionReasonType.ActionSignOut:
                    return true;
                default:
                    return false;
            }
        }
    }
}
