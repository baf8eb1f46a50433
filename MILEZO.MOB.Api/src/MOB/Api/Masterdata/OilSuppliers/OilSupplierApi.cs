/*
 * Ties the shared resource client to oil suppliers by fixing its response, request and parameter
 * types through the generic arguments.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Masterdata.OilSuppliers
{
    public class OilSupplierApi : BaseResourcesApi<OilSupplierResponseData, OilSupplierRequestData, GetFarmObjsParam>
    {
        /// <summary>
        /// Path for this resource, overriding the base member.
        /// </summary>
        public override string ReqUri => "masterdata/oilsuppliers";

        /// <summary>
        /// Ctor.
        /// </summary>
        public OilSupplierApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService) { }
    }
}
