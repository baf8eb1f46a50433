/*
 * Local power-failure-style record for a hardware issue: a nullable activity tick and a free-text
 * description on top of the base farm model.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Farms.Activities.HardwareIssues
{
    public class FarmHardwareIssue : BaseFarmModel
    {
        public long? ActivityTick { get; set; }
        public string Description { get; set; }

        public FarmHardwareIssue()
        {
        }
    }
}
