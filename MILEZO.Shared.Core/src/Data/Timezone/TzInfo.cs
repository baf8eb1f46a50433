/*
 * Describes one time zone by its ids, display text and UTC offset.
 */
namespace MILEZO.Shared.Core.Data.Timezone
{
    public class TzInfo : ITzInfo
    {
        public string Id { get; set; }

        public string WindowsTzId { get; set; }

        public string Display { get; set; }

        public int UtcOffset { get; set; }

        public string UtcOffsetString { get; set; }

        public string LongDisplay
        {
            get
            {
                // Example: UtcOffsetString "UTC+01:00" and Display "Berlin" give "(UTC+01:00)
                // Berlin".
                return $"({this.UtcOffsetString}) {this.Display}";
            }
        }
    }
}
