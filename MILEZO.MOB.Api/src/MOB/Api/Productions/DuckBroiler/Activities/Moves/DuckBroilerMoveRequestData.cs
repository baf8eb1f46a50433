using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.DuckMgmt.Web.V1.Move;
using MILEZO.Shared.Production.Move;
using System;

namespace MILEZO.MOB.Api.Productions.DuckBroiler.Activities.Moves
{
    /// <summary>
    /// 
    /// </summary>
    public class DuckBroilerMoveRequestData : BaseSyncRequestData, IMoveRequestDto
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
        public Guid? TargetLocationId { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public decimal? MoveWeight { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? NumberOfAnimals { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public Gender? Gender { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public Guid? SupportingServiceId { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public Guid? ContextId { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public Guid? MoveInId { get; set; }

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
