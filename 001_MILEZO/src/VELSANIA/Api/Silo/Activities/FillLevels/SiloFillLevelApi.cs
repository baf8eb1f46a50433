using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.Silo.V2;


using MILEZO.VELSANIA.Api.Data;
using MILEZO.VELSANIA.Api.Slaughter.Shipments;


using VELSANIA.Common.Api;                                   // IApiAuthService
using VELSANIA.Common.Http;                                  // IHttpService, HttpQueryParamAttribute
using VELSANIA.Common.Utils;



namespace MILEZO.VELSANIA.Api.Silo.Activities.FillLevels
{
    /// <summary>
    /// Fill levels use version 2 of the endpoint, like disinfections. Feed deliveries and cleanings
    /// keep the base default.
    /// </summary>
    public class SiloFillLevelApi : BaseResourcesApi<SiloFillLevelResponseData, SiloFillLevelRequestData, SiloActivityGetObjsParam>
    {
        public override string ReqUri { get { return "silos/filllevels"; } }

        public SiloFillLevelApi(IHttpService httpService, IApiAuthService authService)
            : base(httpService, authService)
        {
            // Set after the base constructor has run, so it replaces whatever default the base
            // constructor assigned.
            Version = 2;
        }
    }
}
