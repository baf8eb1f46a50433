/*
 * Client for the duck move-in resource; the base gets the injected HTTP and auth services, and
 * this subclass adds only the path, its data types and a version.
 */
using MILEZO.MOB.Api.Param;
using MILEZO.Shared.Plugins.DuckMgmt.Web.V2.MoveIn;
using MOB.Common.Api;
using MOB.Common.Http;
using System;

namespace MILEZO.MOB.Api.Productions.DuckBroiler.Activities.MoveIns
{
    /// <summary>
    /// 
    /// </summary>
    public class DuckBroilerMoveInApi : BaseResourcesApi<DuckBroilerMoveInResponseData, DuckBroilerMoveInRequestData, GetObsFarmObjsParam>
    {
        /// <summary>
        /// 
        /// </summary>
        public override string ReqUri => "duck/moveins";

        /// <summary>
        /// 
        /// </summary>
        /// <param name="httpService"></param>
        /// <param name="authService"></param>
        public DuckBroilerMoveInApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService)
        {
            // Unlike the other duck clients here, which set no version, move-in requests use
            // version 2.
            Version = 2;
        }
    }
}
