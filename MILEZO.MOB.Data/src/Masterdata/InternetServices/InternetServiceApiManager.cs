/*
 * Connects the internet-service API to local storage under the resource id
 * masterdata/internetservices. GetUpdatedData gives the base update routine a farm filter, the
 * ToModel converter and a fetch delegate, then applies the returned deletions and updates through
 * InternetServiceManager. ToModel and ToApiModel forward to the request and response extension
 * methods.
 */
using MILEZO.MOB.Api.Masterdata.InternetServices;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Masterdata.InternetServices
{
    public class InternetServiceApiManager : BaseResourceApiManager<
        InternetService,
        InternetServiceResponseData,
        InternetServiceRequestData,
        GetFarmObjsParam>
    {
        public InternetServiceApiManager(InternetServiceApi api,
            InternetServiceManager modelManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier) : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "masterdata/internetservices")
        {
        }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            // The parameter object holds only the farm whose services are requested.
            GetObsFarmObjsParam param = new GetObsFarmObjsParam();
            param.FarmId = farmId;
            return GetUpdatedDataAction(ResourceId,
                farmId,
                param,
                ToModel,
                (config, param1) => mApi.Get(param1, config, ct),
                null,
                (deletedModels, updatedModels, writableDb, apiResult1) =>
                {
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }

        #region Convert to
        protected override InternetService ToModel(InternetServiceResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override InternetServiceRequestData ToApiModel(InternetService model)
        {
            return model.ToApiModel();
        }
        #endregion Convert to

    }
}
