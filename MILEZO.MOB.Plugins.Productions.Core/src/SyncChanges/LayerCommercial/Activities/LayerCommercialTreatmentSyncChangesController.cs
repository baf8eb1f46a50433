/*
 * Hooks layer commercial treatment activity records into the generic resource sync base, using the
 * model, response, request and GetObsFarmObjsParam types. The constructor stores the treatment
 * managers in inherited fields, and the server pull goes through the API manager only.
 */
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions.LayerCommercial.Activities.HousesEmpty;
using MILEZO.MOB.Api.Productions.LayerCommercial.Activities.Treatments;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.Treatments;
using MILEZO.MOB.Data.Sync.Controller;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Productions.Core.SyncChanges.LayerCommercial.Activities
{
    public class LayerCommercialTreatmentSyncChangesController : BaseResourceSyncChangesController<LayerCommercialTreatment, LayerCommercialTreatmentResponseData, LayerCommercialTreatmentRequestData, GetObsFarmObjsParam>
    {
        public LayerCommercialTreatmentSyncChangesController(LayerCommercialTreatmentApiManager apiManager, LayerCommercialTreatmentManager modelManager)
        {
            mApiManager = apiManager;
            mModelManager = modelManager;
        }

        /// <summary>
        /// Cancellation through ct is honoured only as far as GetUpdatedData observes it; this
        /// method adds no checks of its own.
        /// </summary>
        public async override Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            return await (mApiManager as LayerCommercialTreatmentApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
