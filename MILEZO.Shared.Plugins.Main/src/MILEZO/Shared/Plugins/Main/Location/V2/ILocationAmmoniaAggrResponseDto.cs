/*
 * Adds a decimal Avg to the string-keyed aggregate base for ammonia values.
 */
namespace MILEZO.Shared.Plugins.Main.Location.V2
{
    public interface ILocationAmmoniaAggrResponseDto : ILocationAggrResponseDto
    {
        decimal Avg { get; set; }    
    }
}
