/*
 * Keeps one farm's veterinarian master data in step between the server API and the local database.
 * GetUpdatedData builds a farm parameter and hands the base class four things: the resource id, a
 * fetch delegate over the API, the ToModel conversion, and a callback that writes results into
 * local storage through the model manager. ToModel and ToApiModel only delegate to the
 * field-mapping extension methods.
 */
using System.Threading;
using System.Threading.Tasks;
using MOB.Common.DB;
using MOB.Common.Http;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Masterdata.Veterinarians;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;

namespace MILEZO.MOB.Data.Masterdata.Veterinarians
{
    public class VeterinarianApiManager : BaseResourceApiManager<Veterinarian, VeterinarianResponseData, VeterinarianRequestData, GetFarmObjsParam>
    {
        public VeterinarianApiManager(VeterinarianApi api, VeterinarianManager modelManager, IDatabaseService dbService, 
            ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier) 
            : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "masterdata/veterinarians")
        {
        }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            GetObsFarmObjsParam param = new GetObsFarmObjsParam() {FarmId = farmId};
            // The lambda captures ct, so cancelling it affects the API call made with whatever
            // config the base passes in.
            return GetUpdatedDataAction(ResourceId, farmId, param, ToModel, (config, p) => mApi.Get(p, config, ct), null, 
                (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    // Within the same writable unit of work, deleted models are removed first and
                    // updated models are written after.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }

        protected override Veterinarian ToModel(VeterinarianResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override VeterinarianRequestData ToApiModel(Veterinarian model)
        {
            return model.ToApiModel();
        }
    }
}
