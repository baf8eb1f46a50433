/*
 * Binds turkey move-out records to the turkey/moveouts path and defines their request and response
 * shapes. The inherited base class makes the calls, typed by these classes and
 * GetObsFarmObjsParam. A move-out refers to its batch through MoveInId and may name an animal
 * catcher. It also carries loading and feeding-line ticks plus receipt and service numbers.
 */
using MILEZO.MOB.Api.Param;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web.V1.MoveOut;
using MOB.Common.Api;
using MOB.Common.Http;
using MILEZO.Shared.Production.MoveOut;

namespace MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.MoveOuts {
    public class TurkeyBroilerMoveOutApi : BaseResourcesApi<TurkeyBroilerMoveOutResponseData, TurkeyBroilerMoveOutRequestData, GetObsFarmObjsParam>
    {
        public override string ReqUri => "turkey/moveouts";
        public TurkeyBroilerMoveOutApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService) { }
    }

    public class TurkeyBroilerMoveOutRequestData : MILEZO.MOB.Api.Data.BaseSyncRequestData, IMoveOutRequestDto
    {
        public System.Guid? Id { get; set; }
        public System.Guid? LocationId { get; set; }
        public int? NumberOfAnimals { get; set; }
        /// <summary>
        /// System.Nullable&lt;long&gt; is the same type as long?, so these fields behave like the
        /// other nullable request fields.
        /// </summary>
        public System.Nullable<long> FeedingLineEmptyTick { get; set; }
        public System.Nullable<System.Guid> AnimalCatcherId { get; set; }
        public System.Nullable<long> StartOfLoadingTick { get; set; }
        public System.Nullable<System.Guid> MoveInId { get; set; }
        public string ReceiptNo { get; set; }
        public string ServiceNo { get; set; }
        public long? ActivityTick { get; set; }
    }

    public class TurkeyBroilerMoveOutResponseData : BaseResponseDto, IMoveOutResponseDto
    {
        public System.Guid Id { get; set; }
        public System.Guid FarmId { get; set; }
        public System.Guid LocationId { get; set; }
        public SourceType SourceType { get; set; }
        public int NumberOfAnimals { get; set; }
        /// <summary>
        /// FeedingLineEmptyTick and AnimalCatcherId stay nullable in the response, whereas
        /// StartOfLoadingTick and MoveInId become non-nullable.
        /// </summary>
        public long? FeedingLineEmptyTick { get; set; }
        public System.Guid? AnimalCatcherId { get; set; }
        public long StartOfLoadingTick { get; set; }
        public System.Guid MoveInId { get; set; }
        public string ReceiptNo { get; set; }
        public string ServiceNo { get; set; }
        public long ActivityTick { get; set; }
    }
}
