using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Masterdata.Medicaments
{
    /// <summary>
    /// Medicament resource; just the types and resource path, with all behaviour inherited from
    /// BaseResourcesApi.
    /// </summary>
    public class MedicamentApi : BaseResourcesApi<MedicamentResponseData, MedicamentRequestData, GetFarmObjsParam>
    {
        public override string ReqUri => "masterdata/medicaments";

        /// <summary>
        /// Ctor.
        /// </summary>
        public MedicamentApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService) { }
    }
}
