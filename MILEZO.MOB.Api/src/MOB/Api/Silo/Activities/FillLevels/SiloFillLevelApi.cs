/*
 * Binds the silos/filllevels path to BaseResourcesApi with the V2 fill level types and
 * SiloActivityGetObjsParam. The constructor sets Version to 2 after the base constructor has run,
 * replacing its value.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.Silo.V2;


using MILEZO.MOB.Api.Data;


using MOB.Common.Api;                                   // IApiAuthService
using MOB.Common.Http;                                  // IHttpService, HttpQueryParamAttribute



namespace MILEZO.MOB.Api.Silo.Activities.FillLevels
{
    public class SiloFillLevelApi : BaseResourcesApi<SiloFillLevelResponseData, SiloFillLevelRequestData, SiloActivityGetObjsParam>
    {
        public override string ReqUri { get { return "silos/filllevels"; } }

        public SiloFillLevelApi(IHttpService httpService, IApiAuthService authService)
            : base(httpService, authService)
        {
            Version = 2;
        }
    }
}
