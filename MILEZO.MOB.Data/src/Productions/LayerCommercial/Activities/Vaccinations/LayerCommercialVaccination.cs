/*
 * Holds one vaccination given on a layer farm, as stored on the device. Its fields match the
 * treatment model, except that it names a vaccine instead of a medicament. Ids are strings and
 * dosage unit and route are nullable numbers. The API mappers turn these into GUIDs and enum
 * values and back again.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Productions.Common;
using MILEZO.MOB.Data.Productions.Common.Activities.Vaccinations;
using MILEZO.Shared.Production.Vaccination;
using MILEZO.MOB.Data.Productions.Common.Activities.Vaccinations.Properties;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Activities.Vaccinations
{
    public class LayerCommercialVaccination : BaseFarmModel, IVaccination
    {
        public string LocationId { get; set; }
        public long? ActivityTick { get; set; }
        public string VaccineId { get; set; }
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
