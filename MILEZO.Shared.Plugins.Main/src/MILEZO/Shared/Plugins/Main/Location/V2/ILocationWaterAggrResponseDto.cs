/*
 * Adds a decimal Sum, not an Avg, to the string-keyed aggregate base for water values.
 */
namespace MILEZO.Shared.Plugins.Main.Location.V2
{
    public interface ILocationWaterAggrResponseDto : ILocationAggrResponseDto
    {
        decimal Sum { get; set; }    
    }
}
