/*
 * V1 weight response with non-nullable values plus FarmId and IsDeleted. The V2 response differs
 * only by adding SourceType.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V1.Weight
{
    public interface ITurkeyWeightResponseDto : IBaseResponseData
    {
        Guid Id { get; set; }

        Guid FarmId { get; set; }

        Guid LocationId { get; set; }

        Uniformity Uniformity { get; set; }
        decimal WeightPerAnimal { get; set; }

        Gender Gender { get; set; }

        long ActivityTick { get; set; }

        bool IsDeleted { get; set; }

    }
}
