using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Production.Vaccination
{
    /// <summary>
    /// Field rules for vaccination records; the ranges match those used for treatment records.
    /// </summary>
    public class VaccinationObjectInfo
    {
        public virtual ObjectPropMetadata LocationId => new ObjectPropMetadata(deflt: true);
        public virtual TickPropMetadata ActivityTick => new TickPropMetadata(deflt: true);

        public virtual ObjectPropMetadata VaccineId => new ObjectPropMetadata(deflt: true);
        public virtual StringPropMetadata DeliverySlipNo => new StringPropMetadata(stringLength: 20);
        /// <summary>
        /// Dosage must lie between 0 and 2000 inclusive.
        /// </summary>
        public virtual NumericPropMetadata Dosage => new NumericPropMetadata(deflt: true, min: 0, max: 2000);
        public virtual ObjectPropMetadata DosageUnit => new ObjectPropMetadata(deflt: true);
        /// <summary>
        /// Measured in seconds; 863913600 seconds is 9999 days of 86400 seconds.
        /// </summary>
        public virtual NumericPropMetadata WaitingTime => new NumericPropMetadata(deflt: true, min:0, max:863913600); //First 0 second then maximum days
        /// <summary>
        /// Measured in seconds, from one day (86400) up to 365 days (31536000).
        /// </summary>
        public virtual NumericPropMetadata TreatmentDays => new NumericPropMetadata(deflt: true, min:86400, max: 31536000);
        public virtual StringPropMetadata Description => new StringPropMetadata(stringLength: 250);
        public virtual StringPropMetadata DocumentNo => new StringPropMetadata(stringLength: 100);
        /// <summary>
        /// RouteType, ApplyingPersonId and VeterinarianId are the only id fields declared with
        /// deflt false.
        /// </summary>
        public virtual ObjectPropMetadata RouteType => new ObjectPropMetadata(deflt: false);
        public virtual ObjectPropMetadata ApplyingPersonId => new ObjectPropMetadata(deflt: false);
        public virtual ObjectPropMetadata VeterinarianId => new ObjectPropMetadata(deflt:false);
        public virtual StringPropMetadata ChargeNumber => new StringPropMetadata(stringLength: 20);
    }
}
