using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.OilSupplier
{
    /// <summary>
    /// Field rules for an oil supplier, which belongs to a farm. Only the farm and the name are
    /// required, and the address limits match those used for organisations.
    /// </summary>
    public class OilSupplierObjectInfo
    {
        public virtual ObjectPropMetadata FarmId => new ObjectPropMetadata(mandatory: true);
        public virtual StringPropMetadata Name => new StringPropMetadata(mandatory: true, maxLength: 100);
        public virtual StringPropMetadata Street => new StringPropMetadata(mandatory: false, maxLength: 50);
        public virtual StringPropMetadata PostalCode => new StringPropMetadata(mandatory: false, maxLength: 20);
        public virtual StringPropMetadata City => new StringPropMetadata(mandatory: false, maxLength: 50);
        public virtual StringPropMetadata Region => new StringPropMetadata(mandatory: false, maxLength: 50);
        public virtual ObjectPropMetadata Country => new ObjectPropMetadata(mandatory: false);
        /// <summary>
        /// Contact person shares the 100-character limit used for names and emails.
        /// </summary>
        public virtual StringPropMetadata ContactPerson => new StringPropMetadata(mandatory: false, maxLength: 100);
        public virtual StringPropMetadata Email => new StringPropMetadata(mandatory: false, maxLength: 100);
        public virtual StringPropMetadata Phone => new StringPropMetadata(mandatory: false, maxLength: 40);
        public virtual StringPropMetadata Fax => new StringPropMetadata(mandatory: false, maxLength: 40);
    }
}
