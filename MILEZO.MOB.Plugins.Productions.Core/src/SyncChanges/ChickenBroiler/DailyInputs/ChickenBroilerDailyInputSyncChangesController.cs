/*
 * Five sync controllers, one per kind of chicken broiler daily input: dead birds, weights, feed
 * consumption, water consumption and notes. Each stores its API and model managers in fields
 * inherited from BaseResourceSyncChangesController. The server fetch in SyncChangesFromServer
 * casts the stored API manager back to its concrete type and awaits GetUpdatedData with the given
 * context id and token. Unlike the activity controllers, these use DailyInputGetObjsParam as the
 * last generic argument.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Productions;
using MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Sync.Controller;

namespace MILEZO.MOB.Plugins.Productions.Core.SyncChanges.ChickenBroiler.DailyInputs
{
    /// <summary>
    /// Fetches chicken broiler dead bird changes; the base class uploads local changes.
    /// </summary>
    public class ChickenBroilerDeadBirdSyncChangesController : BaseResourceSyncChangesController<ChickenBroilerDeadBird, ChickenBroilerDeadBirdResponseData, ChickenBroilerDeadBirdRequestData, DailyInputGetObjsParam>
    {
        /// <summary>
        /// The constructor takes the concrete managers, which pins each controller to a single
        /// input kind. Neither argument is checked for null.
        /// </summary>
        public ChickenBroilerDeadBirdSyncChangesController(ChickenBroilerDeadBirdApiManager apiManager, ChickenBroilerDeadBirdManager modelManager)
        {
            // This field is typed by the base class, which is why the override below casts it
            // back.
            mApiManager = apiManager;
            // Kept for the base class and not read in this file.
            mModelManager = modelManager;
        }

        /// <summary>
        /// An exception from GetUpdatedData propagates through the returned task unchanged.
        /// </summary>
        public async override Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // If mApiManager is null, the as-cast gives null and this line throws
            // NullReferenceException.
            return await (mApiManager as ChickenBroilerDeadBirdApiManager).GetUpdatedData(contextId, ct);
        }
    }

    /// <summary>
    /// Fetches chicken broiler weight changes; the base class uploads local changes.
    /// </summary>
    public class ChickenBroilerWeightSyncChangesController : BaseResourceSyncChangesController<ChickenBroilerWeight, ChickenBroilerWeightResponseData, ChickenBroilerWeightRequestData, DailyInputGetObjsParam>
    {
        /// <summary>
        /// The weight variant follows the same two-field wiring as the dead-bird controller.
        /// </summary>
        public ChickenBroilerWeightSyncChangesController(ChickenBroilerWeightApiManager apiManager, ChickenBroilerWeightManager modelManager)
        {
            mApiManager = apiManager;
            mModelManager = modelManager;
        }

        public async override Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // contextId and ct are forwarded unchanged, and the result is neither inspected nor
            // transformed.
            return await (mApiManager as ChickenBroilerWeightApiManager).GetUpdatedData(contextId, ct);
        }
    }

    /// <summary>
    /// Fetches chicken broiler feed consumption changes; the base class uploads local changes.
    /// </summary>
    public class ChickenBroilerFeedConsumptionSyncChangesController : BaseResourceSyncChangesController<ChickenBroilerFeedConsumption, ChickenBroilerFeedConsumptionResponseData, ChickenBroilerFeedConsumptionRequestData, DailyInputGetObjsParam>
    {
        /// <summary>
        /// This is the feed consumption variant, tied to ChickenBroilerFeedConsumptionApiManager
        /// and its model manager.
        /// </summary>
        public ChickenBroilerFeedConsumptionSyncChangesController(ChickenBroilerFeedConsumptionApiManager apiManager, ChickenBroilerFeedConsumptionManager modelManager)
        {
            mApiManager = apiManager;
            mModelManager = modelManager;
        }

        public async override Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // The cast matches the constructor's parameter type, so it succeeds whenever a
            // non-null manager was passed in.
            return await (mApiManager as ChickenBroilerFeedConsumptionApiManager).GetUpdatedData(contextId, ct);
        }
    }

    /// <summary>
    /// Fetches chicken broiler water consumption changes; the base class uploads local changes.
    /// </summary>
    public class ChickenBroilerWaterConsumptionSyncChangesController : BaseResourceSyncChangesController<ChickenBroilerWaterConsumption, ChickenBroilerWaterConsumptionResponseData, ChickenBroilerWaterConsumptionRequestData, DailyInputGetObjsParam>
    {
        /// <summary>
        /// This is the water consumption variant. It has its own instance fields, so it is
        /// independent of the feed controller.
        /// </summary>
        public ChickenBroilerWaterConsumptionSyncChangesController(ChickenBroilerWaterConsumptionApiManager apiManager, ChickenBroilerWaterConsumptionManager modelManager)
        {
            mApiManager = apiManager;
            mModelManager = modelManager;
        }

        public async override Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // There is no cancellation check here, so honouring ct is left to GetUpdatedData.
            return await (mApiManager as ChickenBroilerWaterConsumptionApiManager).GetUpdatedData(contextId, ct);
        }
    }

    /// <summary>
    /// Fetches chicken broiler note changes; the base class uploads local changes.
    /// </summary>
    public class ChickenBroilerNoteSyncChangesController : BaseResourceSyncChangesController<ChickenBroilerNote, ChickenBroilerNoteResponseData, ChickenBroilerNoteRequestData, DailyInputGetObjsParam>
    {
        /// <summary>
        /// This is the note variant, the last of the five daily-input controllers.
        /// </summary>
        public ChickenBroilerNoteSyncChangesController(ChickenBroilerNoteApiManager apiManager, ChickenBroilerNoteManager modelManager)
        {
            mApiManager = apiManager;
            mModelManager = modelManager;
        }

        public async override Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // The method is awaited and its result returned, so callers see completion only after
            // the fetch ends.
            return await (mApiManager as ChickenBroilerNoteApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
