/*
 * Describes a vaccine as metadata for a farm reference, a name, a description, a dosage with its
 * unit reference, and two numeric periods.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Vaccine
{
    public class VaccineObjectInfo
    {
        public virtual ObjectPropMetadata FarmId => new ObjectPropMetadata(true);

        public virtual StringPropMetadata Name => new StringPropMetadata(true, 100);

        public virtual StringPropMetadata Description => new StringPropMetadata(false, 250);

        public virtual NumericPropMetadata Dosage
            => new NumericPropMetadata(false, 0, 100000);

        public virtual ObjectPropMetadata DosageUnit => new ObjectPropMetadata(false);

        /// <summary>
        /// WaitingTime passes bounds of 0 and 863913600.
        /// </summary>
        public virtual NumericPropMetadata WaitingTime
            => new NumericPropMetadata(false, 0, 863913600);

        /// <summary>
        /// TreatmentDays is the only numeric entry in this document whose lower bound is not 0. Its
        /// bounds are 86400 and 31536000.
        /// </summary>
        public virtual NumericPropMetadata TreatmentDays
            => new NumericPropMetadata(false, 86400, 31536000);
    }
}
