/*
 * Loads the user record, plus global data when the demo package is not the latest version, before
 * full data loading, then routes the session by the outcome. Enter starts the loaders, which
 * record results in mExecutingResults and hand back named tasks kept in mExecutingTasks, so Idle
 * must run after Enter. Idle awaits every task and then decides. A SignOut result sends the
 * session to disconnecting; otherwise the current user decides. A missing user disconnects and an
 * unverified one goes to PreDataLoadingIdle. A verified one goes to DataLoadingState, or, once
 * EssentialDataLoaded is set, gets permissions and goes offline-connected.
 */
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Core.Connection.Transition;
using MILEZO.MOB.Core.DataLoader;
using MILEZO.MOB.Core.Error;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Users;
using MOB.Common;
using MOB.Common.Data;
using MOB.Common.Error;
using MOB.Common.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Core.Connection.States
{
	internal class PreDataLoadingState : BaseState
	{
		private CoreErrorHelper mErrorHelper;
		private ApplicationSettings mAppSettings;
		private MILEZOUserManager mUserManager;
		private IDemoFilesHelper mDemoFilesHelper;

		/// <summary>
		/// Keyed by names the loaders supply; Dictionary.Add throws on a duplicate key, so the user
		/// and global loaders must not return the same name.
		/// </summary>
		private Dictionary<string, Task> mExecutingTasks;
		/// <summary>
		/// Passed into each loader's Load to collect results; Idle reads it only after every task
		/// has finished.
		/// </summary>
		private Dictionary<string, MilezoEventArgs> mExecutingResults;

		public override ConnectionStateType Name => ConnectionStateType.PreDataLoading;

		public PreDataLoadingState(BaseState oldState) : base(oldState.Connection)
		{
			mErrorHelper = new CoreErrorHelper();

			mExecutingTasks = new Dictionary<string, Task>();
			mExecutingResults = new Dictionary<string, MilezoEventArgs>();

			mAppSettings = Connection.Container.GetInstance<ApplicationSettings>();
			mUserManager = Connection.Container.GetInstance<MILEZOUserManager>();
			mDemoFilesHelper = Connection.Container.GetInstance<IDemoFilesHelper>();
		}

		internal override async Task Enter(BaseState oldState, ITransitionReason reason, CancellationTokenSource cts)
		{
			Result = reason.TransitionResult;

			var userDataLoader = Connection.Container.GetInstance<UserDataLoader>();
			// Load is awaited only for its map of named tasks; the tasks in that map are awaited
			// later, in Idle.
			var loadTasks = await userDataLoader.Load(mExecutingResults, true, cts);
			foreach (var task in loadTasks)
			{
				D.LogD("Load {0}", task.Key);
				mExecutingTasks.Add(task.Key, task.Value);
			}

			// When the demo version is the latest, no global tasks are added and Idle waits on
			// user data alone.
			if (!mDemoFilesHelper.IsLatestDemoVersion())
			{
				var globalDataLoader = Connection.Container.GetInstance<GlobalDataLoader>();
				loadTasks = await globalDataLoader.Load(mExecutingResults, true, cts);
				foreach (var task in loadTasks)
				{
					D.LogD("Load {0}", task.Key);
					mExecutingTasks.Add(task.Key, task.Value);
				}
			}
		}

		internal override Task Exit(BaseState newState, ITransitionReason reason, CancellationTokenSource cts)
		{
			return Task.CompletedTask;
		}

		internal override Task<MilezoEventArgs> ConnectAsync(ITransitionReason reason, CancellationTokenSource cts)
		{
			return Task.FromResult(new MilezoEventArgs(ResultState.Ok));
		}

		/// <summary>
		/// Unlike PreDataLoadingIdle, this makes no transition: it cancels the pending connect and
		/// load and returns Ok, so the state remains PreDataLoading.
		/// </summary>
		internal override Task<MilezoEventArgs> DisconnectAsync(ITransitionReason reason, CancellationTokenSource cts)
		{
			Connection.CancelConnect();
			Connection.CancelLoadData();

			// For lazy update of Result when app relauching
			Result = new MilezoEventArgs(ResultState.Ok);
			return Task.FromResult(Result);
		}

		internal override Task<MilezoEventArgs> LoadDataAsync(ITransitionReason reason, CancellationTokenSource cts)
		{
			return Task.FromResult(new MilezoEventArgs(ResultState.Ok));
		}

		/// <summary> Update Setting EssentialDataLoaded to true indicates full data is ok to use when app relaunching </summary>
		internal override async Task<MilezoEventArgs> Idle(CancellationTokenSource cts)
		{
			// WhenAll over an empty collection completes at once, and a faulted loader task makes
			// this await throw before any result is read.
			await Task.WhenAll(mExecutingTasks.Values);

			// ok is true only when no result is SignOut or Error; for example, results {Ok, Error}
			// give a count of 1, so ok is false.
			var ok = mExecutingResults.Values.Count(r => r.State == ResultState.SignOut || r.State == ResultState.Error) == 0;

			var user = mUserManager.GetCurrentUser();
			var pluginHost = Connection.Container.GetInstance<PluginHost>();
			MilezoEventArgs result = null;

			if (ok)
			{
				// The loaders succeeded but there is no current user, so Result becomes the
				// DataLoadingUserNotFound error and the session is torn down carrying that error.
				if (user == null)
				{
					// This is the first time load data but fail to load user data. The reason is wrong username and password, data server is broken or internet is disconnected
					Result = new MilezoEventArgs(mErrorHelper.GetMobErrorInfo(CoreErrorCode.DataLoadingUserNotFound, MobErrorType.Error));
					result = await TryTransitToState(new DisconnectingState(this), new UserUnverifiedTransitionReason(Result), cts);
				}
				else
				{
					// The locale follows the user's culture before the Verified check, so
					// unverified users get it as well.
					LocaleHelper.UpdateLocale(pluginHost, user.Culture, true);
					if (user.Verified == 1)
					{
						Result = new MilezoEventArgs(ResultState.Ok);
						// EssentialDataLoaded chooses between full DataLoadingState and going
						// straight to ConnectedOfflineState with permissions initialized;
						// DisconnectingState resets the flag to false.
						if (!mAppSettings.EssentialDataLoaded)
						{
							result = await TryTransitToState(new DataLoadingState(this), new UserVerifiedTransitionReason(), cts);
						}
						else
						{
							if (user != null)
							{
								LocaleHelper.UpdateLocale(pluginHost, user.Culture, true);
							}

							MilezoPermissionUtil.InitializePermissionData();
							result = await TryTransitToState(new ConnectedOfflineState(this), new OfflineTransitionReason(), cts);
						}
					}
					else
					{
						// This is the first time load data but fail to load user data. The reason is wrong username and password, data server is broken or internet is disconnected
						Result = new MilezoEventArgs(mErrorHelper.GetMobErrorInfo(CoreErrorCode.DataLoadingUserUnverified, MobErrorType.Error));
						result = await TryTransitToState(new PreDataLoadingIdle(this), new UserUnverifiedTransitionReason(Result), cts);
					}
				}
			}
			else
			{
				// A SignOut result takes priority over errors, and that result is carried into
				// DisconnectingState.
				var signOutOut = mExecutingResults.Values.FirstOrDefault(r => r.State == ResultState.SignOut);
				if (signOutOut != null)
				{
					Result = signOutOut;
					result = await TryTransitToState(new DisconnectingState(this), new SignOutTransitionReason(Result), cts);
				}
				else
				{
					// The first Error result becomes Result, and the user then picks the next
					// state as in the success branch. A missing user disconnects with this loader
					// error instead of a not-found error.
					var dataLoadingFail = mExecutingResults.Values.FirstOrDefault(r => r.State == ResultState.Error);
					Result = dataLoadingFail;
					if (user != null)
					{
						if (user.Verified == 1)
						{
							if (!mAppSettings.EssentialDataLoaded)
							{
								result = await TryTransitToState(new DataLoadingState(this), new UserVerifiedTransitionReason(), cts);
							}
							else
							{
								LocaleHelper.UpdateLocale(pluginHost, user.Culture, true);
								MilezoPermissionUtil.InitializePermissionData();
								result = await TryTransitToState(new ConnectedOfflineState(this), new OfflineTransitionReason(), cts);
							}
						}
						else
						{

							result = await TryTransitToState(new PreDataLoadingIdle(this), new UserUnverifiedTransitionReason(Result), cts);
						}
					}
					else
					{
						result = await TryTransitToState(new DisconnectingState(this), new UserUnverifiedTransitionReason(Result), cts);
					}
				}
			}

			// Holds the outcome of whichever transition ran; every branch above assigns it.
			return result;
		}

		internal override bool IsAllowedTransition(ITransitionReason reason)
		{
			switch (reason.Type)
			{
				case TransitionReasonType.ActionSignOut:
				case TransitionReasonType.ActionUserVerified:
				case TransitionReasonType.ActionDataLoadingFail:
				case TransitionReasonType.ActionUserUnverified:
				case TransitionReasonType.ActionOffline:
					return true;
				default:
					return false;
			}
		}
	}

	internal class SignInSuccessTransitionReason : BaseTransitionReason
	{
		public SignInSuccessTransitionReason(MilezoEventArgs result) : base(TransitionReasonType.ActionSignInSuccess, result)
		{

		}
	}
}
