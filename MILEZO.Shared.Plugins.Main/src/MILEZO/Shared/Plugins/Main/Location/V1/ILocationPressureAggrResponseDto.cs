/*
 * Adds a decimal Avg to the aggregate base for pressure values.
 */
namespace MILEZO.Shared.Plugins.Main.Location.V1
{
    public interface ILocationPressureAggrResponseDto : ILocationAggrResponseDto
    {
        decimal Avg { get; set; }    
    }
}
