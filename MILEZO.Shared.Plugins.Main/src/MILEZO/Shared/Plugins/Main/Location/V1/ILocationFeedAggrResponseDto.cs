/*
 * Adds a decimal Sum, rather than an Avg, to the aggregate base for feed values.
 */
namespace MILEZO.Shared.Plugins.Main.Location.V1
{
    public interface ILocationFeedAggrResponseDto : ILocationAggrResponseDto
    {
        decimal Sum { get; set; }    
    }
}
