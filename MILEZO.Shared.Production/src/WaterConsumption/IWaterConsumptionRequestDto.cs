/*
 * Request contract for a water consumption entry with one total; every member is nullable, so none
 * is contractually required.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Production.WaterConsumption
{
    public interface IWaterConsumptionRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }

        Guid? LocationId { get; set; }

        decimal? TotalWaterConsumption { get; set; }

        long? ActivityTick { get; set; }
    }
}
