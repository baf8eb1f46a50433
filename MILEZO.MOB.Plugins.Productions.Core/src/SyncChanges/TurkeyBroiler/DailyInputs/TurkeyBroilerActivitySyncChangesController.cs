/*
 * Five sync controllers connect turkey broiler raw daily inputs to
 * BaseResourceSyncChangesController: dead birds, feed consumption, notes, water consumption and
 * weights. Each fixes its model, response and request types and uses DailyInputGetObjsParam, the
 * same query parameter type as the raw location humidity and temperature controllers. Each
 * constructor fills the inherited mApiManager and mModelManager. The one override downloads
 * changes by casting mApiManager to the concrete API manager and awaiting its GetUpdatedData.
 * Everything else in the sync cycle is inherited.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Productions;
using MILEZO.MOB.Api.Locations.Inputs.Raw.Humidities;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Sync.Controller;
using MOB.Common.DB;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Campylobacters;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.GritFeedings;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.LitterQualities;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.MoveIns;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.MoveOuts;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Moves;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.SplitGenders;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Treatments;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Vaccinations;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.Campylobacters;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.GritFeedings;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.LitterQualities;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.MoveIns;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.MoveOuts;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.Moves;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.SplitGenders;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.Treatments;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.Vaccinations;

namespace MILEZO.MOB.Plugins.Productions.Core.SyncChanges.TurkeyBroiler.DailyInputs
{
	/// <summary>
	/// Dead bird inputs; the API and model managers given to the constructor are the only ones this
	/// controller uses.
	/// </summary>
	public class TurkeyBroilerDeadBirdSyncChangesController : 
		BaseResourceSyncChangesController<TurkeyBroilerDeadBird, TurkeyBroilerDeadBirdResponseData, TurkeyBroilerDeadBirdRequestData, DailyInputGetObjsParam>
	{
		public TurkeyBroilerDeadBirdSyncChangesController(TurkeyBroilerDeadBirdApiManager apiManager, TurkeyBroilerDeadBirdManager modelManager)
		{
			mApiManager = apiManager;
			mModelManager = modelManager;
		}

		/// <summary>
		/// Relies on mApiManager still being a TurkeyBroilerDeadBirdApiManager; with any other type
		/// the as-cast yields null and the call throws. The awaited MilezoEventArgs is returned
		/// unchanged.
		/// </summary>
		public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
		{
			return await (mApiManager as TurkeyBroilerDeadBirdApiManager).GetUpdatedData(contextId, ct);
		}
	}

	/// <summary>
	/// Feed consumption inputs for turkey broilers, distinct from the location-level feed
	/// consumption aggregate controller.
	/// </summary>
	public class TurkeyBroilerFeedConsumptionSyncChangesController : 
		BaseResourceSyncChangesController<TurkeyBroilerFeedConsumption, TurkeyBroilerFeedConsumptionResponseData, TurkeyBroilerFeedConsumptionRequestData, DailyInputGetObjsParam>
	{
		public TurkeyBroilerFeedConsumptionSyncChangesController(TurkeyBroilerFeedConsumptionApiManager apiManager, TurkeyBroilerFeedConsumptionManager modelManager)
		{
			mApiManager = apiManager;
			mModelManager = modelManager;
		}

		/// <summary>
		/// Forwards the context id and token to the feed consumption API manager and returns its
		/// result.
		/// </summary>
		public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
		{
			return await (mApiManager as TurkeyBroilerFeedConsumptionApiManager).GetUpdatedData(contextId, ct);
		}
	}

	/// <summary>
	/// Note inputs, wired with TurkeyBroilerNoteApiManager and TurkeyBroilerNoteManager.
	/// </summary>
	public class TurkeyBroilerNoteSyncChangesController : 
		BaseResourceSyncChangesController<TurkeyBroilerNote, TurkeyBroilerNoteResponseData, TurkeyBroilerNoteRequestData, DailyInputGetObjsParam>
	{
		/// <summary>
		/// Both assignments go to inherited fields, and nothing checks either argument for null.
		/// </summary>
		public TurkeyBroilerNoteSyncChangesController(TurkeyBroilerNoteApiManager apiManager, TurkeyBroilerNoteManager modelManager)
		{
			mApiManager = apiManager;
			mModelManager = modelManager;
		}

		/// <summary>
		/// Awaits the note API manager's GetUpdatedData and returns its result as is.
		/// </summary>
		public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
		{
			return await (mApiManager as TurkeyBroilerNoteApiManager).GetUpdatedData(contextId, ct);
		}
	}

	/// <summary>
	/// Water consumption inputs, following the same constructor and download pattern as the others
	/// here.
	/// </summary>
	public class TurkeyBroilerWaterConsumptionSyncChangesController : 
		BaseResourceSyncChangesController<TurkeyBroilerWaterConsumption, TurkeyBroilerWaterConsumptionResponseData, TurkeyBroilerWaterConsumptionRequestData, DailyInputGetObjsParam>
	{
		public TurkeyBroilerWaterConsumptionSyncChangesController(TurkeyBroilerWaterConsumptionApiManager apiManager, TurkeyBroilerWaterConsumptionManager modelManager)
		{
			mApiManager = apiManager;
			mModelManager = modelManager;
		}

		public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
		{
			return await (mApiManager as TurkeyBroilerWaterConsumptionApiManager).GetUpdatedData(contextId, ct);
		}
	}

	/// <summary>
	/// Weight inputs, the last of the five daily input controllers.
	/// </summary>
	public class TurkeyBroilerWeightSyncChangesController : 
		BaseResourceSyncChangesController<TurkeyBroilerWeight, TurkeyBroilerWeightResponseData, TurkeyBroilerWeightRequestData, DailyInputGetObjsParam>
	{
		public TurkeyBroilerWeightSyncChangesController(TurkeyBroilerWeightApiManager apiManager, TurkeyBroilerWeightManager modelManager)
		{
			mApiManager = apiManager;
			mModelManager = modelManager;
		}

		/// <summary>
		/// Same cast-and-forward; this method does not check ct itself, so any cancellation is left
		/// to GetUpdatedData.
		/// </summary>
		public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
		{
			return await (mApiManager as TurkeyBroilerWeightApiManager).GetUpdatedData(contextId, ct);
		}
	}
}
