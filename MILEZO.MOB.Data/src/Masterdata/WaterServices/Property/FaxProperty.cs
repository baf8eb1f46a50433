/*
 * Exposes a water service's Fax as a string property that reads and writes the bound object's Fax
 * directly. Its Required flag and maximum length come from WaterServiceObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.WaterService;

namespace MILEZO.MOB.Data.Masterdata.WaterServices.Property
{
    public class FaxProperty : BaseTypeStringObjProperty<WaterService>
    {
        public static readonly string METADATA_ID = "fax";

        protected override string InternalValue
        {
            get => Obj.Fax;
            set => Obj.Fax = value;
        }

        public FaxProperty()
        {
            WaterServiceObjectInfo objInfo = new WaterServiceObjectInfo();
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.WaterServicePropertyName_Fax,
                ValueType = DataType.String,
                Required = objInfo.Fax.Required,

            };
            // Min is fixed at 0, and Max comes from the same object info as Required, so the
            // length limit follows that shared definition.
            Min = 0;
            Max = objInfo.Fax.MaxLength;
        }
    }
}
