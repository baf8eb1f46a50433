using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Production.Weight;

namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.Weight
{
    /// <summary>
    /// Represents the response data for a layer weight.
    /// </summary>
    /// <remarks>
    /// This interface extends <see cref="IBaseResponseData"/> to add layer-specific properties.
    /// </remarks>
    public interface ILayerWeightResponseDto : IWeightResponseDto, IBaseResponseData
    {
        /// <summary>
        /// Stays nullable in responses because uniformity is optional on input.
        /// </summary>
        decimal? UniformityPercentage { get; set; }
        SourceType SourceType { get; set; }
        string Comment { get; set; }
    }
}
