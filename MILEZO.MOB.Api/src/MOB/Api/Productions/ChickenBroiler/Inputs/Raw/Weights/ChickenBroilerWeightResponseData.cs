/*
 * Broiler weight record as read back from the service, built on BaseResponseDto and
 * IBroilerWeightResponseDto. The interfaces' deletion and audit members are implemented explicitly
 * and forward to the inherited base properties, so callers using the interface and callers using
 * the class see the same stored values. WeightPerAnimal and ActivityTick are non-nullable here
 * though optional in the request type, so an unset value reads as 0, while UniformityPercentage
 * stays nullable.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.BroilerMgmt.Web.V3.Weight;
using System;

namespace MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.Weights
{
    /// <summary>
    /// 
    /// </summary>
    public class ChickenBroilerWeightResponseData : BaseResponseDto, IBroilerWeightResponseDto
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
        public decimal? UniformityPercentage { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public decimal WeightPerAnimal { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public SourceType SourceType { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public long ActivityTick { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// 
        /// </summary>
        bool IBroilerWeightResponseDto.IsDeleted
        {
            // Visible only through an IBroilerWeightResponseDto reference; on the class itself
            // IsDeleted resolves to the inherited member this accessor reads.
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
                // The explicit cast narrows the base timestamp to the long the interface declares;
                // the setter needs no cast because long converts implicitly to the base type.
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
                // Modification time takes the same narrowing path as Ctime.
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
                // Creator and modifier ids pass through unchanged, with no conversion either way.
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
                return base.Mby;
            }
            set
            {
                base.Mby = value;
            }
        }
    }
}
