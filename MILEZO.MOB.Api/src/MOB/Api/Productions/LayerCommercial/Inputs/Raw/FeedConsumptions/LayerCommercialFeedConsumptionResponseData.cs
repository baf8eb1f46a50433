/*
 * Returns a stored feed-consumption entry with FarmId and SourceType added; Id, LocationId and
 * ActivityTick become non-nullable while SiloId stays nullable.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.FeedConsumption;
using MILEZO.Shared.Production.FeedConsumption;
using System;

namespace MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.FeedConsumptions
{
    public class LayerCommercialFeedConsumptionResponseData : BaseResponseDto, ILayerFeedConsumptionResponseDto
    {
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
        public Guid LocationId { get; set; }
        public Guid? SiloId { get; set; }
        /// <summary>
        /// TotalFeedConsumption is nullable even here, so a returned entry may carry no amount at
        /// all.
        /// </summary>
        public decimal? TotalFeedConsumption { get; set; }
        public SourceType SourceType { get; set; }
        public long ActivityTick { get; set; }
        public string Comment { get; set; }
    }
}
