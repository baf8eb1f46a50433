/*
 * Binds turkey house-empty activities to the turkey/houseempties path. The inherited base class
 * makes the calls, typed by the request and response classes below and GetObsFarmObjsParam. The
 * request ties the activity to a location, an activity tick and a MoveInId.
 */
using MILEZO.MOB.Api.Param;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web.V1.HouseEmpty;
using MOB.Common.Api;
using MOB.Common.Http;
using MILEZO.Shared.Production.HouseEmpty;

namespace MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.HousesEmpty {
    public class TurkeyBroilerHouseEmptyApi : BaseResourcesApi<TurkeyBroilerHouseEmptyResponseData, TurkeyBroilerHouseEmptyRequestData, GetObsFarmObjsParam>
    {
        public override string ReqUri => "turkey/houseempties";
        public TurkeyBroilerHouseEmptyApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService) { }
    }

    public class TurkeyBroilerHouseEmptyRequestData : MILEZO.MOB.Api.Data.BaseSyncRequestData, IHouseEmptyRequestDto
    {
        public System.Guid? Id { get; set; }
        public System.Guid? LocationId { get; set; }
        public long? ActivityTick { get; set; }
        public System.Guid? MoveInId { get; set; }
    }

    /// <summary>
    /// Returns the same four values as non-nullable fields, plus the FarmId and SourceType that the
    /// request lacks.
    /// </summary>
    public class TurkeyBroilerHouseEmptyResponseData : MILEZO.Shared.Core.Data.BaseResponseDto, IHouseEmptyResponseDto
    {
        public System.Guid Id { get; set; }
        public System.Guid FarmId { get; set; }
        public System.Guid LocationId { get; set; }
        public long ActivityTick { get; set; }
        public System.Guid MoveInId { get; set; }
        public MILEZO.Shared.Core.Enums.SourceType SourceType { get; set;}
    }
}
