using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Masterdata.AnimalCatcher
{
    /// <summary>
    /// Animal catcher resource; just the types and resource path, with all behaviour inherited from
    /// BaseResourcesApi.
    /// </summary>
    public class AnimalCatcherApi : BaseResourcesApi<AnimalCatcherResponseData, AnimalCatcherRequestData, GetFarmObjsParam>
    {
        public override string ReqUri => "masterdata/animalcatchers";

        /// <summary>
        /// Ctor.
        /// </summary>
        public AnimalCatcherApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService) { }
    }
}
