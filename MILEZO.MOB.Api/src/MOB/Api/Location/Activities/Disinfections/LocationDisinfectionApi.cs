/*
 * Location disinfection records at locations/disinfections, using the resource base with the
 * location filter.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;
using System;

namespace MILEZO.MOB.Api.Location.Activities.Disinfections
{
    public class LocationDisinfectionApi : BaseResourcesApi<LocationDisinfectionResponseData, LocationDisinfectionRequestData, GetLocationObjsParam>
    {
        public override string ReqUri => "locations/disinfections";
        public LocationDisinfectionApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService)
        {
            // Sets the inherited Version to 2, in step with the Location.V2 interfaces of its data
            // types.
            this.Version = 2;
        }

    }
}
