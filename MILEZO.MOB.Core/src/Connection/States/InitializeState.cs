/*
 * Chooses the session path once a connect or a relaunch reaches initialization. Enter keeps the
 * connect reason for its credentials and packages the demo files. Idle starts data integrity and
 * branches: in demo mode it goes to demo loading when no one is signed in, otherwise to demo
 * online. For a real account it first starts sync with each supported plugin's change provider. It
 * then goes to ConnectingState to sign in, or to PreDataLoadingState when already signed in.
 * ConnectAsync and DisconnectAsync reset Result to Ok and jump straight to connecting or
 * disconnecting.
 */
using MILEZO.MOB.Core.Connection.Transition;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Controller;
using MILEZO.MOB.Data.Users;
using MILEZO.MOB.Common.Plugins;
using MOB.Common;
using MOB.Common.Data;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Core.Connection.States
{
	internal class InitializeState : BaseState
	{
		/// <summary>
		/// Set in Enter only when the entry reason is an InitConnectTransitionReason. Idle's
		/// sign-in branch reads its username, password and keep-signed-in flag, so that branch
		/// expects the state to have been entered with such a reason.
		/// </summary>
		private InitConnectTransitionReason mReason;
		private ApplicationSettings mAppSettings;
		private IDemoFilesHelper mDemoFilesHelper;
		private IInputOutputHelper mIoHelper;

		public override ConnectionStateType Name => ConnectionStateType.Initialize;

		/// <summary>
		/// Services are resolved once here and reused by Enter and Idle.
		/// </summary>
		public InitializeState(BaseState oldState) : base(oldState.Connection)
		{
			mAppSettings = Connection.Container.GetInstance<ApplicationSettings>();
			mDemoFilesHelper = Connection.Container.GetInstance<IDemoFilesHelper>();
			mIoHelper = Connection.Container.GetInstance<IInputOutputHelper>();
		}

		internal override Task Enter(BaseState oldState, ITransitionReason reason, CancellationTokenSource cts)
		{
			mReason = reason as InitConnectTransitionReason;
			Result = reason.TransitionResult;

			// Demo files are packaged on every entry, whichever path Idle takes later.
			mDemoFilesHelper.PackageDemoFiles(mIoHelper.DemoParentFolder);
			return Task.CompletedTask;
		}

		internal override Task Exit(BaseState newState, ITransitionReason reason, CancellationTokenSource cts)
		{
			return Task.CompletedTask;
		}

		internal override Task<MilezoEventArgs> LoadDataAsync(ITransitionReason reason, CancellationTokenSource cts)
		{
			return Task.FromResult(new MilezoEventArgs(ResultState.Ok));
		}

		internal override Task<MilezoEventArgs> Idle(CancellationTokenSource cts)
		{
			// Integrity is initialized before either branch, so demo and real sessions both run
			// with it; DisconnectingState.Exit uninitializes it again.
			Connection.Container.GetInstance<IDataIntegrityController>().Initialize();
			var userManager = Connection.Container.GetInstance<MILEZOUserManager>();
			if (mAppSettings.IsDemo)
			{
				if (!userManager.IsSignIn)
				{
					return TryTransitToState(new DemoDataLoadingState(this), new DemoDataLoadingTransitionReason(), cts);
				}

				return TryTransitToState(new DemoOnlineState(this), new DemoDataLoadingTransitionReason(), cts);
			}

			// From each supported plugin, takes the first bundle that implements
			// ISyncChangesProvider. Plugins without one yield null and are filtered out, so sync
			// receives at most one provider per plugin.
			var syncSyncProviders = Connection.Container.GetInstance<PluginHost>().GetSupportedPlugins().Values.Select(p => p.Bundles.Where(p1 => p1 is ISyncChangesProvider).FirstOrDefault() as ISyncChangesProvider).Where(p => p != null).ToList();
			Connection.Container.GetInstance<ISyncService>().Initialize(syncSyncProviders);
			if (!userManager.IsSignIn)
			{
				// The credentials from the entry reason are wrapped again as a
				// SignInTransitionReason for ConnectingState.
				return TryTransitToState(new ConnectingState(this), new SignInTransitionReason(mReason.Username, mReason.Password, mReason.KeepSignedIn), cts);
			}

			return TryTransitToState(new PreDataLoadingState(this), new DataLoadingTransitionReason(), cts);
		}

		internal override Task<MilezoEventArgs> ConnectAsync(ITransitionReason reason, CancellationTokenSource cts)
		{
			// For lazy update of Result when app relauching
			Result = new MilezoEventArgs(ResultState.Ok);
			return TryTransitToState(new ConnectingState(this), reason, cts);
		}

		internal override Task<MilezoEventArgs> DisconnectAsync(ITransitionReason reason, CancellationTokenSource cts)
		{
			// For lazy update of Result when app relauching
			Result = new MilezoEventArgs(ResultState.Ok);
			return TryTransitToState(new DisconnectingState(this), reason, cts);
		}

		/// <summary>
		/// Admits the reasons Idle sends (sign-in, data loading, demo data loading), plus sign-out.
		/// </summary>
		internal override bool IsAllowedTransition(ITransitionReason reason)
		{
			switch (reason.Type)
			{
				case TransitionReasonType.ActionSignIn:
				case TransitionReasonType.ActionDataLoading:
				case TransitionReasonType.ActionSignOut:
				case TransitionReasonType.ActionDemoDataLoading:
					return true;
				default:
					return false;
			}
		}
	}

	/// <summary>
	/// Holds the credentials entered for a connect; InitializeState stores it on entry and reads
	/// these properties when it must sign in.
	/// </summary>
	internal class InitConnectTransitionReason : BaseTransitionReason
	{
		public string Username { get; set; }
		public string Password { get; set; }
		public bool KeepSignedIn { get; set; }

		public InitConnectTransitionReason(string username, string password, bool keepSignedIn)
			: base(TransitionReasonType.ActionInitConnect)
		{
			Username = username;
			Password = password;
			KeepSignedIn = keepSignedIn;
		}
	}

	internal class InitDataLoadingTransitionReason : BaseTransitionReason
	{
		public InitDataLoadingTransitionReason() : base(TransitionReasonType.ActionInitDataLoading)
		{
		}
	}
}
