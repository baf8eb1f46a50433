/*
 * Seven sync controllers, one per duck broiler activity kind: move-in, move-out, move,
 * vaccination, treatment, house-empty and litter quality. Each constructor puts a matching API
 * manager and model manager into fields inherited from BaseResourceSyncChangesController, and that
 * must happen before any sync call. SyncChangesFromServer casts mApiManager back to the concrete
 * API manager and awaits its GetUpdatedData with the context id and cancellation token. All seven
 * use GetObsFarmObjsParam as the last generic argument. Compared with the chicken activity set,
 * they add the move and litter quality kinds and have no campylobacter kind.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions.DuckBroiler.Activities.MoveIns;
using MILEZO.MOB.Api.Productions.DuckBroiler.Activities.MoveOuts;
using MILEZO.MOB.Api.Productions.DuckBroiler.Activities.Moves;
using MILEZO.MOB.Api.Productions.DuckBroiler.Activities.Vaccinations;
using MILEZO.MOB.Api.Productions.DuckBroiler.Activities.Treatments;
using MILEZO.MOB.Api.Productions.DuckBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Api.Productions.DuckBroiler.Activities.LitterQualities;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.MoveIns;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.MoveOuts;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Moves;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Vaccinations;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Treatments;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.LitterQualities;
using MILEZO.MOB.Data.Sync.Controller;

namespace MILEZO.MOB.Plugins.Productions.Core.SyncChanges.DuckBroiler.Activities
{
    /// <summary>
    /// Fetches duck broiler move-in changes; the base class uploads local changes.
    /// </summary>
    public class DuckBroilerMoveInSyncChangesController : BaseResourceSyncChangesController<DuckBroilerMoveIn, DuckBroilerMoveInResponseData, DuckBroilerMoveInRequestData, GetObsFarmObjsParam>
    {
        /// <summary>
        /// The typed parameters stop a manager of another activity kind from being passed in. Null
        /// is not checked.
        /// </summary>
        public DuckBroilerMoveInSyncChangesController(DuckBroilerMoveInApiManager apiManager, DuckBroilerMoveInManager modelManager)
        {
            // The manager is stored as the base field type, so reaching GetUpdatedData below needs
            // a cast.
            mApiManager = apiManager;
            // The model manager is not used in this file and stays in the inherited field.
            mModelManager = modelManager;
        }

        /// <summary>
        /// The server fetch depends only on the API manager. contextId and ct are passed straight
        /// through.
        /// </summary>
        public async override Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // A null mApiManager, or one of another type, makes the as-cast yield null, and this
            // call then throws NullReferenceException.
            return await (mApiManager as DuckBroilerMoveInApiManager).GetUpdatedData(contextId, ct);
        }
    }

    /// <summary>
    /// Fetches duck broiler move-out changes; the base class uploads local changes.
    /// </summary>
    public class DuckBroilerMoveOutSyncChangesController : BaseResourceSyncChangesController<DuckBroilerMoveOut, DuckBroilerMoveOutResponseData, DuckBroilerMoveOutRequestData, GetObsFarmObjsParam>
    {
        /// <summary>
        /// This is the move-out variant, with the same unchecked assignment of both managers.
        /// </summary>
        public DuckBroilerMoveOutSyncChangesController(DuckBroilerMoveOutApiManager apiManager, DuckBroilerMoveOutManager modelManager)
        {
            mApiManager = apiManager;
            mModelManager = modelManager;
        }

        public async override Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // Any exception or cancellation raised inside GetUpdatedData reaches the caller
            // through the returned task.
            return await (mApiManager as DuckBroilerMoveOutApiManager).GetUpdatedData(contextId, ct);
        }
    }

    /// <summary>
    /// Fetches duck broiler move changes; the base class uploads local changes.
    /// </summary>
    public class DuckBroilerMoveSyncChangesController : BaseResourceSyncChangesController<DuckBroilerMove, DuckBroilerMoveResponseData, DuckBroilerMoveRequestData, GetObsFarmObjsParam>
    {
        /// <summary>
        /// This is the move variant, separate from move-in and move-out, with its own
        /// DuckBroilerMove types.
        /// </summary>
        public DuckBroilerMoveSyncChangesController(DuckBroilerMoveApiManager apiManager, DuckBroilerMoveManager modelManager)
        {
            mApiManager = apiManager;
            mModelManager = modelManager;
        }

        public async override Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // The cast targets DuckBroilerMoveApiManager, which matches the constructor parameter,
            // so the cast succeeds for any non-null argument.
            return await (mApiManager as DuckBroilerMoveApiManager).GetUpdatedData(contextId, ct);
        }
    }

    /// <summary>
    /// Fetches duck broiler vaccination changes; the base class uploads local changes.
    /// </summary>
    public class DuckBroilerVaccinationSyncChangesController : BaseResourceSyncChangesController<DuckBroilerVaccination, DuckBroilerVaccinationResponseData, DuckBroilerVaccinationRequestData, GetObsFarmObjsParam>
    {
        /// <summary>
        /// This is the vaccination variant. Its API manager decides what is fetched for the
        /// context.
        /// </summary>
        public DuckBroilerVaccinationSyncChangesController(DuckBroilerVaccinationApiManager apiManager, DuckBroilerVaccinationManager modelManager)
        {
            mApiManager = apiManager;
            mModelManager = modelManager;
        }

        public async override Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // The result of GetUpdatedData is returned as is, with no mapping or filtering here.
            return await (mApiManager as DuckBroilerVaccinationApiManager).GetUpdatedData(contextId, ct);
        }
    }

    /// <summary>
    /// Fetches duck broiler treatment changes; the base class uploads local changes.
    /// </summary>
    public class DuckBroilerTreatmentSyncChangesController : BaseResourceSyncChangesController<DuckBroilerTreatment, DuckBroilerTreatmentResponseData, DuckBroilerTreatmentRequestData, GetObsFarmObjsParam>
    {
        /// <summary>
        /// This is the treatment variant. It has its own instance fields, so its managers are
        /// separate from the other controllers' managers.
        /// </summary>
        public DuckBroilerTreatmentSyncChangesController(DuckBroilerTreatmentApiManager apiManager, DuckBroilerTreatmentManager modelManager)
        {
            mApiManager = apiManager;
            mModelManager = modelManager;
        }

        public async override Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // There is no cancellation check of its own here, so cancellation relies on
            // GetUpdatedData observing ct.
            return await (mApiManager as DuckBroilerTreatmentApiManager).GetUpdatedData(contextId, ct);
        }
    }

    /// <summary>
    /// Fetches duck broiler house-empty changes; the base class uploads local changes.
    /// </summary>
    public class DuckBroilerHouseEmptySyncChangesController : BaseResourceSyncChangesController<DuckBroilerHouseEmpty, DuckBroilerHouseEmptyResponseData, DuckBroilerHouseEmptyRequestData, GetObsFarmObjsParam>
    {
        /// <summary>
        /// This is the house-empty variant. Its entity type is DuckBroilerHouseEmpty, while its API
        /// namespace is named HousesEmpty.
        /// </summary>
        public DuckBroilerHouseEmptySyncChangesController(DuckBroilerHouseEmptyApiManager apiManager, DuckBroilerHouseEmptyManager modelManager)
        {
            mApiManager = apiManager;
            mModelManager = modelManager;
        }

        public async override Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // The cast target and the constructor parameter must name the same type; otherwise the
            // as-cast yields null.
            return await (mApiManager as DuckBroilerHouseEmptyApiManager).GetUpdatedData(contextId, ct);
        }
    }

    /// <summary>
    /// Fetches duck broiler litter quality changes; the base class uploads local changes.
    /// </summary>
    public class DuckBroilerLitterQualitySyncChangesController : BaseResourceSyncChangesController<DuckBroilerLitterQuality, DuckBroilerLitterQualityResponseData, DuckBroilerLitterQualityRequestData, GetObsFarmObjsParam>
    {
        /// <summary>
        /// This is the litter quality variant, which has no chicken broiler counterpart among the
        /// activity controllers.
        /// </summary>
        public DuckBroilerLitterQualitySyncChangesController(DuckBroilerLitterQualityApiManager apiManager, DuckBroilerLitterQualityManager modelManager)
        {
            mApiManager = apiManager;
            mModelManager = modelManager;
        }

        public async override Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // The call is awaited and its result returned, so the task finishes only after the
            // litter quality fetch completes.
            return await (mApiManager as DuckBroilerLitterQualityApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
