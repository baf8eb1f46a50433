/*
 * Holds one day of the ratio series, whose values stay null when no input exists for that day.
 */
namespace MILEZO.Shared.Production.Wfr
{
    public class WfrData
    {
        public int DayOffset { get; set; }
        public decimal? Wfr { get; set; }
        public decimal? FeedPerAnimal { get; set; }
        public decimal? WaterPerAnimal { get; set; }
        public int? AnimalAlive { get; set; }
    }
}
