using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.DuckMgmt.Web.V1.MoveOut;
using MILEZO.Shared.Production.MoveOut;
using System;

namespace MILEZO.MOB.Api.Productions.DuckBroiler.Activities.MoveOuts
{
    /// <summary>
    /// 
    /// </summary>
    public class DuckBroilerMoveOutRequestData : BaseSyncRequestData, IMoveOutRequestDto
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
        public int? NumberOfAnimals { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public long? FeedingLineEmptyTick { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public Guid? AnimalCatcherId { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public long? StartOfLoadingTick { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public Guid? MoveInId { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string ReceiptNo { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string ServiceNo { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public long? ActivityTick { get; set; }
    }
}
