using System;
using System.Collections.Generic;

namespace MILEZO.Shared.Plugins.DuckMgmt.Web.V2.DeadAnimal
{
    /// <summary>
    /// Duck Dead Animal response object interface.
    /// </summary>
    /// <typeparam name="T">Field or value type.</typeparam>
    public interface IDuckDeadAnimalResponseDto<T> where T : IDuckDeadAnimalValue
    {
        /// <summary>
        /// Duck Dead Animal identifier.
        /// </summary>
        Guid Id { get; set; }

        /// <summary>
        /// Duck Farm identifier.
        /// </summary>
        Guid FarmId { get; set; }

        /// <summary>
        /// Duck Management Location relationship.
        /// </summary>
        Guid LocationId { get; set; }

        /// <summary>
        /// Move In relationship.
        /// </summary>
        Guid MoveInId { get; set; }

        /// <summary>
        /// Activity date tick.
        /// </summary>
        Int64 ActivityTick { get; set; }

        /// <summary>
        /// Field or value collection.
        /// </summary>
        IEnumerable<T> Items { get; set; }

        /// <summary>
        /// Active indicator.
        /// </summary>
        Boolean IsDeleted { get; set; }
    }
}
