/*
 * Turkey water-consumption data returned to clients, extending the shared response with a source
 * type, additive and treatment flags, and comments.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Production.WaterConsumption;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V3.WaterConsumption {
    public interface ITurkeyWaterConsumptionResponseDto : IWaterConsumptionResponseDto {
        SourceType SourceType { get; set; }

        /// <summary>
        /// Always set here, while the request contract allows null.
        /// </summary>
        bool Additive { get; set; }

        string AdditiveComment { get; set; }

        bool WaterTreatment { get; set; }

        string WaterTreatmentComment { get; set; }

        string Comment { get; set; }
    }
}
