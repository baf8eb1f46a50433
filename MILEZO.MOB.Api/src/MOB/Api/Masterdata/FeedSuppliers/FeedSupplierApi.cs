using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Masterdata.FeedSuppliers
{
    /// <summary>
    /// Feed supplier resource; just the types and resource path, with all behaviour inherited from
    /// BaseResourcesApi.
    /// </summary>
    public class FeedSupplierApi : BaseResourcesApi<FeedSupplierResponseData, FeedSupplierRequestData, GetFarmObjsParam>
    {
        public override string ReqUri => "masterdata/feedsuppliers";

        /// <summary>
        /// Ctor.
        /// </summary>
        public FeedSupplierApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService) { }
    }
}
