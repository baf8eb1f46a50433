/*
 * Describes a pesticide record's fields as metadata objects: a farm reference, a name and a
 * description. Every getter is virtual and builds a new instance on each call, so
 * PesticideObjectInfoV1 can override any of them.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Pesticide
{
    public class PesticideObjectInfo
    {
        public virtual ObjectPropMetadata FarmId => new ObjectPropMetadata(true);

        public virtual StringPropMetadata Name => new StringPropMetadata(true, 100);

        public virtual StringPropMetadata Description => new StringPropMetadata(false, 250);
    }
}
