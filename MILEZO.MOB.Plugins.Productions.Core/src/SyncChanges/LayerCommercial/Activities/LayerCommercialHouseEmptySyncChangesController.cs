/*
 * Connects the layer commercial house-empty activity to the resource sync base. Unlike the
 * daily-input controllers, it is typed with GetObsFarmObjsParam as its parameter class. The
 * constructor supplies both managers, and the server pull is delegated to the API manager.
 */
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions.LayerCommercial.Activities.HousesEmpty;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.HousesEmpty;
using MILEZO.MOB.Data.Sync.Controller;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Productions.Core.SyncChanges.LayerCommercial.Activities
{
    public class LayerCommercialHouseEmptySyncChangesController : BaseResourceSyncChangesController<LayerCommercialHouseEmpty, LayerCommercialHouseEmptyResponseData, LayerCommercialHouseEmptyRequestData, GetObsFarmObjsParam>
    {
        public LayerCommercialHouseEmptySyncChangesController(LayerCommercialHouseEmptyApiManager apiManager, LayerCommercialHouseEmptyManager modelManager)
        {
            mApiManager = apiManager;
            mModelManager = modelManager;
        }

        /// <summary>
        /// Returns the awaited MilezoEventArgs from GetUpdatedData for contextId without inspecting
        /// it.
        /// </summary>
        public async override Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            return await (mApiManager as LayerCommercialHouseEmptyApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
