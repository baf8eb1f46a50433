/*
 * Binds turkey move-in records to the turkey/moveins path and defines their request and response
 * shapes. The inherited base class makes the calls, typed by these classes and
 * GetObsFarmObjsParam. The constructor sets the inherited Version to 2. This matches the request
 * and response implementing the V2 MoveIn interfaces, while the other turkey resources here use V1
 * ones.
 */
using MILEZO.MOB.Api.Param;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web.V2.MoveIn;
using MOB.Common.Api;
using MOB.Common.Http;
using System;

namespace MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.MoveIns {
    public class TurkeyBroilerMoveInApi : BaseResourcesApi<TurkeyBroilerMoveInResponseData, TurkeyBroilerMoveInRequestData, GetObsFarmObjsParam>
    {
        public override string ReqUri => "turkey/moveins";
        public TurkeyBroilerMoveInApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService) {
            // Runs after the base constructor, so it replaces whatever Version the base assigned.
            // Removing it leaves this API on the Version the base sets.
            Version = 2;
        }
    }
    
    public class TurkeyBroilerMoveInRequestData : MILEZO.MOB.Api.Data.BaseSyncRequestData, ITurkeyMoveInRequestDto
    {
        public System.Guid? Id { get; set; }
        public System.Guid? LocationId { get; set; }
        public string BatchName { get; set; }
        public decimal? MoveInWeight { get; set; }
        public int? NumberOfAnimals { get; set; }
        public long? TargetMoveOutTick { get; set; }
        public System.Guid? CurveProfileId { get; set; }
        public Gender? Gender { get; set; }
        public System.Guid? AnimalSupplierId { get; set; }
        public string ParentBatchNumber { get; set; }
        public int? ParentAge { get; set; }
        public int? MoveInAge { get; set; }
        public decimal? ReferenceFactor { get; set; }
        public string DeliveryNoteNo { get; set; }
        public long? ActivityTick {get;set;}
    }
    
    /// <summary>
    /// NumberOfAnimals, TargetMoveOutTick, CurveProfileId, Gender and MoveInAge are nullable in the
    /// request but come back as non-nullable values. AnimalSupplierId, MoveInWeight, ParentAge and
    /// ReferenceFactor stay nullable.
    /// </summary>
    public class TurkeyBroilerMoveInResponseData : BaseResponseDto, ITurkeyMoveInResponseDto
    {
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
        public Guid LocationId { get; set; }
        public string BatchName { get; set; }
        public int NumberOfAnimals { get; set; }
        public long TargetMoveOutTick { get; set; }
        public System.Guid CurveProfileId { get; set; }
        public MILEZO.Shared.Core.Enums.Gender Gender { get; set; }
        public System.Guid? AnimalSupplierId { get; set; }
        public decimal? MoveInWeight { get; set; }
        public string ParentBatchNumber { get; set; }
        public int? ParentAge { get; set; }
        public int MoveInAge { get; set; }
        public decimal? ReferenceFactor { get; set; }
        public string DeliveryNoteNo { get; set; }
        public long ActivityTick { get; set; }
        public SourceType SourceType { get; set; }
    }
}
