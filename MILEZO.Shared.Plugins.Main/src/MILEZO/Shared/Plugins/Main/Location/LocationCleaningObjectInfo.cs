using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Location
{
    /// <summary>
    /// Rules for a cleaning activity at a location. The location, substance and time are required;
    /// the provider and service number are optional.
    /// </summary>
    public class LocationCleaningObjectInfo
    {
        public virtual ObjectPropMetadata LocationId => new ObjectPropMetadata(mandatory: true);
        public virtual ObjectPropMetadata CleaningSubstanceId => new ObjectPropMetadata(mandatory: true);
        public virtual StringPropMetadata Description => new StringPropMetadata(mandatory: false, maxLength: 250);
        public virtual TickPropMetadata ActivityTick => new TickPropMetadata(mandatory: true);
        /// <summary>
        /// Dosage is a fraction; zero is rejected, but the field may be left empty.
        /// </summary>
        public virtual NumericPropMetadata Dosage => new NumericPropMetadata(mandatory: false, minValue: 0.00001M, maxValue: 1);
        public virtual StringPropMetadata Method => new StringPropMetadata(mandatory: false, maxLength: 250);
        public virtual ObjectPropMetadata ServiceProviderId => new ObjectPropMetadata(mandatory: false);
        public virtual StringPropMetadata ServiceNo => new StringPropMetadata(mandatory: false, maxLength: 20);
    }
}
