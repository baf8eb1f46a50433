/*
 * Extends the shared weight response with a non-nullable Uniformity enum value.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Production.Weight;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.Weight
{
    public interface IBroilerWeightResponseDto : IWeightResponseDto
    {
        Uniformity Uniformity { get; set; }
    }
}
