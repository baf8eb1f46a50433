using System;

namespace MILEZO.Shared.Plugins.DuckMgmt.Web.V2.Weight
{
    /// <summary>
    /// Duck Weight Request object interface.
    /// </summary>
    public interface IDuckWeightRequestDto
    {
        /// <summary>
        /// Duck Weight identifier.
        /// </summary>
        Guid? Id { get; set; }

        /// <summary>
        /// Duck Management Location relationship.
        /// </summary>
        Guid? LocationId { get; set; }

        /// <summary>
        /// Animal weight, mandatory field.
        /// </summary>
        Decimal? WeightPerAnimal { get; set; }

        /// <summary>
        /// Date of the activity tick.
        /// </summary>
        Int64? ActivityTick { get; set; }
    }
}
