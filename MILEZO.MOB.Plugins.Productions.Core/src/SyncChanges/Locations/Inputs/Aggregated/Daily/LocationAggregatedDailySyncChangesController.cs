/*
 * Four controllers pull daily aggregated location data of four kinds (egg counts, feed
 * consumption, humidity and temperature) from the server. Each kind has its own daily aggregate
 * API manager, which the constructor hands in. All four derive from BaseSyncChangesController and
 * differ only in the manager type they hold. Only the download hook does work: it forwards the
 * context id and cancellation token to the manager and returns the manager's result. The upload,
 * post-sync and changed-property hooks do no work, so none of these controllers reads or writes
 * the local database.
 */
using System;
using System.Collections.Generic;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.EggCounts;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Temperatures;
using MILEZO.MOB.Data.Property;
using SQLite;
using System.Threading.Tasks;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.MoveOuts;
using MILEZO.MOB.Api.Locations.Inputs.Aggregated.Daily;
using MILEZO.MOB.Api.Locations.Inputs.Aggregated.Daily.EggCounts;
using MILEZO.MOB.Api.Locations.Inputs.Aggregated.Daily.Humidities;
using MILEZO.MOB.Api.Locations.Inputs.Aggregated.Daily.Temperatures;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.FeedConsumptions;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Humidities;
using MILEZO.MOB.Data.Sync.Controller;
using MOB.Common.DB;
using MILEZO.MOB.Data.Sync.Model.Table;

namespace MILEZO.MOB.Plugins.Productions.Core.SyncChanges.Locations.Inputs.Aggregated.Daily
{
	/// <summary>
	/// Download-only controller for daily aggregated egg counts; it keeps no state beyond the
	/// injected API manager.
	/// </summary>
	public class LocationEggCountMachineAggregatedSyncChangesController : BaseSyncChangesController
	{
		/// <summary>
		/// Set once in the constructor and never reassigned, so every call goes to the same manager
		/// instance; nothing here checks it for null.
		/// </summary>
		private readonly LocationEggCountDailyAggrApiManager mApiManager;

		public LocationEggCountMachineAggregatedSyncChangesController(
			LocationEggCountDailyAggrApiManager apiManager)
		{
			mApiManager = apiManager;
		}

		/// <summary>
		/// Awaits the manager's GetUpdatedData and hands back its MilezoEventArgs unchanged; any
		/// exception thrown by that call propagates to the caller of this method.
		/// </summary>
		public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, System.Threading.CancellationToken ct)
		{
			return await mApiManager.GetUpdatedData(contextId, ct);
		}

		/// <summary>
		/// No request is built from changesInfo or changeList; the method returns null.
		/// </summary>
		protected override Task<MilezoEventArgs> SyncChangesToServerAction(MasterChangeInfo changesInfo, List<DetailChangeInfo> changeList, System.Threading.CancellationToken ct)
		{
			return null;
		}

		/// <summary>
		/// Left empty: nothing is written to writableDb after a sync.
		/// </summary>
		public override void PostSyncChangesAction(DatabaseUnitOfWork writableDb, MasterChangeInfo changesInfo, List<DetailChangeInfo> changeList)
		{
		}

		/// <summary>
		/// Reads nothing from readableDb and returns null instead of a list of properties.
		/// </summary>
		public override List<IObjProperty> GetPropertyWithChangedData(DatabaseUnitOfWork readableDb, MasterChangeInfo changeInfo)
		{
			return null;
		}
	}

	/// <summary>
	/// Same download-only pattern as the egg-count controller, bound to the feed consumption daily
	/// aggregate manager.
	/// </summary>
	public class LocationFeedConsumptionMachineAggregatedSyncChangesController : BaseSyncChangesController
	{
		private readonly LocationFeedConsumptionDailyAggrApiManager mApiManager;

		public LocationFeedConsumptionMachineAggregatedSyncChangesController(
			LocationFeedConsumptionDailyAggrApiManager apiManager)
		{
			mApiManager = apiManager;
		}

		public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, System.Threading.CancellationToken ct)
		{
			return await mApiManager.GetUpdatedData(contextId, ct);
		}

		protected override Task<MilezoEventArgs> SyncChangesToServerAction(MasterChangeInfo changesInfo, List<DetailChangeInfo> changeList, System.Threading.CancellationToken ct)
		{
			return null;
		}

		public override void PostSyncChangesAction(DatabaseUnitOfWork writableDb, MasterChangeInfo changesInfo, List<DetailChangeInfo> changeList)
		{
		}

		public override List<IObjProperty> GetPropertyWithChangedData(DatabaseUnitOfWork readableDb, MasterChangeInfo changeInfo)
		{
			return null;
		}
	}

	/// <summary>
	/// Download-only controller for daily aggregated humidity, built the same way with its own API
	/// manager.
	/// </summary>
	public class LocationHumidityMachineAggregatedSyncChangesController : BaseSyncChangesController
	{
		private readonly LocationHumidityDailyAggrApiManager mApiManager;

		public LocationHumidityMachineAggregatedSyncChangesController(
			LocationHumidityDailyAggrApiManager apiManager)
		{
			mApiManager = apiManager;
		}

		public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, System.Threading.CancellationToken ct)
		{
			return await mApiManager.GetUpdatedData(contextId, ct);
		}

		protected override Task<MilezoEventArgs> SyncChangesToServerAction(MasterChangeInfo changesInfo, List<DetailChangeInfo> changeList, System.Threading.CancellationToken ct)
		{
			return null;
		}

		public override void PostSyncChangesAction(DatabaseUnitOfWork writableDb, MasterChangeInfo changesInfo, List<DetailChangeInfo> changeList)
		{
		}

		public override List<IObjProperty> GetPropertyWithChangedData(DatabaseUnitOfWork readableDb, MasterChangeInfo changeInfo)
		{
			return null;
		}
	}

	/// <summary>
	/// Download-only controller for daily aggregated temperature; like its siblings, its other
	/// hooks are empty or return null.
	/// </summary>
	public class LocationTemperatureMachineAggregatedSyncChangesController : BaseSyncChangesController
	{
		private readonly LocationTemperatureDailyAggrApiManager mApiManager;

		public LocationTemperatureMachineAggregatedSyncChangesController(
			LocationTemperatureDailyAggrApiManager apiManager)
		{
			mApiManager = apiManager;
		}

		public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, System.Threading.CancellationToken ct)
		{
			return await mApiManager.GetUpdatedData(contextId, ct);
		}

		protected override Task<MilezoEventArgs> SyncChangesToServerAction(MasterChangeInfo changesInfo, List<DetailChangeInfo> changeList, System.Threading.CancellationToken ct)
		{
			return null;
		}

		public override void PostSyncChangesAction(DatabaseUnitOfWork writableDb, MasterChangeInfo changesInfo, List<DetailChangeInfo> changeList)
		{
		}

		public override List<IObjProperty> GetPropertyWithChangedData(DatabaseUnitOfWork readableDb, MasterChangeInfo changeInfo)
		{
			return null;
		}
	}
}
