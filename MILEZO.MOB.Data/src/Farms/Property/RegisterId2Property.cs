/*
 * Binds a farm's RegisterId2 as a hidden string property. It has the same display label as
 * RegisterId1Property but its own required and length rules from FarmObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Farm;

namespace MILEZO.MOB.Data.Farms.Property
{
  public class RegisterId2Property : BaseTypeStringObjProperty<Farm>
  {
    public static readonly string METADATA_ID = "registerid2";

    protected override string InternalValue
    {
      get { return Obj.RegisterId2; }
      set { Obj.RegisterId2 = value; }
    }

    public RegisterId2Property()
    {
      var farmObjectInfo = new FarmObjectInfo();

      Metadata = new ObjMetadata
      {
        Id = METADATA_ID,
        Name = METADATA_ID,
        DisplayName = PropertyStrings.FarmPropertyName_VvvoNumber,
        ValueType = DataType.String,
        Visible = false,
        Required = farmObjectInfo.RegisterId2.Required
      };
      // A Min of 0 allows an empty value. Max is the RegisterId2 MaxLength, not the RegisterId1
      // limit.
      Min = 0;
      Max = farmObjectInfo.RegisterId2.MaxLength;
    }
  }
}
