using System;

namespace MILEZO.Shared.Plugins.DuckMgmt.Web.V3.WaterConsumption
{
    /// <summary>
    /// Version 3 water consumption request contract. The flags are nullable so an omitted flag can
    /// be told apart from an explicit false.
    /// </summary>
    public interface IDuckWaterConsumptionRequestDto
    {
        /// <summary>
        /// Flag indicating if additive is applicable.
        /// </summary>
        Boolean? Additive { get; set; }

        /// <summary>
        /// Free text comment for additive section.
        /// </summary>
        String AdditiveComment { get; set; }

        /// <summary>
        /// Flag indicating if water treatment is applicable.
        /// </summary>
        Boolean? WaterTreatment { get; set; }

        /// <summary>
        /// Free text comment for water treatment section.
        /// </summary>
        String WaterTreatmentComment { get; set; }

        /// <summary>
        /// Free text.
        /// </summary>
        String Comment { get; set; }
    }
}
