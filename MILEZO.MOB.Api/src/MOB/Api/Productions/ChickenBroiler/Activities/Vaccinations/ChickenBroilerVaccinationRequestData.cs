/*
 * Carries one broiler vaccination from the app to the server as plain settable properties, built
 * on the sync request base and the shared request interface. It holds no logic and does no
 * validation.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.Vaccination;
using System;
using MILEZO.Shared.Production.Vaccination;

namespace MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.Vaccinations
{
    /// <summary>
    /// Outgoing vaccination. All fields are nullable, but in the response VaccineId, Dosage,
    /// DosageUnit, TreatmentDays and WaitingTime are not.
    /// </summary>
    public class ChickenBroilerVaccinationRequestData : BaseSyncRequestData, IVaccinationRequestDto
    {
        public Guid? Id { get; set; }

        public Guid? LocationId { get; set; }

        public long? ActivityTick { get; set; }

        public Guid? VaccineId { get; set; }

        /// <summary>
        /// Strings are reference types, so they can be null without a nullable marker, unlike the
        /// value-type fields around them.
        /// </summary>
        public string DeliverySlipNo { get; set; }

        /// <summary>
        /// Dosage holds only the amount; DosageUnit below supplies its unit.
        /// </summary>
        public decimal? Dosage { get; set; }

        public DosageUnit? DosageUnit { get; set; }

        public int? TreatmentDays { get; set; }

        public int? WaitingTime { get; set; }

        public string Description { get; set; }

        public string DocumentNo { get; set; }

        public RouteType? RouteType { get; set; }

        public Guid? ApplyingPersonId { get; set; }

        public Guid? VeterinarianId { get; set; }

        public string ChargeNumber { get; set; }
    }
}
