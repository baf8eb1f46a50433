/*
 * Local record of one silo disinfection. It adds the silo, disinfectant, dosage, method, service
 * provider and activity tick to the farm model base.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Silos.Activities.Disinfections
{
    public class SiloDisinfection : BaseFarmModel
    {
		public string SiloId { get; set; }

		public string DisinfectantId { get; set; }

		public string Description { get; set; }

		public decimal? Dosage { get; set; }

		public string Method { get; set; }

		public string ServiceProviderId { get; set; }

		public string ServiceNo { get; set; }

		public long? ActivityTick { get; set; }
    }
}
