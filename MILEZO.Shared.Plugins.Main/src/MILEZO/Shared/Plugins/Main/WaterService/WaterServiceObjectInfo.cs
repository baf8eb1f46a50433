/*
 * Describes a water service as metadata for a farm reference, a name, a postal address, a country
 * reference, a contact person, and email, phone and fax fields. Every virtual getter constructs a
 * new object when read. These entries repeat the power service, service provider, supplier and
 * veterinarian classes without a shared base.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.WaterService
{
    public class WaterServiceObjectInfo
    {
        public virtual ObjectPropMetadata FarmId => new ObjectPropMetadata(true);

        public virtual StringPropMetadata Name => new StringPropMetadata(true, 100);

        public virtual StringPropMetadata Street => new StringPropMetadata(false, 50);

        public virtual StringPropMetadata PostalCode => new StringPropMetadata(false, 20);

        public virtual StringPropMetadata City => new StringPropMetadata(false, 50);

        public virtual StringPropMetadata Region => new StringPropMetadata(false, 50);

        public virtual ObjectPropMetadata Country => new ObjectPropMetadata(false);

        public virtual StringPropMetadata ContactPerson => new StringPropMetadata(false, 100);

        public virtual StringPropMetadata Email => new StringPropMetadata(false, 100);

        public virtual StringPropMetadata Phone => new StringPropMetadata(false, 40);

        public virtual StringPropMetadata Fax => new StringPropMetadata(false, 40);
    }
}
