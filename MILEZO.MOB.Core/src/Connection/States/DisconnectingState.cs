/*
 * Tears down a signed-in or demo session when the connection state machine leaves this
 * disconnecting state, and from here Idle moves only back to IdleState. Enter just caches the
 * incoming transition result, and Exit does the real work. Exit deletes the outgoing picture
 * folder and stops sync and data integrity. Inside one writable unit of work it then unloads every
 * plugin data loader, plus either the demo loader or the farm, organization and user loaders. It
 * resets identity, token and farm settings in that same unit of work and commits it last.
 */
using MILEZO.MOB.Core.Connection.Transition;
using MILEZO.MOB.Core.DataLoader;
using MILEZO.MOB.Core.DB;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Common;
using MILEZO.MOB.Common.Plugins;
using MOB.Common;
using MOB.Common.Data;
using MOB.Common.DB;
using MOB.Common.DB.Tables;
using MOB.Common.Http;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Core.Connection.States
{
	internal class DisconnectingState : BaseState
	{
		public override ConnectionStateType Name => ConnectionStateType.Disconnecting;

		public DisconnectingState(BaseState oldState) : base(oldState.Connection)
		{
		}

		/// <summary>
		/// Enter only stores the transition result, so that Idle can hand it on inside the
		/// SignOutSuccessTransitionReason; no cleanup runs on entry.
		/// </summary>
		internal override Task Enter(BaseState oldState, ITransitionReason reason, CancellationTokenSource cts)
		{
			// Cache result for any possibility when user switches state from Idle, Offline to Disconnect
			Result = reason.TransitionResult;
			return Task.CompletedTask;
		}

		internal override Task Exit(BaseState newState, ITransitionReason reason, CancellationTokenSource cts)
		{
			var dbService = Connection.Container.GetInstance<IDatabaseService>();
			var ioHelper = Connection.Container.GetInstance<IInputOutputHelper>();
			ioHelper.DeleteDirectory(ioHelper.SendPictureFolder);

			// Sync and data integrity are uninitialized before the unit of work opens and before
			// any loader unloads.
			Connection.Container.GetInstance<ISyncService>().Uninitialize();
			Connection.Container.GetInstance<IDataIntegrityController>().Uninitialize();

			// Flattens every plugin's bundles; the query is deferred and runs when the loop
			// enumerates it, and bundles that are not IDataLoader are skipped there.
			var dataLoaders = Connection.Container.GetInstance<PluginHost>().Plugins.Values.SelectMany(p => p.Bundles);
			// A single writable unit of work is shared by every unload and by the settings save;
			// Commit is the last step inside this block.
			using (var unitOfWork = dbService.CreateWritable(true))
			{
				foreach (var dataLoader in dataLoaders)
				{
					if (dataLoader is IDataLoader loader)
					{
						loader.Unload(unitOfWork);
					}
				}

				var settings = Connection.Container.GetInstance<ApplicationSettings>();
				var httpConfig = Connection.Container.GetInstance<HttpConfig>();

				// IsDemo is read here before it is reset to false below. The demo branch unloads
				// one demo loader. The account branch unloads farm, organization and user data in
				// that order, then clears permission data.
				if (settings.IsDemo)
				{
					var mainDataLoader = Connection.Container.GetInstance<MainDemoDataLoader>();
					mainDataLoader.Unload(unitOfWork);
				}
				else
				{
					var userLoader = Connection.Container.GetInstance<UserDataLoader>();
					var organizationLoader = Connection.Container.GetInstance<OrganizationDataLoader>();
					var farmDataLoader = Connection.Container.GetInstance<FarmDataLoader>();

					farmDataLoader.Unload(unitOfWork);
					organizationLoader.Unload(unitOfWork);
					userLoader.Unload(unitOfWork);
					MilezoPermissionUtil.UninitializePermissionData();
				}

				// After the plugin and core loaders, the core database is unloaded. Every session
				// setting is then reset: ids become Guid.Empty strings, times and token ticks take
				// their minimum values, and flags become false.
				CoreAppDB.UnloadDatabase(unitOfWork);
				settings.IsDemo = false;
				settings.LastDemoLoadedTime = DateTime.MinValue;
				settings.SelectedOrganization = Guid.Empty.ToString();
				settings.SelectedFarm = Guid.Empty.ToString();
				settings.SelectedFarmTimezoneId = string.Empty;
				settings.SelectedFarmCountryId = string.Empty;
				settings.SwitchFarmRequired = false;
				settings.UserId = Guid.Empty.ToString();
				settings.UserUnitSystem = 0;
				settings.EssentialDataLoaded = false;
				settings.LastSyncGetTime = DateTimeOffset.MinValue;
				settings.AccessToken = string.Empty;
				settings.RefreshToken = string.Empty;
				settings.TokenExpires = DateTimeOffset.MinValue.Ticks;
				settings.TokenIssued = DateTimeOffset.MinValue.Ticks;
				settings.ServerVersion = string.Empty;
				((BaseSetting)settings).Update(unitOfWork.Db);

				// ServerUrl is not among the reset settings, so the HTTP config keeps pointing at
				// it, or at AppConstants.BASE_SERVER when it is null or empty.
				httpConfig.ServerUrl = string.IsNullOrEmpty(settings.ServerUrl) ? AppConstants.BASE_SERVER : settings.ServerUrl;
				unitOfWork.Commit();
			}

			return Task.CompletedTask;
		}

		/// <summary>
		/// Loading, connecting and disconnecting again are no-ops while in this state; each reports
		/// Ok.
		/// </summary>
		internal override Task<MilezoEventArgs> LoadDataAsync(ITransitionReason reason, CancellationTokenSource cts)
		{
			return Task.FromResult(new MilezoEventArgs(ResultState.Ok));
		}

		internal override Task<MilezoEventArgs> Idle(CancellationTokenSource cts)
		{
			// Carries the result cached in Enter into IdleState. For example, a
			// DataLoadingUserNotFound error sent here by PreDataLoadingState stays visible through
			// IdleState.Idle.
			return TryTransitToState(new IdleState(this), new SignOutSuccessTransitionReason(Result), cts);
		}

		internal override Task<MilezoEventArgs> ConnectAsync(ITransitionReason reason, CancellationTokenSource cts)
		{
			return Task.FromResult(new MilezoEventArgs(ResultState.Ok));
		}

		internal override Task<MilezoEventArgs> DisconnectAsync(ITransitionReason reason, CancellationTokenSource cts)
		{
			return Task.FromResult(new MilezoEventArgs(ResultState.Ok));
		}

		/// <summary>
		/// Accepts only the sign-out success, sign-in fail and demo-load fail reasons; Idle itself
		/// sends ActionSignOutSuccess.
		/// </summary>
		internal override bool IsAllowedTransition(ITransitionReason reason)
		{
			switch (reason.Type)
			{
				case TransitionReasonType.ActionSignOutSuccess:
				case TransitionReasonType.ActionSignInFail:
				case TransitionReasonType.ActionDemoDataLoadingFail:
					return true;
				default:
					return false;
			}
		}
	}

	/// <summary>
	/// Optionally carries a result, such as the SignOut result that PreDataLoadingState picks from
	/// its loader results.
	/// </summary>
	internal class SignOutTransitionReason : BaseTransitionReason
	{
		public SignOutTransitionReason() : base(TransitionReasonType.ActionSignOut)
		{

		}

		public SignOutTransitionReason(MilezoEventArgs result) : base(TransitionReasonType.ActionSignOut, result)
		{

		}
	}
}
