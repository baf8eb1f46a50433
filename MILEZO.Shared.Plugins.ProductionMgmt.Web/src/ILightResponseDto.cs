/*
 * Declares a stored light schedule entry, extending IBaseResponseData. Unlike the request, every
 * value is required, and it adds FarmId, SourceType and IsDeleted.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.Shared.Plugins.ProductionMgmt.Web.V1
{
    public interface ILightResponseDto : IBaseResponseData
    {
        Guid Id { get; set; }
        Guid FarmId { get; set; }
        Guid LocationId { get; set; }
        Guid MoveInId { get; set; }
        int Batchday { get; set; }
        int StartTime { get; set; }
        int EndTime { get; set; }
        int Intensity { get; set; }
        SourceType SourceType { get; set; }
        /// <summary>
        /// Lets a response report a deleted entry as a flag rather than omitting it.
        /// </summary>
        bool IsDeleted { get; set; }
    }
}
