/*
 * Extends the shared weight request with an optional Uniformity enum value.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Production.Weight;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.Weight
{
    public interface IBroilerWeightRequestDto : IWeightRequestDto
    {
        Uniformity? Uniformity { get; set; }
    }
}
