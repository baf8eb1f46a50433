using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.Silo.V1;


using MILEZO.VELSANIA.Api.Data;
using MILEZO.VELSANIA.Api.Slaughter.Shipments;


using VELSANIA.Common.Api;                                   // IApiAuthService
using VELSANIA.Common.Http;                                  // IHttpService, HttpQueryParamAttribute
using VELSANIA.Common.Utils;



namespace MILEZO.VELSANIA.Api.Silo.Activities.Cleanings
{
    /// <summary>
    /// Cleanings keep the base default version and use the Silo.V1 interfaces.
    /// </summary>
    public class SiloCleaningApi : BaseResourcesApi<SiloCleaningResponseData, SiloCleaningRequestData, SiloActivityGetObjsParam>
    {
        public override string ReqUri { get { return "silos/cleanings"; } }

        public SiloCleaningApi(IHttpService httpService, IApiAuthService authService)
            : base(httpService, authService)
        {
        }
    }
}
