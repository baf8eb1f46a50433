using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.DuckMgmt.Web.V2.MoveIn;
using System;

namespace MILEZO.MOB.Api.Productions.DuckBroiler.Activities.MoveIns
{
    /// <summary>
    /// 
    /// </summary>
    public class DuckBroilerMoveInRequestData : BaseSyncRequestData, IDuckMoveInRequestDto
    {
        /// <summary>
        /// 
        /// </summary>
        public Guid? Id { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public Guid? LocationId { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string BatchName { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public decimal? MoveInWeight { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? NumberOfAnimals { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public long? TargetMoveOutTick { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public Guid? CurveProfileId { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public Gender? Gender { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public Guid? AnimalSupplierId { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string ParentBatchNumber { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? ParentAge { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? MoveInAge { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public decimal? ReferenceFactor { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string DeliveryNoteNo { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public long? ActivityTick { get; set; }
    }
}
