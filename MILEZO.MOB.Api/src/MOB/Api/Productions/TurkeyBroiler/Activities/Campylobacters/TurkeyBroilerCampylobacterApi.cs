/*
 * Declares the client endpoint for campylobacter records at the relative path
 * "turkey/campylobacters", along with the request and response types it passes to BaseResourcesApi
 * as type arguments. The endpoint class adds nothing but that path and the HTTP and auth services
 * it hands to its base. Every request field is nullable, while all response fields except
 * Description are non-nullable.
 */
using MILEZO.MOB.Api.Param;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web.V1.Campylobacter;
using MOB.Common.Api;
using MOB.Common.Http;
using System;
using MILEZO.Shared.Production.Campylobacter;

namespace MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.Campylobacters {
    /// <summary>
    /// Endpoint for campylobacter sampling records.
    /// </summary>
    public class TurkeyBroilerCampylobacterApi : BaseResourcesApi<TurkeyBroilerCampylobacterResponseData, TurkeyBroilerCampylobacterRequestData, GetObsFarmObjsParam>
    {
        public override string ReqUri => "turkey/campylobacters";
        public TurkeyBroilerCampylobacterApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService) { }
    }

    public class TurkeyBroilerCampylobacterRequestData : MILEZO.MOB.Api.Data.BaseSyncRequestData, ICampylobacterRequestDto
    {
        public System.Guid? Id { get; set; }
        public System.Guid? LocationId { get; set; }
        /// <summary>
        /// ActivityTick is a long timestamp that may be left null when sending, but the response
        /// declares it non-nullable.
        /// </summary>
        public long? ActivityTick { get; set; }
        /// <summary>
        /// The veterinarian is optional when sending, but the response types it as a required Guid.
        /// </summary>
        public System.Nullable<Guid> VeterinarianId { get; set; }
        public string Description { get; set; }
    }

    public class TurkeyBroilerCampylobacterResponseData : BaseResponseDto, ICampylobacterResponseDto
    {
        public System.Guid Id { get; set; }
        public System.Guid LocationId { get; set; }
        /// <summary>
        /// FarmId is declared on this response type but not on the request type above.
        /// </summary>
        public System.Guid FarmId { get; set; }
        public long ActivityTick { get; set; }
        public Guid VeterinarianId { get; set; }
        public string Description { get; set; }
    }
}
