/*
 * Carries one feed-consumption record as the server returns it. Its deletion flag and audit values
 * are reached through explicit interface members that read and write the inherited IsDeleted,
 * Ctime, Mtime, Cby and Mby, so each value has one backing store.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.DuckMgmt.Web.V2.FeedConsumption;
using MILEZO.Shared.Production.FeedConsumption;
using System;

namespace MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.FeedConsumptions
{
    /// <summary>
    /// Feed response. Both SiloId and TotalFeedConsumption may be null.
    /// </summary>
    public class DuckBroilerFeedConsumptionResponseData : BaseResponseDto, IDuckFeedConsumptionResponseDto, IFeedConsumptionResponseDto
    {
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
        public Guid LocationId { get; set; }
        public Guid? SiloId { get; set; }
        /// <summary>
        /// Nullable, so a total that was never sent stays distinct from a recorded 0.
        /// </summary>
        public decimal? TotalFeedConsumption { get; set; }
        public SourceType SourceType { get; set; }
        /// <summary>
        /// Non-nullable, so a record without a tick reads back as 0.
        /// </summary>
        public long ActivityTick { get; set; }
        public string Comment { get; set; }

        /// <summary>
        /// Forwards the feed interface's deletion flag to the base.
        /// </summary>
        bool IFeedConsumptionResponseDto.IsDeleted
        {
            // Reading through IFeedConsumptionResponseDto gives the same value as IsDeleted on the
            // class, because no separate field exists.
            get => IsDeleted;
            set => IsDeleted = value;
        }

        /// <summary>
        /// Audit fields are forwarded to BaseResponseDto.
        /// </summary>
        long IBaseResponseData.Ctime
        {
            get => Ctime;
            set => Ctime = value;
        }

        long IBaseResponseData.Mtime
        {
            get => Mtime;
            set => Mtime = value;
        }

        /// <summary>
        /// Cby and Mby are Guids, so an unset author reads as Guid.Empty rather than null.
        /// </summary>
        Guid IBaseResponseData.Cby
        {
            get => Cby;
            set => Cby = value;
        }

        Guid IBaseResponseData.Mby
        {
            get => Mby;
            set => Mby = value;
        }
    }
}
