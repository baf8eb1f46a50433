using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Location
{
    /// <summary>
    /// Same rules as the cleaning record in LocationCleaningObjectInfo; keep the two in step when
    /// changing either.
    /// </summary>
    public class LocationCleaningDrkSysObjectInfo
    {
        public virtual ObjectPropMetadata LocationId => new ObjectPropMetadata(mandatory: true);
        public virtual ObjectPropMetadata CleaningSubstanceId => new ObjectPropMetadata(mandatory: true);
        public virtual StringPropMetadata Description => new StringPropMetadata(mandatory: false, maxLength: 250);
        public virtual TickPropMetadata ActivityTick => new TickPropMetadata(mandatory: true);
        /// <summary>
        /// Dosage is a fraction. Its lower bound of 0.00001 rejects zero, but leaving the field
        /// empty is allowed.
        /// </summary>
        public virtual NumericPropMetadata Dosage => new NumericPropMetadata(mandatory: false, minValue: 0.00001M, maxValue: 1);
        public virtual StringPropMetadata Method => new StringPropMetadata(mandatory: false, maxLength: 250);
        public virtual ObjectPropMetadata ServiceProviderId => new ObjectPropMetadata(mandatory: false);
        public virtual StringPropMetadata ServiceNo => new StringPropMetadata(mandatory: false, maxLength: 20);
    }
}
