/*
 * Declares the client endpoint for grit feeding records at the relative path
 * "turkey/gritfeedings", along with the request and response types it passes to BaseResourcesApi
 * as type arguments. The endpoint class supplies only that path and the HTTP and auth services for
 * its base. Every request field is nullable, while the response makes Id, FarmId, LocationId and
 * ActivityTick non-nullable.
 */
using MILEZO.MOB.Api.Param;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web.V1.GritFeeding;
using MOB.Common.Api;
using MOB.Common.Http;
using System;
using MILEZO.Shared.Production.GritFeeding;

namespace MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.GritFeedings {
    /// <summary>
    /// Endpoint for grit feeding records in turkey houses.
    /// </summary>
    public class TurkeyBroilerGritFeedingApi : BaseResourcesApi<TurkeyBroilerGritFeedingResponseData, TurkeyBroilerGritFeedingRequestData, GetObsFarmObjsParam>
    {
        public override string ReqUri => "turkey/gritfeedings";
        public TurkeyBroilerGritFeedingApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService) { }
    }

    public class TurkeyBroilerGritFeedingRequestData : MILEZO.MOB.Api.Data.BaseSyncRequestData, IGritFeedingRequestDto
    {
        public System.Guid? Id { get; set; }
        public System.Guid? LocationId { get; set; }
        public decimal? Amount { get; set; }
        /// <summary>
        /// Granularity is sent alongside Amount, and both stay optional in the response.
        /// </summary>
        public decimal? Granularity { get; set; }
        public long? ActivityTick { get; set; }
    }

    public class TurkeyBroilerGritFeedingResponseData : BaseResponseDto, IGritFeedingResponseDto
    {
        public System.Guid Id { get; set; }
        /// <summary>
        /// FarmId is declared on this response type but not on the request type above.
        /// </summary>
        public System.Guid FarmId { get; set; }
        public System.Guid LocationId { get; set; }
        public decimal? Amount { get; set; }
        public decimal? Granularity { get; set; }
        /// <summary>
        /// Unlike Amount and Granularity, ActivityTick is non-nullable here although it is optional
        /// in the request.
        /// </summary>
        public long ActivityTick { get; set; }
    }
}
