/*
 * A feed consumption record as returned by the server, adding farm and source type to the request
 * fields; SiloId and TotalFeedConsumption stay nullable, unlike the ids and tick.
 */
using System;
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web.V2.FeedConsumption;
using MILEZO.Shared.Production.FeedConsumption;

namespace MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.FeedConsumptions
{
    public class TurkeyBroilerFeedConsumptionResponseData : BaseResponseDto, ITurkeyFeedConsumptionResponseDto
    {
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
        public Guid LocationId { get; set; }
        public Guid? SiloId { get; set; }
        public decimal? TotalFeedConsumption { get; set; }
        public SourceType SourceType { get; set; }
        public long ActivityTick { get; set; }
        public string Comment { get; set; }

        /// <summary>
        /// IsDeleted is implemented for IFeedConsumptionResponseDto, not the turkey interface named
        /// on the class, since an explicit implementation must name the interface that declares the
        /// member; all five members forward to BaseResponseDto.
        /// </summary>
        bool IFeedConsumptionResponseDto.IsDeleted { get => base.IsDeleted; set => base.IsDeleted = value; }
        long IBaseResponseData.Ctime { get => base.Ctime; set => base.Ctime = value; }
        long IBaseResponseData.Mtime { get => base.Mtime; set => base.Mtime = value; }
        Guid IBaseResponseData.Cby { get => base.Cby; set => base.Cby = value; }
        Guid IBaseResponseData.Mby { get => base.Mby; set => base.Mby = value; }
    }
}
