/*
 * Binds a farm's RegisterId1 as a visible string property. Its required flag and maximum length
 * come from FarmObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Farm;

namespace MILEZO.MOB.Data.Farms.Property
{
  public class RegisterId1Property : BaseTypeStringObjProperty<Farm>
  {
    public static readonly string METADATA_ID = "registerid1";

    protected override string InternalValue
    {
      get { return Obj.RegisterId1; }
      set { Obj.RegisterId1 = value; }
    }

    public RegisterId1Property()
    {
      var farmObjectInfo = new FarmObjectInfo();

      Metadata = new ObjMetadata
      {
        Id = METADATA_ID,
        Name = METADATA_ID,
        DisplayName = PropertyStrings.FarmPropertyName_VvvoNumber,
        ValueType = DataType.String,
        Required = farmObjectInfo.RegisterId1.Required
      };
      // A Min of 0 allows an empty value. Max is the RegisterId1 MaxLength from the same rule
      // instance.
      Min = 0;
      Max = farmObjectInfo.RegisterId1.MaxLength;
    }
  }
}
