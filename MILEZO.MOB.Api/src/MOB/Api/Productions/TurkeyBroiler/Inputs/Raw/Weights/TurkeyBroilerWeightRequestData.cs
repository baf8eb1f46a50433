/*
 * Request values for one weighing: weight per animal, uniformity as a percentage, gender,
 * location, tick and comment, each nullable so a caller can omit it.
 */
using System;
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web.V3.Weight;

namespace MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.Weights
{
    public class TurkeyBroilerWeightRequestData : BaseSyncRequestData, ITurkeyWeightRequestDto
    {
        public Guid? Id { get; set; }
        public Guid? LocationId { get; set; }
        public decimal? UniformityPercentage { get; set; }
        public decimal? WeightPerAnimal { get; set; }
        public Gender? Gender { get; set; }
        public long? ActivityTick { get; set; }
        public string Comment { get; set; }
    }
}
