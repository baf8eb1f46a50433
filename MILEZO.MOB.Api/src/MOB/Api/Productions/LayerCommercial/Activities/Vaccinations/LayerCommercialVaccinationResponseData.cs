/*
 * Holds a vaccination record as returned, mirroring the request fields but adding FarmId and
 * making most values non-nullable, so those cannot be null and an unset one holds its type
 * default.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.Vaccination;
using MILEZO.Shared.Production.Vaccination;
using System;

namespace MILEZO.MOB.Api.Productions.LayerCommercial.Activities.Vaccinations
{
    public class LayerCommercialVaccinationResponseData : BaseResponseDto, IVaccinationResponseDto
    {
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
        public Guid LocationId { get; set; }
        public long ActivityTick { get; set; }
        public Guid VaccineId { get; set; }
        public string DeliverySlipNo { get; set; }
        public decimal Dosage { get; set; }
        public DosageUnit DosageUnit { get; set; }
        public int TreatmentDays { get; set; }
        public int WaitingTime { get; set; }
        public string Description { get; set; }
        public string DocumentNo { get; set; }
        /// <summary>
        /// RouteType and the two person ids stay nullable here as in the request, so a returned
        /// record may lack them.
        /// </summary>
        public RouteType? RouteType { get; set; }
        public Guid? ApplyingPersonId { get; set; }
        public Guid? VeterinarianId { get; set; }
        public string ChargeNumber { get; set; }
    }
}
