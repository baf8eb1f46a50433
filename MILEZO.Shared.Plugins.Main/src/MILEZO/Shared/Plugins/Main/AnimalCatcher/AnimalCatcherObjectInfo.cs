/*
 * Per-property metadata for an animal catcher record. Each property builds an ObjectPropMetadata
 * or a StringPropMetadata, passing a boolean and, for strings, a number to its constructor.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.AnimalCatcher
{
    /// <summary>
    /// The properties are virtual, so a derived class can replace individual entries and keep the
    /// rest.
    /// </summary>
    public class AnimalCatcherObjectInfo
    {
        /// <summary>
        /// FarmId and Name are the only entries that pass true as the first argument. Every other
        /// property passes false.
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
    }
}
