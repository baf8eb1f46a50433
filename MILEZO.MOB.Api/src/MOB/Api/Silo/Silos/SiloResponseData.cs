/*
 * Response model for a silo, with capacity and fill figures, a feed forecast and timestamps.
 * Several values that are optional on the request are required here: FarmId and Priority. The
 * time-like values LastFeedDelivery, EmptyForecast and LastSetFillLevel are nullable longs. As in
 * the other response models, the deleted flag and audit fields are explicit interface members
 * forwarding to BaseResponseDto.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.Silo.V1;
using System;

namespace MILEZO.MOB.Api.Silo.Silos
{
    public class SiloResponseData : BaseResponseDto, ISiloResponseData
    {
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
        public string Name { get; set; }
        public Guid? ComponentId { get; set; }
        public decimal? Capacity { get; set; }
        public decimal? FillLevel { get; set; }
        public decimal? WarningAmount { get; set; }
        public int Priority { get; set; }
        public decimal? FeedUnloadToday { get; set; }
        public long? LastFeedDelivery { get; set; }
        public long? EmptyForecast { get; set; }
        public long? LastSetFillLevel { get; set; }
        public Guid? DeviceId { get; set; }

        bool ISiloResponseData.IsDeleted
        {
            get => base.IsDeleted;
            set => base.IsDeleted = value;
        }

        long IBaseResponseData.Ctime
        {
            get => base.Ctime;
            set => base.Ctime = value;
        }

        long IBaseResponseData.Mtime
        {
            get => base.Mtime;
            set => base.Mtime = value;
        }

        Guid IBaseResponseData.Cby
        {
            get => base.Cby;
            set => base.Cby = value;
        }

        Guid IBaseResponseData.Mby
        {
            get => base.Mby;
            set => base.Mby = value;
        }
    }
}
