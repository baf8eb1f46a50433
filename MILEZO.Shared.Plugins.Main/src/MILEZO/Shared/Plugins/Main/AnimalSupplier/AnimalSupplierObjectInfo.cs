/*
 * Per-property metadata for an animal supplier record. It has the same entries and constructor
 * arguments as the animal catcher metadata, plus RegisterId.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.AnimalSupplier
{
    public class AnimalSupplierObjectInfo
    {
        /// <summary>
        /// Expression-bodied getters build a new metadata object on every access, so two reads of
        /// one property return distinct instances.
        /// </summary>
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
        /// <summary>
        /// This is the only entry not found in the animal catcher metadata.
        /// </summary>
        public virtual StringPropMetadata RegisterId => new StringPropMetadata(false, 25);
    }
}
