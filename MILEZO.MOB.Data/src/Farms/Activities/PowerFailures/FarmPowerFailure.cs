/*
 * Local power-failure record adding a nullable activity tick and a description to the base farm
 * model.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Farms.Activities.PowerFailures
{
    public class FarmPowerFailure : BaseFarmModel
    {
        public long? ActivityTick { get; set; }
        public string Description { get; set; }

        public FarmPowerFailure()
        {
        }
    }
}
