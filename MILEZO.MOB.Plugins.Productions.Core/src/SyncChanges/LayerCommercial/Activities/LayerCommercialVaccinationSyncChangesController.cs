/*
 * Gives the resource sync base the types and managers it needs to sync layer commercial
 * vaccination activities, with GetObsFarmObjsParam as the parameter type. Server changes are
 * fetched by the vaccination API manager, keyed by a context id.
 */
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions.LayerCommercial.Activities.Treatments;
using MILEZO.MOB.Api.Productions.LayerCommercial.Activities.Vaccinations;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.Treatments;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.Vaccinations;
using MILEZO.MOB.Data.Sync.Controller;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Productions.Core.SyncChanges.LayerCommercial.Activities
{
    public class LayerCommercialVaccinationSyncChangesController : BaseResourceSyncChangesController<LayerCommercialVaccination, LayerCommercialVaccinationResponseData, LayerCommercialVaccinationRequestData, GetObsFarmObjsParam>
    {
        /// <summary>
        /// Both arguments land in fields declared by the base class, so base logic and the override
        /// below share the same manager instances.
        /// </summary>
        public LayerCommercialVaccinationSyncChangesController(LayerCommercialVaccinationApiManager apiManager, LayerCommercialVaccinationManager modelManager)
        {
            mApiManager = apiManager;
            mModelManager = modelManager;
        }

        public async override Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            return await (mApiManager as LayerCommercialVaccinationApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
