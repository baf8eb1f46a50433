/*
 * Version 3 weight response. WeightPerAnimal is non-nullable while UniformityPercentage stays
 * nullable, so a response may lack uniformity. Comment, SourceType, FarmId and IsDeleted are
 * included.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V3.Weight
{
    public interface IBroilerWeightResponseDto : IBaseResponseData
    {
        Guid Id { get; set; }

        Guid FarmId { get; set; }

        Guid LocationId { get; set; }

        decimal? UniformityPercentage { get; set; }

        decimal WeightPerAnimal { get; set; }

        long ActivityTick { get; set; }

        String Comment { get; set; }

        SourceType SourceType { get; set; }

        bool IsDeleted { get; set; }
    }
}
