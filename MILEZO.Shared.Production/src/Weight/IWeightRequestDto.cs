/*
 * Request contract for a per-animal weight entry on a location; every member is nullable.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Production.Weight
{
    public interface IWeightRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }

        Guid? LocationId { get; set; }

        decimal? WeightPerAnimal { get; set; }

        long? ActivityTick { get; set; }
    }
}
