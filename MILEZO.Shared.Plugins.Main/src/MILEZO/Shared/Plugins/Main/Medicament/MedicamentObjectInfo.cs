using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Medicament
{
    /// <summary>
    /// Field rules for a medicine belonging to a farm; only the farm and the name are required.
    /// </summary>
    public class MedicamentObjectInfo
    {
        public virtual ObjectPropMetadata FarmId => new ObjectPropMetadata(mandatory: true);
        public virtual StringPropMetadata Name => new StringPropMetadata(mandatory: true, maxLength: 100);
        public virtual StringPropMetadata Description => new StringPropMetadata(mandatory: false, maxLength: 250);
        public virtual NumericPropMetadata Dosage => new NumericPropMetadata(mandatory: false, minValue: 0, maxValue: 100000);
        public virtual ObjectPropMetadata DosageUnit => new ObjectPropMetadata(mandatory: false);
        /// <summary>
        /// The 86400 factor makes these limits multiples of one day, so 86400 * 9999 = 863,913,600
        /// is 9999 days.
        /// </summary>
        public virtual NumericPropMetadata WaitingTime => new NumericPropMetadata(mandatory: false, minValue: 0, maxValue: 86400 * 9999);
        /// <summary>
        /// The lower bound is one day, so a stored value of zero fails, and the upper bound is 365
        /// days.
        /// </summary>
        public virtual NumericPropMetadata TreatmentDays => new NumericPropMetadata(mandatory: false, minValue: 86400, maxValue: 86400 * 365);
    }
}
