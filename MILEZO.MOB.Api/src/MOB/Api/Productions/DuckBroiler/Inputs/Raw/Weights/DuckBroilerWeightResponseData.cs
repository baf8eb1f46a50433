/*
 * Response for a duck weighing entry. The deletion flag and audit fields forward to the properties
 * inherited from BaseResponseDto, so the duck weight interface, IBaseResponseData and the base
 * type share one value for each.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.DuckMgmt.Web.V3.Weight;
using System;

namespace MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.Weights
{
    public class DuckBroilerWeightResponseData : BaseResponseDto, IDuckWeightResponseDto, IBaseResponseData
    {
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
        public Guid LocationId { get; set; }
        public decimal? UniformityPercentage { get; set; }
        /// <summary>
        /// WeightPerAnimal is non-nullable here although the request allows null, while
        /// UniformityPercentage stays nullable on both sides.
        /// </summary>
        public decimal WeightPerAnimal { get; set; }
        public SourceType SourceType { get; set; }
        public long ActivityTick { get; set; }
        public string Comment { get; set; }

        /// <summary>
        /// Forwards the duck weight interface's IsDeleted to the inherited flag.
        /// </summary>
        bool IDuckWeightResponseDto.IsDeleted
        {
            get => IsDeleted;
            set => IsDeleted = value;
        }

        /// <summary>
        /// Ctime, Mtime, Cby and Mby are explicit IBaseResponseData members that read and write the
        /// inherited same-named properties.
        /// </summary>
        long IBaseResponseData.Ctime
        {
            get => Ctime;
            set => Ctime = value;
        }

        long IBaseResponseData.Mtime
        {
            get => Mtime;
            set => Mtime = value;
        }

        Guid IBaseResponseData.Cby
        {
            get => Cby;
            set => Cby = value;
        }

        Guid IBaseResponseData.Mby
        {
            get => Mby;
            set => Mby = value;
        }
    }
}
