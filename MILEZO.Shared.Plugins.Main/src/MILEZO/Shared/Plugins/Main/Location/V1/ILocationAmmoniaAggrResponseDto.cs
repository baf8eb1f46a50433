/*
 * Adds a decimal Avg to the aggregate base for ammonia values.
 */
namespace MILEZO.Shared.Plugins.Main.Location.V1
{
    public interface ILocationAmmoniaAggrResponseDto : ILocationAggrResponseDto
    {
        decimal Avg { get; set; }    
    }
}
