/*
 * Exposes a water service's Phone as a string property that reads and writes the bound object's
 * Phone directly. Its Required flag and maximum length come from WaterServiceObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.WaterService;

namespace MILEZO.MOB.Data.Masterdata.WaterServices.Property
{
    public class PhoneProperty : BaseTypeStringObjProperty<WaterService>
    {
        public static readonly string METADATA_ID = "phone";

        protected override string InternalValue
        {
            get => Obj.Phone;
            set => Obj.Phone = value;
        }

        public PhoneProperty()
        {
            WaterServiceObjectInfo objInfo = new WaterServiceObjectInfo();
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.WaterServicePropertyName_Phone,
                ValueType = DataType.String,
                Required = objInfo.Phone.Required,

            };
            // Min is fixed at 0, and Max comes from the same object info as Required, so the
            // length limit follows that shared definition.
            Min = 0;
            Max = objInfo.Phone.MaxLength;
        }
    }
}
