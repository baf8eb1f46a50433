/*
 * Pulls service providers for one farm from the remote API and stores them locally. GetUpdatedData
 * hands the base a fetch delegate and a persist delegate. Response data becomes models through
 * ToModel, and the persist delegate receives the lists of deleted and updated models to write.
 * ToApiModel maps the other way for outgoing requests.
 */
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Masterdata.ServiceProviders;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Integrity;
using MOB.Common.DB;
using MOB.Common.Http;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Data.Settings;

namespace MILEZO.MOB.Data.Masterdata.ServiceProviders
{
    public class ServiceProviderApiManager : BaseResourceApiManager<ServiceProvider, ServiceProviderResponseData,
        ServiceProviderRequestData, GetFarmObjsParam>
    {
        public ServiceProviderApiManager(ServiceProviderApi api, ServiceProviderManager modelManager,
            IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier)
            : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "masterdata/serviceproviders")
        {
        }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var param = new GetObsFarmObjsParam {FarmId = farmId};
            // The fetch delegate passes the caller's cancellation token on to the API call,
            // together with the farm parameter built above.
            return GetUpdatedDataAction(ResourceId, farmId, param, ToModel,
                delegate(HttpConfig config, GetObsFarmObjsParam p)
                {
                    {
                        return mApi.Get(p, config, ct);
                    }
                }, null,
                delegate(List<ServiceProvider> deletedModels, List<ServiceProvider> updatedModels,
                    DatabaseUnitOfWork writableDb, ApiEventArgs<ResponseDataContainer<ServiceProviderResponseData>> apiResult)
                {
                    // Deletions are applied before updates, both inside the same writable unit of
                    // work that the delegate receives.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }

        protected override ServiceProvider ToModel(ServiceProviderResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override ServiceProviderRequestData ToApiModel(ServiceProvider model)
        {
            return model.ToApiModel();
        }
    }
}
