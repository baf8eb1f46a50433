using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.MOB.Api.Masterdata.CleaningSubstances
{
    /// <summary>
    /// Cleaning substance record for a single farm, holding only a name and description beyond the
    /// base fields.
    /// </summary>
    public class CleaningSubstanceResponseData : BaseResponseDto
    {
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
