/*
 * V1 move request: the shared IMoveRequestDto plus a nullable Gender.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Production.Move;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V1.Move
{
    public interface ITurkeyMoveRequestDto : IMoveRequestDto
    {
        Gender? Gender { get; set; }
    }
}
