/*
 * Adds a decimal Avg to the aggregate base for CO2 values.
 */
namespace MILEZO.Shared.Plugins.Main.Location.V1
{
    public interface ILocationCO2AggrResponseDto : ILocationAggrResponseDto
    {
        decimal Avg { get; set; }   
    }
}
