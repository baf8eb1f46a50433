/*
 * Exposes a water service's ContactPerson as a string property that reads and writes the bound
 * object's field directly. Its Required flag and maximum length come from WaterServiceObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.WaterService;

namespace MILEZO.MOB.Data.Masterdata.WaterServices.Property
{
    public class ContactPersonProperty : BaseTypeStringObjProperty<WaterService>
    {
        /// <summary>
        /// This id is mixed case, while the sibling water service properties use lowercase ids, so
        /// lookups by id must match this exact spelling.
        /// </summary>
        public static readonly string METADATA_ID = "ContactPerson";

        protected override string InternalValue
        {
            get => Obj.ContactPerson;
            set => Obj.ContactPerson = value;
        }

        public ContactPersonProperty()
        {
            WaterServiceObjectInfo objInfo = new WaterServiceObjectInfo();
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.WaterServicePropertyName_ContactPerson,
                ValueType = DataType.String,
                Required = objInfo.ContactPerson.Required,

            };
            Min = 0;
            Max = objInfo.ContactPerson.MaxLength;
        }
    }
}
