/*
 * Exposes a gas service's contact person as an editable string property. It takes its required
 * flag and length limit from the shared gas service object info, so this field follows the same
 * rules as other code that uses that info.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.GasService;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Masterdata.GasServices.Property
{
    public class ContactPersonProperty : BaseTypeStringObjProperty<GasService>
    {
        public static readonly string METADATA_ID = "contactperson";

        protected override string InternalValue
        {
            get { return Obj.ContactPerson; }
            set { Obj.ContactPerson = value; }
        }

        public ContactPersonProperty()
        {
          var objInfo = new GasServiceObjectInfo();

          Metadata = new ObjMetadata
          {
            Id = METADATA_ID,
            Name = METADATA_ID,
            DisplayName = MasterDataPropertyStrings.GasServicePropertyName_ContactPerson,

            ValueType = DataType.String,
            Required = objInfo.ContactPerson.Required
          };
          // Min of 0 puts no lower bound on this field, and the upper bound is the shared
          // MaxLength for the contact person.
          Min = 0;
          Max = objInfo.ContactPerson.MaxLength;
        }
    }
}
