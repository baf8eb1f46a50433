/*
 * Six sync controllers, one per chicken broiler activity kind, each tying an API manager and a
 * model manager of the same kind to BaseResourceSyncChangesController through its inherited
 * fields. The constructor must run first so that mApiManager holds the concrete API manager.
 * SyncChangesFromServer then casts it back and passes the context id and cancellation token to
 * that manager's GetUpdatedData. All six use GetObsFarmObjsParam as the last generic argument and
 * differ only in their entity, request, response and manager types.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.MoveIns;
using MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.MoveOuts;
using MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.Vaccinations;
using MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.Treatments;
using MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.Campylobacters;
using MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.MoveIns;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.MoveOuts;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Vaccinations;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Treatments;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Campylobacters;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Data.Sync.Controller;

namespace MILEZO.MOB.Plugins.Productions.Core.SyncChanges.ChickenBroiler.Activities
{
    /// <summary>
    /// Fetches chicken broiler move-in changes; the base class uploads local changes.
    /// </summary>
    public class ChickenBroilerMoveInSyncChangesController : BaseResourceSyncChangesController<ChickenBroilerMoveIn, ChickenBroilerMoveInResponseData, ChickenBroilerMoveInRequestData, GetObsFarmObjsParam>
    {
        /// <summary>
        /// Neither argument is checked for null. A null apiManager only shows up later, when
        /// SyncChangesFromServer calls through the null cast result and throws
        /// NullReferenceException.
        /// </summary>
        public ChickenBroilerMoveInSyncChangesController(ChickenBroilerMoveInApiManager apiManager, ChickenBroilerMoveInManager modelManager)
        {
            // The manager is stored in the base-typed field, so the override below has to cast it
            // back to reach GetUpdatedData.
            mApiManager = apiManager;
            // The model manager goes into the inherited field and is not read anywhere in this
            // file.
            mModelManager = modelManager;
        }

        /// <summary>
        /// Returns whatever MilezoEventArgs GetUpdatedData produces. An exception or cancellation
        /// from that call surfaces through the returned task, because nothing here catches it.
        /// </summary>
        public async override Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // The as-cast succeeds because the constructor stored exactly this type. If the field
            // held a manager of another type, the cast would yield null and the call would throw.
            return await (mApiManager as ChickenBroilerMoveInApiManager).GetUpdatedData(contextId, ct);
        }
    }

    /// <summary>
    /// Fetches chicken broiler move-out changes; the base class uploads local changes.
    /// </summary>
    public class ChickenBroilerMoveOutSyncChangesController : BaseResourceSyncChangesController<ChickenBroilerMoveOut, ChickenBroilerMoveOutResponseData, ChickenBroilerMoveOutRequestData, GetObsFarmObjsParam>
    {
        /// <summary>
        /// Wired the same way as the move-in controller, but over the move-out types. The parameter
        /// types stop a manager of another activity kind from being passed in.
        /// </summary>
        public ChickenBroilerMoveOutSyncChangesController(ChickenBroilerMoveOutApiManager apiManager, ChickenBroilerMoveOutManager modelManager)
        {
            mApiManager = apiManager;
            mModelManager = modelManager;
        }

        public async override Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // contextId and ct pass through unchanged, and the fetched result is not filtered or
            // mapped here.
            return await (mApiManager as ChickenBroilerMoveOutApiManager).GetUpdatedData(contextId, ct);
        }
    }

    /// <summary>
    /// Fetches chicken broiler vaccination changes; the base class uploads local changes.
    /// </summary>
    public class ChickenBroilerVaccinationSyncChangesController : BaseResourceSyncChangesController<ChickenBroilerVaccination, ChickenBroilerVaccinationResponseData, ChickenBroilerVaccinationRequestData, GetObsFarmObjsParam>
    {
        /// <summary>
        /// This is the vaccination variant. Its API manager alone decides what GetUpdatedData
        /// fetches for the given context.
        /// </summary>
        public ChickenBroilerVaccinationSyncChangesController(ChickenBroilerVaccinationApiManager apiManager, ChickenBroilerVaccinationManager modelManager)
        {
            mApiManager = apiManager;
            mModelManager = modelManager;
        }

        public async override Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // This method makes no cancellation check of its own, so cancellation depends on how
            // GetUpdatedData honours ct.
            return await (mApiManager as ChickenBroilerVaccinationApiManager).GetUpdatedData(contextId, ct);
        }
    }

    /// <summary>
    /// Fetches chicken broiler treatment changes; the base class uploads local changes.
    /// </summary>
    public class ChickenBroilerTreatmentSyncChangesController : BaseResourceSyncChangesController<ChickenBroilerTreatment, ChickenBroilerTreatmentResponseData, ChickenBroilerTreatmentRequestData, GetObsFarmObjsParam>
    {
        /// <summary>
        /// This is the treatment variant, with the same unchecked assignment of both managers.
        /// </summary>
        public ChickenBroilerTreatmentSyncChangesController(ChickenBroilerTreatmentApiManager apiManager, ChickenBroilerTreatmentManager modelManager)
        {
            mApiManager = apiManager;
            mModelManager = modelManager;
        }

        public async override Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // The cast is to ChickenBroilerTreatmentApiManager, which matches the type the
            // constructor accepted.
            return await (mApiManager as ChickenBroilerTreatmentApiManager).GetUpdatedData(contextId, ct);
        }
    }

    /// <summary>
    /// Fetches chicken broiler campylobacter changes; the base class uploads local changes.
    /// </summary>
    public class ChickenBroilerCampylobacterSyncChangesController : BaseResourceSyncChangesController<ChickenBroilerCampylobacter, ChickenBroilerCampylobacterResponseData, ChickenBroilerCampylobacterRequestData, GetObsFarmObjsParam>
    {
        /// <summary>
        /// This is the campylobacter variant. It has its own instance fields, so its stored
        /// managers are separate from those of the other controllers.
        /// </summary>
        public ChickenBroilerCampylobacterSyncChangesController(ChickenBroilerCampylobacterApiManager apiManager, ChickenBroilerCampylobacterManager modelManager)
        {
            mApiManager = apiManager;
            mModelManager = modelManager;
        }

        public async override Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // The call is awaited and its result returned directly, so the task completes only
            // after the server fetch finishes.
            return await (mApiManager as ChickenBroilerCampylobacterApiManager).GetUpdatedData(contextId, ct);
        }
    }

    /// <summary>
    /// Fetches chicken broiler house-empty changes; the base class uploads local changes.
    /// </summary>
    public class ChickenBroilerHouseEmptySyncChangesController : BaseResourceSyncChangesController<ChickenBroilerHouseEmpty, ChickenBroilerHouseEmptyResponseData, ChickenBroilerHouseEmptyRequestData, GetObsFarmObjsParam>
    {
        /// <summary>
        /// This is the house-empty variant. Its entity type is ChickenBroilerHouseEmpty, while its
        /// API namespace is named HousesEmpty.
        /// </summary>
        public ChickenBroilerHouseEmptySyncChangesController(ChickenBroilerHouseEmptyApiManager apiManager, ChickenBroilerHouseEmptyManager modelManager)
        {
            mApiManager = apiManager;
            mModelManager = modelManager;
        }

        public async override Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // The cast target must stay in step with the constructor's parameter type; otherwise
            // the as-cast yields null.
            return await (mApiManager as ChickenBroilerHouseEmptyApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
