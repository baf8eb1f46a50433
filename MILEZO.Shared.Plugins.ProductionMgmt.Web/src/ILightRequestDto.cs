/*
 * Declares an incoming light schedule entry, extending IBaseSyncRequestData. Every own member is
 * nullable, so a request may leave any of them out.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.ProductionMgmt.Web.V1
{
    public interface ILightRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }
        Guid? LocationId { get; set; }
        Guid? MoveInId { get; set; }
        int? Batchday { get; set; }
        int? StartTime { get; set; }
        int? EndTime { get; set; }
        int? Intensity { get; set; }
    }
}
