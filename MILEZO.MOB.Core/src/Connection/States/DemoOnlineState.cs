/*
 * Connection state for demo mode. Enter checks how many days have passed since demo data was last
 * loaded. If more than one day has passed, it returns the connection's Disconnect task instead of
 * staying. Otherwise it applies the current user's culture, saves the new load time, and keeps the
 * reason's result for Idle to return. Only a demo sign-out reason is allowed to leave this state,
 * and DisconnectAsync moves to DisconnectingState.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Core.Connection.Transition;
using MOB.Common.Data;
using MOB.Common.DB;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Users;

namespace MILEZO.MOB.Core.Connection.States
{
    internal class DemoOnlineState : BaseState
    {
        public override ConnectionStateType Name => ConnectionStateType.DemoOnline;

        public DemoOnlineState(BaseState oldState) : base(oldState.Connection)
        {
        }

        internal override Task Enter(BaseState oldState, ITransitionReason reason, CancellationTokenSource cts)
        {
            var essentialSetting = Connection.Container.GetInstance<ApplicationSettings>();
            // Compares dates only. A load yesterday gives 1 day and stays; a load two days ago
            // gives 2 and disconnects. The MinValue check skips this test when no load time was
            // ever set.
            var daysSinceLastLoad = (DateTime.Today.Date - essentialSetting.LastDemoLoadedTime.Date).TotalDays;
            if (essentialSetting.LastDemoLoadedTime.Date != DateTime.MinValue && daysSinceLastLoad > 1)
            {
                // Returns before the locale update and the timestamp save, so an expired demo does
                // not refresh its load time.
                return Connection.Disconnect();
            }

            var databaseService = Connection.Container.GetInstance<IDatabaseService>();
            var userManager = Connection.Container.GetInstance<MILEZOUserManager>();
            var pluginHost = Connection.Container.GetInstance<PluginHost>();
            var user = userManager.GetCurrentUser();
            LocaleHelper.UpdateLocale(pluginHost, user.Culture, true);
            using (var unitOfWork = databaseService.CreateWritable(true))
            {
                // Refreshing the timestamp on each entry restarts the day count checked above.
                essentialSetting.LastDemoLoadedTime = DateTime.Now;
                essentialSetting.Update(unitOfWork.Db);
                unitOfWork.Commit();
            }
            Result = reason.TransitionResult;
            return MobTaskExtensions.CompletedTask;
        }

        internal override Task Exit(BaseState newState, ITransitionReason reason, CancellationTokenSource cts)
        {
            return MobTaskExtensions.CompletedTask;
        }

        internal override Task<MilezoEventArgs> LoadDataAsync(ITransitionReason reason, CancellationTokenSource cts)
        {
            return Task.FromResult(new MilezoEventArgs(ResultState.Null));
        }

        internal override Task<MilezoEventArgs> Idle(CancellationTokenSource cts)
        {
            return Task.FromResult(Result);
        }

        internal override Task<MilezoEventArgs> ConnectAsync(ITransitionReason reason, CancellationTokenSource cts)
        {
            return Task.FromResult(new MilezoEventArgs(ResultState.Null));
        }

        internal override Task<MilezoEventArgs> DisconnectAsync(ITransitionReason reason, CancellationTokenSource cts)
        {
            // Clears the result and passes the caller's reason on to DisconnectingState.
            Result = new MilezoEventArgs(ResultState.Null);
            var disconnectingState = new DisconnectingState(this);
            return TryTransitToState(disconnectingState, reason, cts);
        }

        internal override bool IsAllowedTransition(ITransitionReason reason)
        {
            switch (reason.Type)
            {
                case TransitionReasonType.ActionDemoSignOut:
                    return true;
                default:
                    return false;
            }
        }
    }
}
