/*
 * Describes a silo cleaning activity as metadata for the silo, the cleaning substance, a
 * description, a tick, a dosage, a method, and an optional service provider with its service
 * number. It matches SiloDisinfectionObjectInfo except for the substance reference.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Silo
{
    public class SiloCleaningObjectInfo
    {
        public virtual ObjectPropMetadata SiloId => new ObjectPropMetadata(true);

        public virtual ObjectPropMetadata CleaningSubstanceId
            => new ObjectPropMetadata(true);

        public virtual StringPropMetadata Description => new StringPropMetadata(false, 250);

        public virtual TickPropMetadata ActivityTick => new TickPropMetadata(true);

        /// <summary>
        /// Dosage passes bounds of 0 and 100000, the same as the disinfection and vaccine dosages.
        /// </summary>
        public virtual NumericPropMetadata Dosage
            => new NumericPropMetadata(false, 0, 100000);

        public virtual StringPropMetadata Method => new StringPropMetadata(false, 250);

        public virtual ObjectPropMetadata ServiceProviderId => new ObjectPropMetadata(false);

        public virtual StringPropMetadata ServiceNo => new StringPropMetadata(false, 20);
    }
}
