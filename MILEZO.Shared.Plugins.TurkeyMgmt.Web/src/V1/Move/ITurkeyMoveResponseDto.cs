/*
 * V1 move response: the shared IMoveResponseDto plus a non-nullable Gender.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Production.Move;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V1.Move
{
    public interface ITurkeyMoveResponseDto : IMoveResponseDto
    {
        Gender Gender { get; set; }
    }
}
