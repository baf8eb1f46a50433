using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Masterdata.AnimalSuppliers
{
    /// <summary>
    /// Animal supplier resource; just the types and resource path, with all behaviour inherited
    /// from BaseResourcesApi.
    /// </summary>
    public class AnimalSupplierApi : BaseResourcesApi<AnimalSupplierResponseData, AnimalSupplierRequestData, GetFarmObjsParam>
    {
        public override string ReqUri => "masterdata/animalsuppliers";

        /// <summary>
        /// Ctor.
        /// </summary>
        public AnimalSupplierApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService) { }
    }
}
