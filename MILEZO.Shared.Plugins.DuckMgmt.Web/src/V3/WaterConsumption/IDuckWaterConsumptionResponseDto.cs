using System;

namespace MILEZO.Shared.Plugins.DuckMgmt.Web.V3.WaterConsumption
{
    /// <summary>
    /// Version 3 water consumption response contract. The flags are non-nullable here, so a stored
    /// record always reports true or false.
    /// </summary>
    public interface IDuckWaterConsumptionResponseDto
    {
        /// <summary>
        /// Flag indicating if additive is applicable.
        /// </summary>
        Boolean Additive { get; set; }

        /// <summary>
        /// Free text comment for additive section.
        /// </summary>
        String AdditiveComment { get; set; }

        /// <summary>
        /// Flag indicating if water treatment is applicable.
        /// </summary>
        Boolean WaterTreatment { get; set; }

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
