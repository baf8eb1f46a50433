/*
 * Timezone response contract with Id, WindowsTzId, an integer UtcOffset and long and short display
 * names.
 */
namespace MILEZO.Shared.Core.Data.Timezone
{
    public interface ITimezoneResponseData
    {
        string Id { get; set; }
        string WindowsTzId { get; set; }
        int UtcOffset { get; set; }
        string LongDisplayName { get; set; }
        string ShortDisplayName { get; set; }
    }
}
