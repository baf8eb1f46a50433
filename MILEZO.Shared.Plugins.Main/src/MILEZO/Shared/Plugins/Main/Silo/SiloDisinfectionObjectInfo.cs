/*
 * Describes a silo disinfection activity with the same entries as cleaning, except that the
 * disinfectant takes the place of the cleaning substance. Its versions diverge: V1 overrides
 * entries, while V2 inherits them all unchanged.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Silo
{
    public class SiloDisinfectionObjectInfo
    {
        public virtual ObjectPropMetadata SiloId => new ObjectPropMetadata(true);

        /// <summary>
        /// SiloDisinfectionObjectInfoV1 overrides this to pass false. V2 derives from this class
        /// directly, so it keeps true.
        /// </summary>
        public virtual ObjectPropMetadata DisinfectantId => new ObjectPropMetadata(true);

        public virtual StringPropMetadata Description => new StringPropMetadata(false, 250);

        public virtual TickPropMetadata ActivityTick => new TickPropMetadata(true);

        public virtual NumericPropMetadata Dosage
            => new NumericPropMetadata(false, 0, 100000);

        public virtual StringPropMetadata Method => new StringPropMetadata(false, 250);

        public virtual ObjectPropMetadata ServiceProviderId => new ObjectPropMetadata(false);

        public virtual StringPropMetadata ServiceNo => new StringPropMetadata(false, 20);
    }
}
