/*
 * Duck move record as read back from the service, over BaseResponseDto and IMoveResponseDto,
 * carrying both LocationId and TargetLocationId. Explicit interface accessors for deletion and
 * audit data delegate to the inherited base properties. TargetLocationId, NumberOfAnimals, Gender,
 * MoveInId and ActivityTick are non-nullable, so unset values read as their type's default
 * (Guid.Empty, 0); MoveWeight, SupportingServiceId and ContextId stay nullable as in the request.
 */
using MILEZO.MOB.Api.Param;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.DuckMgmt.Web.V1.Move;
using MILEZO.Shared.Production.Move;
using MOB.Common.Api;
using MOB.Common.Http;
using System;

namespace MILEZO.MOB.Api.Productions.DuckBroiler.Activities.Moves
{
    /// <summary>
    /// 
    /// </summary>
    public class DuckBroilerMoveResponseData : BaseResponseDto, IMoveResponseDto
    {
        /// <summary>
        /// 
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public Guid FarmId { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public Guid LocationId { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public Guid TargetLocationId { get; set; }

        /// <summary>
        /// 
        /// </summary>
        bool IMoveResponseDto.IsDeleted
        {
            // Only an IMoveResponseDto reference reaches this; reads and writes go to the
            // inherited flag, so both views share one value.
            get
            {
                return base.IsDeleted;
            }
            set
            {
                base.IsDeleted = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        long IBaseResponseData.Ctime
        {
            get
            {
                // The cast narrows the base creation time to the interface's long; the implicit
                // long conversion covers the setter.
                return (long)base.Ctime;
            }
            set
            {
                base.Ctime = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        long IBaseResponseData.Mtime
        {
            get
            {
                // Modification time is narrowed and converted back the same way as Ctime.
                return (long)base.Mtime;
            }
            set
            {
                base.Mtime = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        Guid IBaseResponseData.Cby
        {
            get
            {
                // Creator id is passed through as is.
                return base.Cby;
            }
            set
            {
                base.Cby = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        Guid IBaseResponseData.Mby
        {
            get
            {
                // Modifier id is passed through as is.
                return base.Mby;
            }
            set
            {
                base.Mby = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public decimal? MoveWeight { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int NumberOfAnimals { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public Gender Gender { get; set; }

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
        public Guid MoveInId { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string ServiceNo { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public long ActivityTick { get; set; }
    }
}
