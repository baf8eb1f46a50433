/*
 * Duck litter-quality record as read back from the service, over BaseResponseDto and
 * IMaintainLitterQualityResponseDto. Explicit interface accessors for deletion and audit fields
 * forward to the inherited base properties, keeping one stored value per field. Amount stays
 * nullable as in the request, so a record without an amount keeps null rather than 0, while
 * ActivityTick is non-nullable and reads as 0 when unset.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.DuckMgmt.Web.V1.MaintainLitterQuality;
using MILEZO.Shared.Production.MaintainLitterQuality;
using System;

namespace MILEZO.MOB.Api.Productions.DuckBroiler.Activities.LitterQualities
{
    /// <summary>
    /// 
    /// </summary>
    public class DuckBroilerLitterQualityResponseData : BaseResponseDto, IMaintainLitterQualityResponseDto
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
        bool IMaintainLitterQualityResponseDto.IsDeleted
        {
            // Only an IMaintainLitterQualityResponseDto reference reaches this accessor; it reads
            // and writes the base flag directly.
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
                // Modification time is narrowed to long on read, like creation time, and converted
                // implicitly on write.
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
                // Modifier id is forwarded unchanged.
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
        public decimal? Amount { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public long ActivityTick { get; set; }
    }
}
