/*
 * Binds turkey litter quality maintenance entries to the turkey/maintainlitterqualities path. The
 * inherited base class makes the calls, typed by the two data classes below and
 * GetObsFarmObjsParam.
 */
using MILEZO.MOB.Api.Param;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web.V1.MaintainLitterQuality;
using MOB.Common.Api;
using MOB.Common.Http;
using MILEZO.Shared.Production.MaintainLitterQuality;

namespace MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.LitterQualities {
    public class TurkeyBroilerLitterQualityApi : BaseResourcesApi<TurkeyBroilerLitterQualityResponseData, TurkeyBroilerLitterQualityRequestData, GetObsFarmObjsParam>
    {
        public override string ReqUri => "turkey/maintainlitterqualities";
        public TurkeyBroilerLitterQualityApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService) { }
    }

    public class TurkeyBroilerLitterQualityRequestData : MILEZO.MOB.Api.Data.BaseSyncRequestData, IMaintainLitterQualityRequestDto
    {
        public System.Guid? Id { get; set; }
        public System.Guid? LocationId { get; set; }
        public decimal? Amount { get; set; }
        public long? ActivityTick { get; set; }
    }

    /// <summary>
    /// Id, LocationId and ActivityTick become non-nullable here, but Amount stays nullable, so code
    /// reading it must handle a missing value. FarmId is added, and unlike the other turkey
    /// responses here, no SourceType is returned.
    /// </summary>
    public class TurkeyBroilerLitterQualityResponseData : MILEZO.Shared.Core.Data.BaseResponseDto, IMaintainLitterQualityResponseDto
    {
        public System.Guid Id { get; set; }
        public System.Guid FarmId { get; set; }
        public System.Guid LocationId { get; set; }
        public decimal? Amount { get; set; }
        public long ActivityTick { get; set; }
    }
}
