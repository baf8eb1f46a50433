/*
 * A turkey weight record as returned by the server, adding farm and source type to the request
 * fields.
 */
using System;
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web.V3.Weight;

namespace MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.Weights
{
    public class TurkeyBroilerWeightResponseData : BaseResponseDto, ITurkeyWeightResponseDto
    {
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
        public Guid LocationId { get; set; }
        public decimal? UniformityPercentage { get; set; }
        /// <summary>
        /// WeightPerAnimal and Gender are non-nullable here, unlike in the request, so every
        /// returned record carries both, while UniformityPercentage may still be null.
        /// </summary>
        public decimal WeightPerAnimal { get; set; }
        public Gender Gender{ get; set; }
        public SourceType SourceType { get; set; }
        public long ActivityTick { get; set; }
        public string Comment { get; set; }

        /// <summary>
        /// These forward to BaseResponseDto, sharing its deletion and audit values.
        /// </summary>
        bool ITurkeyWeightResponseDto.IsDeleted { get => base.IsDeleted; set => base.IsDeleted = value; }
        long IBaseResponseData.Ctime { get => base.Ctime; set => base.Ctime = value; }
        long IBaseResponseData.Mtime { get => base.Mtime; set => base.Mtime = value; }
        Guid IBaseResponseData.Cby { get => base.Cby; set => base.Cby = value; }
        Guid IBaseResponseData.Mby { get => base.Mby; set => base.Mby = value; }
    }
}
