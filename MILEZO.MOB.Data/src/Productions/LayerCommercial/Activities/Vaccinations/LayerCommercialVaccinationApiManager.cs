/*
 * Syncs layer farm vaccinations from the server into the local database. GetUpdatedData gives the
 * base class a query for one farm, a converter from response items to local models, a delegate
 * that calls the vaccination API, and a callback that writes the result. That callback deletes
 * removed records and stores changed ones. Model and request conversions use the vaccination
 * extension methods.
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

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Activities.Vaccinations
{
    public class LayerCommercialVaccinationApiManager : BaseResourceApiManager<LayerCommercialVaccination,
        LayerCommercialVaccinationResponseData,
        LayerCommercialVaccinationRequestData,
        GetObsFarmObjsParam>, IFarmSyncApiManager
    {
        public LayerCommercialVaccinationApiManager(LayerCommercialVaccinationApi api,
            LayerCommercialVaccinationManager modelManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier) :
            base(api, modelManager, dbService, appSettings, dataChangedNotifier, "layercommercial/vaccinations")
        {
        }


        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            // Only the farm id is set on the query, so each call syncs a single farm.
            var queryParam = new GetObsFarmObjsParam { FarmId = farmId };
            // The fetch delegate closes over the cancellation token so a cancelled sync stops the
            // API request. The third callback is left null.
            return GetUpdatedDataAction(ResourceId, farmId, queryParam,
                (responseData) => ToModel(responseData),
                (config, param) => mApi.Get(param, config, ct),
                null,
                (List<LayerCommercialVaccination> deletedModels, List<LayerCommercialVaccination> updatedModels, DatabaseUnitOfWork writableDb,
                    ApiEventArgs<ResponseDataContainer<LayerCommercialVaccinationResponseData>> apiResult) =>
                {
                    // Removed records are deleted first, then changed ones are written, both
                    // through the writable unit of work supplied by the base class.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                }
                );
        }

        protected override LayerCommercialVaccination ToModel(LayerCommercialVaccinationResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override LayerCommercialVaccinationRequestData ToApiModel(LayerCommercialVaccination model)
        {
            return model.ToApiModel();
        }

    }
}
