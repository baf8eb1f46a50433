/*
 * Syncs layer farm treatments from the server into the local database. GetUpdatedData hands the
 * base class a farm-scoped query and three callbacks: one converts each response item to a local
 * model, one performs the API call, and one writes the outcome locally. The write callback removes
 * deleted records and stores changed ones. Conversions in both directions delegate to extension
 * methods on the data types.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MOB.Common.DB;
using MOB.Common.Http;
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Api.Productions.LayerCommercial.Activities.Vaccinations;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Api.Productions.LayerCommercial.Activities.Treatments;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Activities.Treatments
{
    public class LayerCommercialTreatmentApiManager : BaseResourceApiManager<LayerCommercialTreatment,
        LayerCommercialTreatmentResponseData,
        LayerCommercialTreatmentRequestData,
        GetObsFarmObjsParam>, IFarmSyncApiManager
    {
        public LayerCommercialTreatmentApiManager(LayerCommercialTreatmentApi api,
            LayerCommercialTreatmentManager modelManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier) :
            base(api, modelManager, dbService, appSettings, dataChangedNotifier, "layercommercial/treatments")
        {
        }


        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            // The query carries only the farm id, so the fetch is limited to that farm's records.
            var queryParam = new GetObsFarmObjsParam { FarmId = farmId };
            // The cancellation token is captured by the fetch delegate, so cancelling it reaches
            // the API call. The third callback is passed as null.
            return GetUpdatedDataAction(ResourceId, farmId, queryParam,
                (responseData) => ToModel(responseData),
                (config, param) => mApi.Get(param, config, ct),
                null,
                (List<LayerCommercialTreatment> deletedModels, List<LayerCommercialTreatment> updatedModels, DatabaseUnitOfWork writableDb,
                    ApiEventArgs<ResponseDataContainer<LayerCommercialTreatmentResponseData>> apiResult) =>
                {
                    // Deletions are applied before updates, and both use the writable unit of work
                    // that the base class passes into this callback.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                }
                );
        }

        protected override LayerCommercialTreatment ToModel(LayerCommercialTreatmentResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override LayerCommercialTreatmentRequestData ToApiModel(LayerCommercialTreatment model)
        {
            return model.ToApiModel();
        }

    }
}
