/*
 * V2 weight response with non-nullable values plus FarmId, SourceType and IsDeleted. It is a
 * superset of the V1 response but does not derive from it.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V2.Weight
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

        SourceType SourceType { get; set; }

        bool IsDeleted { get; set; }

    }
}
