using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Organization
{
    /// <summary>
    /// Declares the field rules for an organisation record: each property is a fresh metadata
    /// object giving whether the field is required and its maximum length. Only Name is mandatory,
    /// so an organisation may be stored with every contact and address field empty.
    /// </summary>
    public class OrganizationObjectInfo
    {
        public virtual StringPropMetadata Name => new StringPropMetadata(mandatory: true, maxLength: 100);
        public virtual StringPropMetadata Street => new StringPropMetadata(mandatory: false, maxLength: 50);
        public virtual StringPropMetadata PostalCode => new StringPropMetadata(mandatory: false, maxLength: 20);
        public virtual StringPropMetadata City => new StringPropMetadata(mandatory: false, maxLength: 50);
        public virtual StringPropMetadata Region => new StringPropMetadata(mandatory: false, maxLength: 50);
        public virtual ObjectPropMetadata Country => new ObjectPropMetadata(mandatory: false);
        public virtual StringPropMetadata Email => new StringPropMetadata(mandatory: false, maxLength: 100);
        public virtual StringPropMetadata Phone => new StringPropMetadata(mandatory: false, maxLength: 40);
        public virtual StringPropMetadata Fax => new StringPropMetadata(mandatory: false, maxLength: 40);
        public virtual StringPropMetadata RegisterId => new StringPropMetadata(mandatory: false, maxLength: 25);
        /// <summary>
        /// Allows at most five characters, so a currency symbol or short code fits but a full
        /// currency name does not.
        /// </summary>
        public virtual StringPropMetadata CurrencySymbol => new StringPropMetadata(mandatory: false, maxLength: 5);
    }
}
