/*
 * Response shape for a turkey batch: id, location, optional parent batch, name, number, state and
 * total dead birds.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V1.Batch
{
    public interface ITurkeyBatchResponseDto : IBaseResponseData
    {
        Guid Id { get; set; }

        Guid LocationId { get; set; }

        Guid? ParentBatchId { get; set; }

        string Name { get; set; }

        int Number { get; set; }

        BatchState BatchState { get; set; }

        int TotalDeadBirds { get; set; }
    }
}
