/*
 * Timezone entry contract with Id, WindowsTzId and Display, plus UtcOffset as an int and again as
 * a string.
 */
namespace MILEZO.Shared.Core.Data.Timezone
{
    using Newtonsoft.Json;

    public interface ITzInfo
    {
        string Id { get; set; }
        string WindowsTzId { get; set; }
        string Display { get; set; }
        int UtcOffset { get; set; }
        string UtcOffsetString { get; set; }

        /// <summary>
        /// JsonIgnore tells Newtonsoft.Json to skip this get-only value when serializing and
        /// deserializing.
        /// </summary>
        [JsonIgnore]
        string LongDisplay { get; }
    }
}
