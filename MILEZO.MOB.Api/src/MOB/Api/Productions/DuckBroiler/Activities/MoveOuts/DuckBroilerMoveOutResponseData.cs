/*
 * Duck move-out record as read back from the service, over BaseResponseDto and
 * IMoveOutResponseDto. The interfaces' deletion and audit members are implemented explicitly and
 * forward to the inherited base properties. NumberOfAnimals, StartOfLoadingTick, MoveInId and
 * ActivityTick are non-nullable, so unset values read as 0 or Guid.Empty; FeedingLineEmptyTick and
 * AnimalCatcherId stay nullable and keep null when absent.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.DuckMgmt.Web.V1.MoveOut;
using MILEZO.Shared.Production.MoveOut;
using MOB.Common.Api;
using MOB.Common.Http;
using System;

namespace MILEZO.MOB.Api.Productions.DuckBroiler.Activities.MoveOuts
{
    /// <summary>
    /// 
    /// </summary>
    public class DuckBroilerMoveOutResponseData : BaseResponseDto, IMoveOutResponseDto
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
        bool IMoveOutResponseDto.IsDeleted
        {
            // Reachable only through IMoveOutResponseDto; the class itself exposes the base
            // IsDeleted, which this accessor shares, so setting it through the interface changes
            // what the base property returns.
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
                // The explicit cast narrows the base creation time to the long the interface
                // requires; writing needs no cast.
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
                // Modification time follows the same narrow-on-read, implicit-on-write path.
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
                // Creator id forwards without conversion.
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
                // Modifier id forwards without conversion, matching Cby.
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
        public SourceType SourceType { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int NumberOfAnimals { get; set; }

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
        public long StartOfLoadingTick { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public Guid MoveInId { get; set; }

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
        public long ActivityTick { get; set; }
    }
}
