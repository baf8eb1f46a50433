/*
 * V1 request field for per-animal water consumption, which is nullable because its metadata is
 * optional.
 */
using System;

namespace MILEZO.Shared.Plugins.DuckMgmt.Web.V1.WaterConsumption
{
    public interface IDuckWaterConsumptionRequestDto
    {
        Decimal? WaterConsumptionPerAnimal { get; set; }
    }
}
