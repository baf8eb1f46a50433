/*
 * Request values for one water consumption entry: total amount, tick, location, and two yes or no
 * flags, each with a comment, for additive and water treatment; all fields are nullable, so an
 * unset flag is null rather than false.
 */
using System;
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web.V3.WaterConsumption;

namespace MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.WaterConsumptions
{
    public class TurkeyBroilerWaterConsumptionRequestData : BaseSyncRequestData, ITurkeyWaterConsumptionRequestDto
    {
        public Guid? Id { get; set; }
        public Guid? LocationId { get; set; }
        public decimal? TotalWaterConsumption { get; set; }
        public long? ActivityTick { get; set; }
        public bool? Additive { get; set; }
        public string AdditiveComment { get; set; }
        public bool? WaterTreatment { get; set; }
        public string WaterTreatmentComment { get; set; }
        public string Comment { get; set; }
    }
}
