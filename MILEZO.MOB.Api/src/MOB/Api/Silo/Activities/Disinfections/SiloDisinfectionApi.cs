/*
 * Binds the silos/disinfections path to BaseResourcesApi using the V2 silo interfaces. The
 * constructor sets Version to 2 after the base constructor has run, replacing whatever value the
 * base left.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.Silo.V2;


using MILEZO.MOB.Api.Data;


using MOB.Common.Api;                                   // IApiAuthService
using MOB.Common.Http;                                  // IHttpService, HttpQueryParamAttribute



namespace MILEZO.MOB.Api.Silo.Activities.Disinfections
{
    public class SiloDisinfectionApi : BaseResourcesApi<SiloDisinfectionResponseData, SiloDisinfectionRequestData, SiloActivityGetObjsParam>
    {
        public override string ReqUri { get { return "silos/disinfections"; } }

        public SiloDisinfectionApi(IHttpService httpService, IApiAuthService authService)
            : base(httpService, authService)
        {
            Version = 2;
        }
    }
}
