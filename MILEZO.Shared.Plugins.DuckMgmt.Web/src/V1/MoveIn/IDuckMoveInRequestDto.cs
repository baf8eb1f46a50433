using System;

namespace MILEZO.Shared.Plugins.DuckMgmt.Web.V1.MoveIn
{
    /// <summary>
    /// Version 1 move in request contract, adding the breed link that version 1 metadata marks as
    /// required.
    /// </summary>
    public interface IDuckMoveInRequestDto
    {
        /// <summary>
        /// Duck Breed relationship.
        /// </summary>
        Guid? BreedId { get; set; }
    }
}
