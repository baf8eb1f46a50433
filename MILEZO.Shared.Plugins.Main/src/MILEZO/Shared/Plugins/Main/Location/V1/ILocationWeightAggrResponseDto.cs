/*
 * Adds a decimal Avg to the aggregate base for weight values.
 */
namespace MILEZO.Shared.Plugins.Main.Location.V1
{
    public interface ILocationWeightAggrResponseDto : ILocationAggrResponseDto
    {
        decimal Avg { get; set; }    
    }
}
