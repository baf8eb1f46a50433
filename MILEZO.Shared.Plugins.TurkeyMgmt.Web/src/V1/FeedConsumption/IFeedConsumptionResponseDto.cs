/*
 * Feed consumption as returned to V1 clients, with FarmId and IsDeleted added. SiloId and both
 * consumption amounts stay nullable.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V1.FeedConsumption
{
    public interface IFeedConsumptionResponseDto : IBaseResponseData
    {
        Guid Id { get; set; }

        Guid FarmId { get; set; }

        Guid LocationId { get; set; }

        Guid? SiloId { get; set; }

        decimal? FeedConsumptionPerAnimal { get; set; }

        decimal? TotalFeedConsumption { get; set; }

        Gender Gender { get; set; }

        long ActivityTick { get; set; }

        bool IsDeleted { get; set; }
    }
}
