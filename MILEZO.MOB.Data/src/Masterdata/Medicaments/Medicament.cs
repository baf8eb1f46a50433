/*
 * Local medicament record that adds name, description and optional dosage, unit, waiting and
 * treatment values to the farm model base.
 */
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Masterdata.Medicaments
{
    public class Medicament : BaseFarmModel
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public decimal? Dosage { get; set; }

        /// <summary>
        /// Stores the shared DosageUnit enum as its int value; both API mappers cast across it.
        /// </summary>
        public int? DosageUnit { get; set; }

        public int? WaitingTime { get; set; }

        public int? TreatmentDays { get; set; }
    }
}
