using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Masterdata.CleaningSubstances
{
    /// <summary>
    /// Cleaning substance resource; just the types and resource path, with all behaviour inherited
    /// from BaseResourcesApi.
    /// </summary>
    public class CleaningSubstanceApi : BaseResourcesApi<CleaningSubstanceResponseData, CleaningSubstanceRequestData, GetFarmObjsParam>
    {
        public override string ReqUri => "masterdata/cleaningsubstances";

        /// <summary>
        /// Ctor.
        /// </summary>
        public CleaningSubstanceApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService) { }
    }
}
