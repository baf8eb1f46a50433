/*
 * Local cleaning substance model; it adds a name and description to the farm model base.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Masterdata.CleaningSubstances
{
    public class CleaningSubstance : BaseFarmModel
    {
        public string Name { get; set; }
        public string Description { get; set; }

        public CleaningSubstance() : base() { }
    }
}
