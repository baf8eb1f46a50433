/*
 * Holds one day of consumption input, where the day offset decides its slot.
 */
namespace MILEZO.Shared.Production.Wfr
{
    public class WfrRequestArg
    {
        public int DayOffset { get; set; }
        public decimal? FeedConsumptionPerAnimal { get; set; }
        public decimal? WaterConsumptionPerAnimal { get; set; }
        public int? AnimalAlive { get; set; }
    }
}
