/*
 * Holds one turkey broiler water consumption record on top of the farm base fields: location,
 * total amount, source type, activity tick, additive and water-treatment flags each paired with a
 * free-text comment, and a general comment.
 */
using System;
using MILEZO.MOB.Data.Model;
using MILEZO.Shared.Core;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.WaterConsumptions
{
    public class TurkeyBroilerWaterConsumption : BaseFarmModel, Common.Inputs.Raw.WaterConsumptions.IWaterConsumption
    {
        public string LocationId { get; set; }
        public decimal? TotalWaterConsumption { get; set; }
        [Obsolete]
        public int? MeasurementType { get; set; }
        public int? SourceType { get; set; }
        public long? ActivityTick { get; set; }
        public bool? Additive { get; set; }
        public string AdditiveComment { get; set; }
        public bool? WaterTreatment { get; set; }
        public string WaterTreatmentComment { get; set; }
        public string Comment { get; set; }
    }
}
