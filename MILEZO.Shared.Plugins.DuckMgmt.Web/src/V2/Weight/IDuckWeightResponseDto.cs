using System;

namespace MILEZO.Shared.Plugins.DuckMgmt.Web.V2.Weight
{
    /// <summary>
    /// Duck Weight Response object interface.
    /// </summary>
    public interface IDuckWeightResponseDto
    {
        /// <summary>
        /// Duck Weight identifier.
        /// </summary>
        Guid Id { get; set; }

        /// <summary>
        /// Duck Farm identifier.
        /// </summary>
        Guid FarmId { get; set; }

        /// <summary>
        /// Duck Farm Location relationship.
        /// </summary>
        Guid LocationId { get; set; }

        /// <summary>
        /// Animal weight.
        /// </summary>
        Decimal WeightPerAnimal { get; set; }

        /// <summary>
        /// Date of the activity tick.
        /// </summary>
        Int64 ActivityTick { get; set; }

        /// <summary>
        /// Active flag.
        /// </summary>
        Boolean IsDeleted { get; set; }
    }
}
