using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Production.Weight;

namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.Weight
{
    /// <summary>
    /// Represents the request data required to create/update a layer weight.
    /// </summary>
    /// <remarks>
    /// This interface extends <see cref="IWeightRequestDto"/> and <see cref="IBaseSyncRequestData"/> to add layer-specific properties.
    /// </remarks>
    public interface ILayerWeightRequestDto : IWeightRequestDto, IBaseSyncRequestData
    {
        /// <summary>
        /// Fraction from 0 to 1, checked by the layer weight metadata.
        /// </summary>
        decimal? UniformityPercentage { get; set; }
        string Comment { get; set; }
    }
}
