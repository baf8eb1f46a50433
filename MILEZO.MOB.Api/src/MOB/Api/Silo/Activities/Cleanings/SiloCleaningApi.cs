/*
 * Binds the silos/cleanings path to BaseResourcesApi with the cleaning data types and
 * SiloActivityGetObjsParam, the same query type the other silo activity classes use. It adds no
 * behavior of its own.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.Silo.V1;


using MILEZO.MOB.Api.Data;


using MOB.Common.Api;                                   // IApiAuthService
using MOB.Common.Http;                                  // IHttpService, HttpQueryParamAttribute



namespace MILEZO.MOB.Api.Silo.Activities.Cleanings
{
    public class SiloCleaningApi : BaseResourcesApi<SiloCleaningResponseData, SiloCleaningRequestData, SiloActivityGetObjsParam>
    {
        public override string ReqUri { get { return "silos/cleanings"; } }

        public SiloCleaningApi(IHttpService httpService, IApiAuthService authService)
            : base(httpService, authService)
        {
        }
    }
}
