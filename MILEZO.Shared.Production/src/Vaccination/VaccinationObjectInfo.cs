/*
 * Lists the validation rules for each field of a vaccination record, using the same fields, ranges
 * and lengths as the treatment rules but with a vaccine instead of a medicament. Each property
 * builds a fresh metadata instance on every read, and any of them can be overridden by a subclass
 * because all are virtual.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Production.Vaccination
{
    public class VaccinationObjectInfo
    {
        public virtual ObjectPropMetadata LocationId => new ObjectPropMetadata(mandatory: true);
        public virtual TickPropMetadata ActivityTick => new TickPropMetadata(mandatory: true);

        public virtual ObjectPropMetadata VaccineId => new ObjectPropMetadata(mandatory: true);
        public virtual StringPropMetadata DeliverySlipNo => new StringPropMetadata(mandatory: false, maxLength: 20);
        public virtual NumericPropMetadata Dosage => new NumericPropMetadata(mandatory: true, minValue: 0, maxValue: 2000);
        public virtual ObjectPropMetadata DosageUnit => new ObjectPropMetadata(mandatory: true);
        /// <summary>
        /// Read as seconds, the upper bound is 9999 days (9999 × 86400 = 863913600), and zero means
        /// no waiting time.
        /// </summary>
        public virtual NumericPropMetadata WaitingTime => new NumericPropMetadata(mandatory: true, minValue: 0, maxValue: 863913600); //First 0 second then maximum days
        /// <summary>
        /// Read as seconds, this ranges from one day (86400) to 365 days (31536000).
        /// </summary>
        public virtual NumericPropMetadata TreatmentDays => new NumericPropMetadata(mandatory: true, minValue: 86400, maxValue: 31536000);
        public virtual StringPropMetadata Description => new StringPropMetadata(mandatory: false, maxLength: 250);
        public virtual StringPropMetadata DocumentNo => new StringPropMetadata(mandatory: false, maxLength: 100);
        public virtual ObjectPropMetadata RouteType => new ObjectPropMetadata(mandatory: false);
        public virtual ObjectPropMetadata ApplyingPersonId => new ObjectPropMetadata(mandatory: false);
        public virtual ObjectPropMetadata VeterinarianId => new ObjectPropMetadata(mandatory:false);
        public virtual StringPropMetadata ChargeNumber => new StringPropMetadata(mandatory: false, maxLength: 20);
    }
}
