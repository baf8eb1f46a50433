/*
 * Local alarm record for a farm, holding the alarm's time as ticks and a description.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Farms.Activities.Alarms
{
    public class FarmAlarm : BaseFarmModel
    {
        public long? ActivityTick { get; set; }
        public string Description { get; set; }

        public FarmAlarm()
        {
        }
    }
}
