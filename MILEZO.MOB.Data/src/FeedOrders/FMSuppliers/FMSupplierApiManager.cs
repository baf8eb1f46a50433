/*
 * Fetches suppliers from the remote API through the shared update routine of BaseCommonApiManager.
 * GetUpdatedData passes that routine the resource id, an empty string, a default GetObjsParam, the
 * ToModel converter and a callback. The routine hands the callback its config, and the callback
 * calls FMSupplierApi.Get with the caller's cancellation token. Responses are turned into
 * FMSupplier models through ToModel.
 */
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.FeedOrders.FMSuppliers;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MOB.Common.Http;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.FeedOrders.FMSuppliers
{
    public class FMSupplierApiManager : BaseCommonApiManager<FMSupplier, FMSupplierResponseData>
    {
        private readonly FMSupplierApi mApi;
        public string ResourceId { get; }

        public FMSupplierApiManager(FMSupplierApi api, IDatabaseService dbService,
            ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier)
            : base(dbService, appSettings, dataChangedNotifier)
        {
            ResourceId = "feedmanagement/suppliers";
            mApi = api;
        }

        public Task<MilezoEventArgs> GetUpdatedData(CancellationToken ct)
        {
            var objsParam = new GetObjsParam();

            return GetUpdatedDataAction<GetObjsParam>(ResourceId, string.Empty, objsParam, ToModel,
                (config, param) =>
                {
                    return mApi.Get(param, config, ct);
                }
            );
            
        }

        /// <summary>
        /// Wraps the extension method so it can be passed as the converter delegate to
        /// GetUpdatedDataAction.
        /// </summary>
        protected FMSupplier ToModel(FMSupplierResponseData responseData)
        {
            return responseData.ToModel();
        }
    }
}
