/*
 * Ten sync controllers connect turkey broiler activity records to the generic
 * BaseResourceSyncChangesController: campylobacter, grit feeding, house empty, litter quality,
 * move in, move out, move, split gender, treatment and vaccination. Each is typed by its model,
 * response and request classes plus GetObsFarmObjsParam, whereas the raw daily input controllers
 * use DailyInputGetObjsParam. Each constructor stores the API and model managers in the inherited
 * fields mApiManager and mModelManager. The only override is the server download, which casts
 * mApiManager back to the concrete manager and forwards the call. Uploading and local database
 * work are not overridden here, so they come from the base class.
 */
using System;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Productions;
using MILEZO.MOB.Api.Locations.Inputs.Raw.Humidities;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Campylobacters;
using MILEZO.MOB.Data.Sync.Controller;
using System.Threading;
using MOB.Common.DB;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.GritFeedings;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.LitterQualities;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.MoveIns;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.MoveOuts;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Moves;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.SplitGenders;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Treatments;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Vaccinations;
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
using MILEZO.MOB.Data.Sync.Model.Table;

namespace MILEZO.MOB.Plugins.Productions.Core.SyncChanges.TurkeyBroiler.Activities
{
	/// <summary>
	/// Campylobacter records; the model type, its response and request shapes and the
	/// GetObsFarmObjsParam query type are fixed here for the base class.
	/// </summary>
	public class TurkeyBroilerCampylobacterSyncChangesController : 
		BaseResourceSyncChangesController<TurkeyBroilerCampylobacter, TurkeyBroilerCampylobacterResponseData, TurkeyBroilerCampylobacterRequestData, GetObsFarmObjsParam>
	{
		/// <summary>
		/// Assigns the two inherited fields; this constructor is the only code in the class that
		/// sets them, and neither argument is checked for null.
		/// </summary>
		public TurkeyBroilerCampylobacterSyncChangesController(TurkeyBroilerCampylobacterApiManager apiManager, TurkeyBroilerCampylobacterManager modelManager)
		{
			mApiManager = apiManager;
			mModelManager = modelManager;
		}

		/// <summary>
		/// The as-cast succeeds only while mApiManager still holds a
		/// TurkeyBroilerCampylobacterApiManager; if the field held another type, the cast would
		/// give null and the call would throw. The result of GetUpdatedData is returned as is.
		/// </summary>
		public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
		{
			return await (mApiManager as TurkeyBroilerCampylobacterApiManager).GetUpdatedData(contextId, ct);
		}
	}

	/// <summary>
	/// Grit feeding records, wired exactly like the campylobacter controller but with the grit
	/// feeding managers.
	/// </summary>
	public class TurkeyBroilerGritFeedingSyncChangesController : 
		BaseResourceSyncChangesController<TurkeyBroilerGritFeeding, TurkeyBroilerGritFeedingResponseData, TurkeyBroilerGritFeedingRequestData, GetObsFarmObjsParam>
	{
		public TurkeyBroilerGritFeedingSyncChangesController(TurkeyBroilerGritFeedingApiManager apiManager, TurkeyBroilerGritFeedingManager modelManager)
		{
			mApiManager = apiManager;
			mModelManager = modelManager;
		}

		/// <summary>
		/// Forwards contextId and ct to the grit feeding API manager's GetUpdatedData and returns
		/// its result.
		/// </summary>
		public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
		{
			return await (mApiManager as TurkeyBroilerGritFeedingApiManager).GetUpdatedData(contextId, ct);
		}
	}

	/// <summary>
	/// House empty records, with their own API and model managers passed in by the constructor.
	/// </summary>
	public class TurkeyBroilerHouseEmptySyncChangesController : 
		BaseResourceSyncChangesController<TurkeyBroilerHouseEmpty, TurkeyBroilerHouseEmptyResponseData, TurkeyBroilerHouseEmptyRequestData, GetObsFarmObjsParam>
	{
		public TurkeyBroilerHouseEmptySyncChangesController(TurkeyBroilerHouseEmptyApiManager apiManager, TurkeyBroilerHouseEmptyManager modelManager)
		{
			mApiManager = apiManager;
			mModelManager = modelManager;
		}

		/// <summary>
		/// Awaits the house empty manager's GetUpdatedData; any exception from it propagates to the
		/// caller.
		/// </summary>
		public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
		{
			return await (mApiManager as TurkeyBroilerHouseEmptyApiManager).GetUpdatedData(contextId, ct);
		}
	}

	/// <summary>
	/// Litter quality records, typed by GetObsFarmObjsParam like every activity controller in this
	/// namespace.
	/// </summary>
	public class TurkeyBroilerLitterQualitySyncChangesController : 
		BaseResourceSyncChangesController<TurkeyBroilerLitterQuality, TurkeyBroilerLitterQualityResponseData, TurkeyBroilerLitterQualityRequestData, GetObsFarmObjsParam>
	{
		public TurkeyBroilerLitterQualitySyncChangesController(TurkeyBroilerLitterQualityApiManager apiManager, TurkeyBroilerLitterQualityManager modelManager)
		{
			mApiManager = apiManager;
			mModelManager = modelManager;
		}

		public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
		{
			return await (mApiManager as TurkeyBroilerLitterQualityApiManager).GetUpdatedData(contextId, ct);
		}
	}

	/// <summary>
	/// Move-in records; the download goes through TurkeyBroilerMoveInApiManager.
	/// </summary>
	public class TurkeyBroilerMoveInSyncChangesController : 
		BaseResourceSyncChangesController<TurkeyBroilerMoveIn, TurkeyBroilerMoveInResponseData, TurkeyBroilerMoveInRequestData, GetObsFarmObjsParam>
	{
		public TurkeyBroilerMoveInSyncChangesController(TurkeyBroilerMoveInApiManager apiManager, TurkeyBroilerMoveInManager modelManager)
		{
			mApiManager = apiManager;
			mModelManager = modelManager;
		}

		public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
		{
			return await (mApiManager as TurkeyBroilerMoveInApiManager).GetUpdatedData(contextId, ct);
		}
	}

	/// <summary>
	/// Move-out records, kept separate from the move-in and move controllers, each with its own API
	/// manager and model manager.
	/// </summary>
	public class TurkeyBroilerMoveOutSyncChangesController : 
		BaseResourceSyncChangesController<TurkeyBroilerMoveOut, TurkeyBroilerMoveOutResponseData, TurkeyBroilerMoveOutRequestData, GetObsFarmObjsParam>
	{
		public TurkeyBroilerMoveOutSyncChangesController(TurkeyBroilerMoveOutApiManager apiManager, TurkeyBroilerMoveOutManager modelManager)
		{
			mApiManager = apiManager;
			mModelManager = modelManager;
		}

		public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
		{
			return await (mApiManager as TurkeyBroilerMoveOutApiManager).GetUpdatedData(contextId, ct);
		}
	}

	/// <summary>
	/// Move records, using TurkeyBroilerMoveApiManager and TurkeyBroilerMoveManager.
	/// </summary>
	public class TurkeyBroilerMoveSyncChangesController : 
		BaseResourceSyncChangesController<TurkeyBroilerMove, TurkeyBroilerMoveResponseData, TurkeyBroilerMoveRequestData, GetObsFarmObjsParam>
	{
		public TurkeyBroilerMoveSyncChangesController(TurkeyBroilerMoveApiManager apiManager, TurkeyBroilerMoveManager modelManager)
		{
			mApiManager = apiManager;
			mModelManager = modelManager;
		}

		public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
		{
			return await (mApiManager as TurkeyBroilerMoveApiManager).GetUpdatedData(contextId, ct);
		}
	}

	/// <summary>
	/// Split gender records, following the same constructor and download pattern.
	/// </summary>
	public class TurkeyBroilerSplitGenderSyncChangesController : 
		BaseResourceSyncChangesController<TurkeyBroilerSplitGender, TurkeyBroilerSplitGenderResponseData, TurkeyBroilerSplitGenderRequestData, GetObsFarmObjsParam>
	{
		public TurkeyBroilerSplitGenderSyncChangesController(TurkeyBroilerSplitGenderApiManager apiManager, TurkeyBroilerSplitGenderManager modelManager)
		{
			mApiManager = apiManager;
			mModelManager = modelManager;
		}

		public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
		{
			return await (mApiManager as TurkeyBroilerSplitGenderApiManager).GetUpdatedData(contextId, ct);
		}
	}

	/// <summary>
	/// Treatment records; as with the others, only SyncChangesFromServer is overridden.
	/// </summary>
	public class TurkeyBroilerTreatmentSyncChangesController : 
		BaseResourceSyncChangesController<TurkeyBroilerTreatment, TurkeyBroilerTreatmentResponseData, TurkeyBroilerTreatmentRequestData, GetObsFarmObjsParam>
	{
		public TurkeyBroilerTreatmentSyncChangesController(TurkeyBroilerTreatmentApiManager apiManager, TurkeyBroilerTreatmentManager modelManager)
		{
			mApiManager = apiManager;
			mModelManager = modelManager;
		}

		public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
		{
			return await (mApiManager as TurkeyBroilerTreatmentApiManager).GetUpdatedData(contextId, ct);
		}
	}

	/// <summary>
	/// Vaccination records, the last of the ten activity controllers, wired the same way.
	/// </summary>
	public class TurkeyBroilerVaccinationSyncChangesController : 
		BaseResourceSyncChangesController<TurkeyBroilerVaccination, TurkeyBroilerVaccinationResponseData, TurkeyBroilerVaccinationRequestData, GetObsFarmObjsParam>
	{
		public TurkeyBroilerVaccinationSyncChangesController(TurkeyBroilerVaccinationApiManager apiManager, TurkeyBroilerVaccinationManager modelManager)
		{
			mApiManager = apiManager;
			mModelManager = modelManager;
		}

		public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
		{
			// Same cast-and-forward: a null from the as-cast would surface here as a
			// NullReferenceException rather than a cast error.
			return await (mApiManager as TurkeyBroilerVaccinationApiManager).GetUpdatedData(contextId, ct);
		}
	}
}
