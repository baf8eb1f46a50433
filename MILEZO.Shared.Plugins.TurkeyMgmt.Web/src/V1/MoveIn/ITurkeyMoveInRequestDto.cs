/*
 * V1 move-in request: the shared IMoveInRequestDto plus a nullable BreedId.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Production.MoveIn;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V1.MoveIn
{
    public interface ITurkeyMoveInRequestDto : IMoveInRequestDto
    {
        Guid? BreedId { get; set; }
    }
}
