/*
 * Exposes a water service's City as a string property that reads and writes the bound object's
 * City directly. Its Required flag and maximum length come from WaterServiceObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.WaterService;

namespace MILEZO.MOB.Data.Masterdata.WaterServices.Property
{
    public class CityProperty : BaseTypeStringObjProperty<WaterService>
    {
        public static readonly string METADATA_ID = "city";

        protected override string InternalValue
        {
            get => Obj.City;
            set => Obj.City = value;
        }

        public CityProperty()
        {
            WaterServiceObjectInfo objInfo = new WaterServiceObjectInfo();
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.WaterServicePropertyName_City,
                ValueType = DataType.String,
                Required = objInfo.City.Required,

            };
            // Min is fixed at 0, and Max comes from the same object info as Required, so the
            // length limit follows that shared definition.
            Min = 0;
            Max = objInfo.City.MaxLength;
        }
    }
}
