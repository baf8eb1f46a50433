/*
 * Changes the V1 disinfection metadata in two ways: it adds a non-virtual CleaningSubstanceId
 * entry, and it overrides DisinfectantId to pass false instead of true.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Silo.V1
{
    public class SiloDisinfectionObjectInfoV1 : SiloDisinfectionObjectInfo
    {
        public ObjectPropMetadata CleaningSubstanceId => new ObjectPropMetadata(true);

        public override ObjectPropMetadata DisinfectantId => new ObjectPropMetadata(false);
    }
}
