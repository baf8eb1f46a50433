/*
 * Binds a farm's Name as a string property. The required flag and maximum length come from
 * FarmObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Farm;

namespace MILEZO.MOB.Data.Farms.Property
{
  public class NameProperty : BaseTypeStringObjProperty<Farm>
  {
    public static readonly string METADATA_ID = "name";

    protected override string InternalValue
    {
      get { return Obj.Name; }
      set { Obj.Name = value; }
    }

    public NameProperty()
    {
      FarmObjectInfo farmObjectInfo = new FarmObjectInfo();

      Metadata = new ObjMetadata
      {
        Id = METADATA_ID,
        Name = METADATA_ID,
        DisplayName = PropertyStrings.FarmPropertyName_Name,
        ValueType = DataType.String,
        Required = farmObjectInfo.Name.Required
      };
      // Min 0 and the shared MaxLength set the accepted length range. Both come from the same rule
      // instance that gave Required.
      Min = 0;
      Max = farmObjectInfo.Name.MaxLength;
    }
  }
}
