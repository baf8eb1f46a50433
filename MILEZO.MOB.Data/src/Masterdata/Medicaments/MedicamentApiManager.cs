/*
 * Synchronizes medicaments between the server API and local storage through the generic resource
 * API manager, bound to the "masterdata/medicaments" resource. GetUpdatedData asks the base action
 * to fetch one farm's changes, convert each response with ToModel and then hand deleted and
 * updated models to the local manager inside a writable unit of work. ToModel and ToApiModel only
 * delegate to the extension mappers.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Masterdata.Medicaments;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Masterdata.Medicaments;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Masterdata.Medicaments
{
    public class MedicamentApiManager
        : BaseResourceApiManager<Medicament, MedicamentResponseData, MedicamentRequestData, GetFarmObjsParam>
    {
        public MedicamentApiManager(MedicamentApi api, MedicamentManager modelManager, IDatabaseService dbService,
            ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier) : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "masterdata/medicaments")
        {
        }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            // Scopes the request to the given farm.
            var param = new GetObsFarmObjsParam { FarmId = farmId };
            // The token is captured by the API lambda, so cancelling it cancels the fetch the base
            // action starts.
            return this.GetUpdatedDataAction(ResourceId, farmId, param, ToModel,
                (config, farmParam) => mApi.Get(farmParam, config, ct), null,
                (deletedModels, updatedModels, writableDb, apiResult) => {
                    // Deletions are applied before updates, both on the same writable unit of work
                    // the base action supplies.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }

        protected override Medicament ToModel(MedicamentResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override MedicamentRequestData ToApiModel(Medicament model)
        {
            return model.ToApiModel();
        }
    }
}
