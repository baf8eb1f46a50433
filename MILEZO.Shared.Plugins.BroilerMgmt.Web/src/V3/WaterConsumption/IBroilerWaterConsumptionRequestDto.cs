/*
 * Extends the shared water consumption request with optional additive and water-treatment flags,
 * each paired with its own comment, plus a general Comment.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Production.WaterConsumption;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V3.WaterConsumption
{
    public interface IBroilerWaterConsumptionRequestDto : IWaterConsumptionRequestDto
    {
        bool? Additive { get; set; }

        String AdditiveComment { get; set; }

        bool? WaterTreatment { get; set; }

        String WaterTreatmentComment { get; set; }

        String Comment { get; set; }
    }
}
