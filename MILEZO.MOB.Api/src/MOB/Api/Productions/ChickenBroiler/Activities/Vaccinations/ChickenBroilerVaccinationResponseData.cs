/*
 * Holds one vaccination as returned by the server, built on the shared response base and the
 * shared response interface. Unlike the request, it adds FarmId and makes the core values
 * non-nullable.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.Vaccination;
using System;
using MILEZO.Shared.Production.Vaccination;

namespace MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.Vaccinations
{
    /// <summary>
    /// Vaccination from the server. Value-type fields that were null when sent come back as their
    /// defaults, for example 0 or Guid.Empty.
    /// </summary>
    public class ChickenBroilerVaccinationResponseData : BaseResponseDto, IVaccinationResponseDto
    {
        public Guid Id { get; set; }

        /// <summary>
        /// FarmId has no counterpart in the request type, so the client cannot send it through that
        /// type.
        /// </summary>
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
        /// RouteType, ApplyingPersonId and VeterinarianId stay nullable on both sides, so a null
        /// sent for them can come back as null rather than a default.
        /// </summary>
        public RouteType? RouteType { get; set; }

        public Guid? ApplyingPersonId { get; set; }

        public Guid? VeterinarianId { get; set; }

        public string ChargeNumber { get; set; }
    }
}
