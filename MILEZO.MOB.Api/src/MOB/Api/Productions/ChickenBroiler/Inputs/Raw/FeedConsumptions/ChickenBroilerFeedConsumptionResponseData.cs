/*
 * Response shape for a feed consumption record on BaseResponseDto. Id, FarmId, LocationId and
 * ActivityTick are non-nullable, SiloId and TotalFeedConsumption are nullable, and SourceType
 * appears only on this response side.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.BroilerMgmt.Web.V2.FeedConsumption;
using System;

namespace MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.FeedConsumptions
{
    public class ChickenBroilerFeedConsumptionResponseData : BaseResponseDto, IBroilerFeedConsumptionResponseDto
    {
        public Guid Id { get; set; }

        public Guid FarmId { get; set; }

        public Guid LocationId { get; set; }

        public Guid? SiloId { get; set; }

        public decimal? TotalFeedConsumption { get; set; }

        public SourceType SourceType { get; set; }

        public long ActivityTick { get; set; }

        public string Comment { get; set; }
    }
}
