/*
 * Sends a water-consumption entry: an amount, two yes/no flags each with its own comment, and a
 * general comment.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.WaterConsumption;
using MILEZO.Shared.Production.WaterConsumption;
using System;

namespace MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.WaterConsumptions
{
    public class LayerCommercialWaterConsumptionRequestData : BaseSyncRequestData, ILayerWaterConsumptionRequestDto
    {
        public Guid? Id { get; set; }
        public Guid? LocationId { get; set; }
        public decimal? TotalWaterConsumption { get; set; }
        public long? ActivityTick { get; set; }
        /// <summary>
        /// Additive and WaterTreatment are nullable here, so an unset flag stays null instead of
        /// reading as false.
        /// </summary>
        public bool? Additive { get; set; }
        public string AdditiveComment { get; set; }
        public bool? WaterTreatment { get; set; }
        public string WaterTreatmentComment { get; set; }
        public string Comment { get; set; }
    }
}
