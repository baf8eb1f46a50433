/*
 * Declares the current batch day and bird count for one named location of a farm.
 */
using System;

namespace MILEZO.Shared.Plugins.ProductionMgmt.Web.V1.Dashboard
{
    public interface IBatchDayResponseDto
    {
        Guid FarmId { get; set; }
        Guid LocationId { get; set; }
        string LocationName { get; set; }
        int CurrentBatchDay { get; set; }
        int NumberOfBirds { get; set; }
    }
}
