/*
 * Returns a stored water-consumption entry with FarmId and SourceType added; the amount stays
 * nullable while both flags become plain bool.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.WaterConsumption;
using MILEZO.Shared.Production.WaterConsumption;
using System;

namespace MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.WaterConsumptions
{
    public class LayerCommercialWaterConsumptionResponseData : BaseResponseDto, ILayerWaterConsumptionResponseDto
    {
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
        public Guid LocationId { get; set; }
        public decimal? TotalWaterConsumption { get; set; }
        public SourceType SourceType { get; set; }
        public long ActivityTick { get; set; }
        /// <summary>
        /// Because Additive and WaterTreatment are non-nullable here, a flag never set reads as
        /// false; AdditiveComment and WaterTreatmentComment are separate strings, and nothing in
        /// this class links them to their flags.
        /// </summary>
        public bool Additive { get; set; }
        public string AdditiveComment { get; set; }
        public bool WaterTreatment { get; set; }
        public string WaterTreatmentComment { get; set; }
        public string Comment { get; set; }
    }
}
