/*
 * Turkey water-consumption request that adds additive and water-treatment flags, each with a
 * comment, to the shared request fields.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Production.WaterConsumption;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V3.WaterConsumption {
    public interface ITurkeyWaterConsumptionRequestDto : IWaterConsumptionRequestDto {
        /// <summary>
        /// Nullable, unlike the response's plain bool, so a request can leave it unset.
        /// </summary>
        bool? Additive { get; set; }

        string AdditiveComment { get; set; }

        bool? WaterTreatment { get; set; }

        string WaterTreatmentComment { get; set; }

        string Comment { get; set; }
    }
}
