/*
 * Shows a farm's nullable FarmType integer as a hidden enum property. Required comes from
 * FarmObjectInfo, and the choices are limited to poultry, layer and pig.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.Farm;

namespace MILEZO.MOB.Data.Farms.Property
{
  public class FarmTypeProperty : BaseTypeEnumObjProperty<Farm, FarmType>
  {
    public static readonly string METADATA_ID = "farmtype";

    protected override int? InternalValue
    {
      get { return Obj.FarmType; }
      // FarmType is nullable, so assigning null clears it. By contrast, the log CategoryType
      // setter throws on null.
      set { Obj.FarmType = value; }
    }

    public FarmTypeProperty()
    {
      var farmObjectInfo = new FarmObjectInfo();

      Metadata = new ObjMetadata
      {
        Id = METADATA_ID,
        Name = METADATA_ID,
        DisplayName = PropertyStrings.FarmPropertyName_FarmType,
        ValueType = DataType.Enum,
        Visible = false,
        Required = farmObjectInfo.FarmType.Required
      };

      // The keys are the enum's integer values, the same numbers InternalValue reads and writes. A
      // stored value outside these three has no label.
      Enums = new System.Collections.Generic.Dictionary<int, string>()
      {
        { (int)FarmType.Poultry, PropertyStrings.FarmPropertyType_Poultry },
        { (int)FarmType.Layer, PropertyStrings.FarmPropertyType_Layer },
        { (int)FarmType.Pig, PropertyStrings.FarmPropertyType_Pig }
      };

    }
  }
}
