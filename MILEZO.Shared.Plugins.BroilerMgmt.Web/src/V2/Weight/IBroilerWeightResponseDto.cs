/*
 * Version 2 weight response. Uniformity and WeightPerAnimal are non-nullable here, and SourceType,
 * FarmId and IsDeleted accompany the id, location and ActivityTick.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V2.Weight
{
    public interface IBroilerWeightResponseDto : IBaseResponseData
    {
        Guid Id { get; set; }

        Guid FarmId { get; set; }

        Guid LocationId { get; set; }

        Uniformity Uniformity { get; set; }

        decimal WeightPerAnimal { get; set; }

        long ActivityTick { get; set; }

        SourceType SourceType { get; set; }

        bool IsDeleted { get; set; }
    }
}
