/*
 * Holds one treatment given on a layer farm, as stored on the device. It records where and when it
 * was given, which medicament was used, and the dosage and route. It also keeps the treatment days
 * and waiting time, who applied or prescribed it, and the slip and document references. Ids are
 * kept as strings, and dosage unit and route as nullable numbers.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Productions.Common;
using MILEZO.MOB.Data.Productions.Common.Activities.Vaccinations;
using MILEZO.Shared.Production.Vaccination;
using MILEZO.MOB.Data.Productions.Common.Activities.Vaccinations.Properties;
using MILEZO.MOB.Data.Productions.Common.Activities.Treatments;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Activities.Treatments
{
    public class LayerCommercialTreatment : BaseFarmModel, ITreatment
    {
        public string LocationId { get; set; }
        public long? ActivityTick { get; set; }
        public string MedicamentId { get; set; }
        public string DeliverySlipNo { get; set; }
        public decimal? Dosage { get; set; }
        public int? DosageUnit { get; set; }
        public int? TreatmentDays { get; set; }
        public int? WaitingTime { get; set; }
        public string Description { get; set; }
        public string DocumentNo { get; set; }
        public int? RouteType { get; set; }
        public string ApplyingPersonId { get; set; }
        public string VeterinarianId { get; set; }
        public string ChargeNumber { get; set; }
    }
}
