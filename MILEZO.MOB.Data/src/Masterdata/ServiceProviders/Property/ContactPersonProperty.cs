/*
 * Edits a service provider's ContactPerson string, with Required and maximum length taken from the
 * shared ServiceProviderObjectInfo definition.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.ServiceProvider;

namespace MILEZO.MOB.Data.Masterdata.ServiceProviders.Property
{
    public class ContactPersonProperty : BaseTypeStringObjProperty<ServiceProvider>
    {
        /// <summary>
        /// This id is mixed case, unlike the lowercase ids of the other properties; Id and Name
        /// both carry this exact value.
        /// </summary>
        public static readonly string METADATA_ID = "ContactPerson";

        protected override string InternalValue
        {
            // Obj is dereferenced directly, so any access before a provider is bound throws.
            get { return Obj.ContactPerson; }
            set { Obj.ContactPerson = value; }
        }

        public ContactPersonProperty()
        {
            var objInfo = new ServiceProviderObjectInfo();
            
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.ServiceProviderPropertyName_ContactPerson,
                ValueType = DataType.String,
                Required = objInfo.ContactPerson.Required
            };
            Min = 0;
            Max = objInfo.ContactPerson.MaxLength;
        }
    }
}
