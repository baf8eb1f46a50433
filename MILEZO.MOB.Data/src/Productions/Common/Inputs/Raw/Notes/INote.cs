/*
 * A daily free-text note attached to a location and a tick.
 */
namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Notes
{
    public interface INote : IProductionDailyInputModel
    {
        string Note { get; set; }
    }
}
