/*
 * Binds turkey moves to the turkey/moves path. The inherited base class makes the calls, typed by
 * the request and response classes below and GetObsFarmObjsParam. A move carries both a LocationId
 * and a TargetLocationId, the animal count, weight and gender, and links to the batch through
 * MoveInId.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.Moves {
    public class TurkeyBroilerMoveApi : BaseResourcesApi<TurkeyBroilerMoveResponseData, TurkeyBroilerMoveRequestData, GetObsFarmObjsParam>
    {
        public override string ReqUri => "turkey/moves";
        public TurkeyBroilerMoveApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService) { }
    }

    public class TurkeyBroilerMoveRequestData : MILEZO.MOB.Api.Data.BaseSyncRequestData, Shared.Plugins.TurkeyMgmt.Web.V1.Move.ITurkeyMoveRequestDto
    {
        public System.Guid? Id { get; set; }
        public System.Guid? LocationId { get; set; }
        public System.Guid? TargetLocationId { get; set; }
        public decimal? MoveWeight { get; set; }
        public int? NumberOfAnimals { get; set; }
        public Shared.Core.Enums.Gender? Gender { get; set; }
        public System.Guid? SupportingServiceId { get; set; }
        public System.Guid? ContextId { get; set; }
        public System.Guid? MoveInId { get; set; }
        public string ServiceNo { get; set; }
        public long? ActivityTick { get; set; }
    }

    /// <summary>
    /// MoveWeight, SupportingServiceId and ContextId stay nullable in the response. Both location
    /// ids, NumberOfAnimals, Gender and MoveInId become non-nullable. Unlike the move-in and
    /// move-out responses, no SourceType is returned.
    /// </summary>
    public class TurkeyBroilerMoveResponseData : MILEZO.Shared.Core.Data.BaseResponseDto, Shared.Plugins.TurkeyMgmt.Web.V1.Move.ITurkeyMoveResponseDto
    {
        public System.Guid Id { get; set; }
        public System.Guid FarmId { get; set; }
        public System.Guid LocationId { get; set; }
        public System.Guid TargetLocationId { get; set; }
        public decimal? MoveWeight { get; set; }
        public int NumberOfAnimals { get; set; }
        public MILEZO.Shared.Core.Enums.Gender Gender { get; set; }
        public System.Guid? SupportingServiceId { get; set; }
        public System.Guid? ContextId { get; set; }
        public System.Guid MoveInId { get; set; }
        public string ServiceNo { get; set; }
        public long ActivityTick { get; set; }
    }
}
