/*
 * Request body for a water-consumption entry. Alongside the total, it carries two flag-and-comment
 * pairs, one for additives and one for water treatment, plus a general comment.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.DuckMgmt.Web.V3.WaterConsumption;
using System;

namespace MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.WaterConsumptions
{
    public class DuckBroilerWaterConsumptionRequestData : BaseSyncRequestData, IDuckWaterConsumptionRequestDto
    {
        public Guid? Id { get; set; }
        public Guid? LocationId { get; set; }
        public decimal? TotalWaterConsumption { get; set; }
        public long? ActivityTick { get; set; }
        /// <summary>
        /// Additive and WaterTreatment are nullable here, so a request can leave them unset. Their
        /// comments are separate strings that this class does not check against the flags.
        /// </summary>
        public bool? Additive { get; set; }
        public string AdditiveComment { get; set; }
        public bool? WaterTreatment { get; set; }
        public string WaterTreatmentComment { get; set; }
        public string Comment { get; set; }
    }
}
