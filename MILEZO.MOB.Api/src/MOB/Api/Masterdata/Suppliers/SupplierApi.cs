/*
 * Ties the shared resource client to suppliers by fixing its response, request and parameter
 * types.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Masterdata.Suppliers
{
    public class SupplierApi : BaseResourcesApi<SupplierResponseData, SupplierRequestData, GetFarmObjsParam>
    {
        /// <summary>
        /// Path for this resource, overriding the base member.
        /// </summary>
        public override string ReqUri => "masterdata/suppliers";

        /// <summary>
        /// Ctor.
        /// </summary>
        public SupplierApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService) { }
    }
}
