/*
 * Version 3 water consumption response. The additive and water-treatment flags become non-nullable
 * bools, each still paired with its comment, and a general Comment and SourceType are added.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Production.WaterConsumption;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V3.WaterConsumption
{
    public interface IBroilerWaterConsumptionResponseDto : IWaterConsumptionResponseDto
    {
        SourceType SourceType { get; set; }

        bool Additive { get; set; }

        String AdditiveComment { get; set; }

        bool WaterTreatment { get; set; }

        String WaterTreatmentComment { get; set; }

        String Comment { get; set; }
    }
}
